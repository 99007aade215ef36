/*
 * Builds and fills the ICC details screen on the main form. CreateICCScreen discards the control
 * at displayTable's second position, lays out a two-column grid of labels and nine textboxes, and
 * places it at cell (1,0). WriteICC then formats the downloaded card's icc fields through
 * Functions into those textboxes. WriteICC depends on CreateICCScreen having run, because the
 * textboxes array holds nulls until then.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.DataTypes_;


namespace SmartCardCleaner.DisplayCard
{
    class DisplayICC
    {
        Form1 mainForm;
        Color cardTypeColor;

        TableLayoutPanel iccTable;
        TextBox[] textboxes = new TextBox[9];

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayICC(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor=cardTypeColor;
        }

        public void CreateICCScreen()
        {
            // On first display there is no control at index 1, so the indexer throws and the empty
            // catch lets the new screen be added anyway. Otherwise the previous screen is disposed
            // so its cell can be reused.
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            // Labels go in column 0 and values in column 1, one field per row from row 0 to row 9.
            iccTable = controls.GetTableLayout(2, 11, new float[] { 50F, 50F });

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.clockStop, AnchorStyles.Left), 0, 0);
            textboxes[0] = controls.GetTextBox("",AnchorStyles.Left,DockStyle.Fill,true,cardTypeColor);
            iccTable.Controls.Add(textboxes[0],1,0);

            // Heading row with no textbox. Rows 2 to 5 below it hold the parts of the extended
            // serial number, so from here on each textbox index is one less than its row number.
            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.cardExtendedSerialNumber, AnchorStyles.Left), 0, 1);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.serialNumber, AnchorStyles.Left), 0, 2);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[1], 1, 2);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.monthYear, AnchorStyles.Left), 0, 3);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[2], 1,3);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.type, AnchorStyles.Left), 0, 4);
            textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[3], 1, 4);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.manufacturerCode, AnchorStyles.Left), 0, 5);
            textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[4], 1, 5);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.cardApprovalNumber, AnchorStyles.Left), 0, 6);
            textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[5], 1, 6);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.cardPersonaliserId, AnchorStyles.Left), 0, 7);
            textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[6], 1,7);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.embedderIcAssemblerId, AnchorStyles.Left), 0, 8);
            textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[7],1,8);

            iccTable.Controls.Add(controls.GetLabel(LanguageCard.cardICC.IcIdentifier, AnchorStyles.Left), 0, 9);
            textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            iccTable.Controls.Add(textboxes[8], 1,9);

            mainForm.displayTable.Controls.Add(iccTable, 1, 0);
        }

        public void WriteICC(DownloadedCardData parentClass)
        {
            
            textboxes[0].Text=f.ClockStop(parentClass.icc.clockStop);
            // ExtendedSerialNumber splits one field into a string array. Its first four entries
            // fill serial number, month/year, type and manufacturer code in that order. An array
            // shorter than four would throw IndexOutOfRangeException on the next line.
            string[] extSn=f.ExtendedSerialNumber(parentClass.icc.cardExtendedSerialNumber);
            textboxes[1].Text = extSn[0]; textboxes[2].Text = extSn[1]; textboxes[3].Text = extSn[2]; textboxes[4].Text = extSn[3];
            textboxes[5].Text = f.ApprovalNumber(parentClass.icc.cardApprovalNumber);
            textboxes[6].Text = f.CardPersonaliserID(parentClass.icc.cardPersonaliserId);
            textboxes[7].Text = f.EmbedderIcAssemblerId(parentClass.icc.embedderIcAssemblerId);
            textboxes[8].Text = f.ICIdentifier(parentClass.icc.icIdentifier);



        }
    }
}
