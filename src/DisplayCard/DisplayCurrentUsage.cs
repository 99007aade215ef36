/*
 * Fills the right-hand cell of the main form's display table with a card's current-usage panel.
 * CreateCurrentUsageScreen removes the previous panel, then picks one of three layouts: a
 * not-found label when currentUsage is null, a not-available label when CurrentUsageControl finds
 * only blank fields, or a label-and-textbox grid that WriteCurrentUsage fills. The textboxes array
 * is shared between these methods, so WriteCurrentUsage works only after the grid has been built.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayCurrentUsage
    {
        Form1 mainForm;
        Color cardTypeColor;

        TableLayoutPanel currentUsageTable;
        TextBox[] textboxes = new TextBox[3];

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayCurrentUsage(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateCurrentUsageScreen(DownloadedCardData owner)
        {
            try
            {
                // Drops the previous right-hand panel; on the first call there is none and
                // the lookup throws, which the empty catch ignores.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            if (owner.currentUsage != null)
            {
                // Only a record with at least one non-blank field gets the grid; an all-zero,
                // all-space record takes the not-available branch.
                if (CurrentUsageControl(owner))
                {
                    currentUsageTable = controls.GetTableLayout(2,10,new float[] {50,50});
                    currentUsageTable.Controls.Add(controls.GetLabel(LanguageCard.cardCurrentUsage.sessionOpenTime, AnchorStyles.Left), 0, 0);
                    textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    currentUsageTable.Controls.Add(textboxes[0], 1, 0);
                    // This label heads the nation and number rows below it and has no textbox
                    // beside it, so row 1, column 1 stays empty.
                    currentUsageTable.Controls.Add(controls.GetLabel(LanguageCard.cardCurrentUsage.sessionOpenVehicle, AnchorStyles.Left), 0, 1);
                    currentUsageTable.Controls.Add(controls.GetLabel(LanguageCard.cardCurrentUsage.nation, AnchorStyles.Left), 0, 2);
                    textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    currentUsageTable.Controls.Add(textboxes[1], 1, 2);
                    currentUsageTable.Controls.Add(controls.GetLabel(LanguageCard.cardCurrentUsage.number, AnchorStyles.Left), 0, 3);
                    textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    currentUsageTable.Controls.Add(textboxes[2], 1, 3);

                    WriteCurrentUsage(owner);
                }
                else
                {
                    currentUsageTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                    currentUsageTable.Controls.Add(controls.GetLabel(LanguageCard.cardCurrentUsage.currentUsageNotAvailable, AnchorStyles.None), 0, 0);
                }
            }
            else
            {
                currentUsageTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                currentUsageTable.Controls.Add(controls.GetLabel(LanguageCard.cardCurrentUsage.currentUsageCanNotFound, AnchorStyles.None), 0, 0);
            }

            // Every branch leaves currentUsageTable set, so this one add places whichever layout
            // was built.
            mainForm.displayTable.Controls.Add(currentUsageTable, 1, 0);
        }


        void WriteCurrentUsage(DownloadedCardData owner)
        {
            textboxes[0].Text = f.TimeReal(owner.currentUsage.sessionOpenTime);
            textboxes[1].Text = f.NationNumeric(owner.currentUsage.sessionOpenVehicle.nation);
            // Only the element at index 1 of the returned array is shown.
            textboxes[2].Text = f.VehicleRgistrationNumber(owner.currentUsage.sessionOpenVehicle.number)[1];
        }

        /// <summary>
        /// Returns true as soon as one field differs from its blank value: a nonzero nation, any
        /// nonzero byte among the four time bytes, or any byte other than a space (32) in number
        /// positions 1 to 13. Example: nation 0, time bytes 00 00 00 00 and number bytes 1 to 13
        /// all 32 gives false.
        /// </summary>
        bool CurrentUsageControl(DownloadedCardData owner)
        {
            if (owner.currentUsage.sessionOpenVehicle.nation != 0)
                return true;

            for (byte t = 0; t < 4; t++)
                if (owner.currentUsage.sessionOpenTime[t] != 0)
                    return true;

            // Starting at 1 means byte 0 of number is never checked, and number must hold at least
            // 14 bytes or the read throws.
            for (byte t = 1; t < 14; t++)
                if (owner.currentUsage.sessionOpenVehicle.number[t] != 32)
                    return true;

            return false;
        }

    }
}
