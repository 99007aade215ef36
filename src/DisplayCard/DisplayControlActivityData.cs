/*
 * Shows a card's control activity record in the right-hand cell of the main form's display table.
 * CreateControlActivityDataScreen first disposes whatever panel is already there. If the record
 * exists and holds some data, it builds a two-column table of labels, four checkboxes and eight
 * text boxes. WriteControlActivityData then fills those controls through Functions converters.
 * Otherwise it shows a single "not found" label. The checkboxes and textboxes arrays are the only
 * link between building and filling, so filling must come after the build in the same call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayControlActivityData
    {
        Form1 mainForm;
        /// <summary>
        /// Background colour for the checkbox strip and every text box, supplied by the caller per
        /// card type.
        /// </summary>
        Color cardTypeColor;

        //Başlık
        public DisplayControlActivityData(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }
        //Bitiş

        //Özellikler
        TableLayoutPanel controlActivityDataTable;
        /// <summary>
        /// Slots: 0 control time, 1 card type, 2 issuing state, 3 card number, 4 vehicle nation, 5
        /// registration number, 6 download period begin, 7 download period end.
        /// </summary>
        TextBox[] textboxes = new TextBox[8];
        /// <summary>
        /// Order: card download, VU download, printing, display, matching the order of the bools
        /// that f.ControlType returns.
        /// </summary>
        CheckBox[] checkBoxes = new CheckBox[4];
        //Bitiş

        //Metotlar
        GetControls controls = new GetControls();
        Functions f = new Functions();
        //Control Activity bilgilerini ekrana yazdıran fonksiyon
        public void CreateControlActivityDataScreen(DownloadedCardData owner)
        {
            //Sağ kısmı temizliyor
            try
            {
                // Controls[1] is the second child in the collection, not a cell address. Disposing
                // it removes it from displayTable, so the new panel replaces the old one instead
                // of stacking. When there is no second child, the indexer throws and the empty
                // catch ignores it.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            if (owner.controlActivity != null)
            {
                // A record that is present but holds only default values gets the same "not found"
                // screen as a missing one.
                if (ControlActivityDataControl(owner))
                {
                    //Control Activity Tablosu
                    controlActivityDataTable = controls.GetTableLayout(2, 12, new float[] { 50, 50 });

                    //Labeller
                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlType, AnchorStyles.Left), 0, 0);
                    // Nested four-column strip so that all four control-type checkboxes share the
                    // single row 0 cell of the value column.
                    TableLayoutPanel controlTypeLayout = controls.GetTableLayout(4, 1, new float[] { 25, 25, 25, 25 });
                    controlTypeLayout.BackColor = cardTypeColor;
                    checkBoxes[0] = controls.GetCheckBox(Language.vuControlActivity.cardDownload, AnchorStyles.Left, false, false);
                    checkBoxes[1] = controls.GetCheckBox(Language.vuControlActivity.vuDownload, AnchorStyles.Left, false, false);
                    checkBoxes[2] = controls.GetCheckBox(Language.vuControlActivity.printing, AnchorStyles.Left, false, false);
                    checkBoxes[3] = controls.GetCheckBox(Language.vuControlActivity.display, AnchorStyles.Left, false, false);
                    controlTypeLayout.Controls.Add(checkBoxes[0], 0, 0);
                    controlTypeLayout.Controls.Add(checkBoxes[1], 1, 0);
                    controlTypeLayout.Controls.Add(checkBoxes[2], 2, 0);
                    controlTypeLayout.Controls.Add(checkBoxes[3], 3, 0);
                    controlActivityDataTable.Controls.Add(controlTypeLayout, 1, 0);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlTime, AnchorStyles.Left), 0, 1);

                    textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[0], 1, 1);

                    // Rows 2 and 6 are heading labels with no text box. The rows below each
                    // heading carry its values.
                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlCardInfo, AnchorStyles.Left), 0, 2);
                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.cardType, AnchorStyles.Left), 0, 3);
                    textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[1], 1, 3);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.cardIssuingMemberState, AnchorStyles.Left), 0, 4);
                    textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[2], 1, 4);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.cardNumber, AnchorStyles.Left), 0, 5);
                    textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[3], 1, 5);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlVehicleRegistration, AnchorStyles.Left), 0, 6);
                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.nation, AnchorStyles.Left), 0, 7);
                    textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[4], 1, 7);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.number, AnchorStyles.Left), 0, 8);
                    textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[5], 1, 8);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlDownloadPeriodBegin, AnchorStyles.Left), 0, 9);
                    textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[6], 1, 9);

                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlDownloadPeriodEnd, AnchorStyles.Left), 0, 10);
                    textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                    controlActivityDataTable.Controls.Add(textboxes[7], 1, 10);

                    //Verileri ekrana yazıyor
                    WriteControlActivityData(owner);
                }
                else
                {
                    // The outer table is a single cell, so the message fills the whole right-hand
                    // area.
                    controlActivityDataTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                    controlActivityDataTable.Controls.Add(controls.GetLabel(
                        LanguageCard.cardControlActivity.controlActivityCanNotFound, AnchorStyles.None), 0, 0);
                }
            }
            else
            {
                //Control Activity Tablosu
                controlActivityDataTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                controlActivityDataTable.Controls.Add(controls.GetLabel(
                    LanguageCard.cardControlActivity.controlActivityCanNotFound, AnchorStyles.None), 0, 0);
            }
            // Column 1, row 0 is the slot that was cleared at the top, so each call leaves exactly
            // one panel there.
            mainForm.displayTable.Controls.Add(controlActivityDataTable, 1, 0);
        }

        private void WriteControlActivityData(DownloadedCardData owner)
        {
            // Decodes the control-type byte into at least four flags. Each flag's position must
            // match the checkbox order.
            bool[] controlType = f.ControlType(owner.controlActivity.controlType);
            checkBoxes[0].Checked = controlType[0];
            checkBoxes[1].Checked = controlType[1];
            checkBoxes[2].Checked = controlType[2];
            checkBoxes[3].Checked = controlType[3];

            textboxes[0].Text = f.TimeReal(owner.controlActivity.controlTime);

            textboxes[1].Text = f.EquipmentType(owner.controlActivity.controlCardNumber.cardType);
            textboxes[2].Text = f.NationNumeric(owner.controlActivity.controlCardNumber.cardIssuingMemberState);
            // The card type is passed along as well, so the number's formatting can depend on the
            // type.
            textboxes[3].Text = f.CardNumber(owner.controlActivity.controlCardNumber.cardNumber, owner.controlActivity.controlCardNumber.cardType);

            textboxes[4].Text = f.NationNumeric(owner.controlActivity.controlVehicleRegistration.nation);
            // The converter returns an array, and only element 1 is displayed.
            string[] vehicleRegistrationNumber = f.VehicleRgistrationNumber(owner.controlActivity.controlVehicleRegistration.number);
            textboxes[5].Text = vehicleRegistrationNumber[1];

            textboxes[6].Text = f.TimeReal(owner.controlActivity.controlDownloadPeriodBegin);

            textboxes[7].Text = f.TimeReal(owner.controlActivity.controlDownloadPeriodEnd);
        }

        /// <summary>
        /// Returns true at the first field that differs from its empty value: zero for the single
        /// bytes and time bytes, space (32) for the registration and card numbers. For example, a
        /// record that is all zeros and spaces except controlTime[2] = 5 returns true on the loop's
        /// third pass.
        /// </summary>
        private bool ControlActivityDataControl(DownloadedCardData owner)
        {
            if (owner.controlActivity.controlType != 0)
            {
                return true;
            }
            if (owner.controlActivity.controlCardNumber.cardType != 0)
            {
                return true;
            }
            if (owner.controlActivity.controlCardNumber.cardIssuingMemberState != 0)
            {
                return true;
            }
            if (owner.controlActivity.controlVehicleRegistration.nation != 0)
            {
                return true;
            }
            // One loop covers the three four-byte time fields together, since they are the same
            // length.
            for (byte i = 0; i < 4; i++)
            {
                if (owner.controlActivity.controlTime[i] != 0)
                {
                    return true;
                }
                if (owner.controlActivity.controlDownloadPeriodBegin[i] != 0)
                {
                    return true;
                }
                if (owner.controlActivity.controlDownloadPeriodEnd[i] != 0)
                {
                    return true;
                }
            }
            // Starts at index 1, so byte 0 of the registration number never makes the record count
            // as present.
            for (byte i = 1; i < 14; i++)
            {
                if (owner.controlActivity.controlVehicleRegistration.number[i] != 32)
                {
                    return true;
                }
            }

            for (byte i = 0; i < 16; i++)
            {
                if (owner.controlActivity.controlCardNumber.cardNumber[i] != 32)
                {
                    return true;
                }
            }
            // Every field held its empty value, so the caller shows the "not found" label.
            return false;
        }
        //Bitiş
    }
}
