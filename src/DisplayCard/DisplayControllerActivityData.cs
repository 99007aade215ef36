/*
 * Shows controller activity records one at a time in a label-and-textbox panel, with four check
 * boxes for the control type and a numeric record selector. The caller sets noOfControllerActivity
 * before CreateControlActivityDataScreen: zero yields only a not-found message, and any other
 * value builds the selector and fields. WriteControlActivityData then copies the record at a
 * zero-based index from controlActivities into those controls. The selector's ValueChanged handler
 * calls it again with the selected 1-based number minus one. A helper also tests whether a record
 * holds anything besides empty bytes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.DataTypes_;
using SmartCardCleaner.Language;
using SmartCardCleaner.LanguageCard;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayControllerActivityData
    {
        /// <summary>
        /// This is public so the caller can set it before the screen is built. It becomes the
        /// selector's upper bound and the total in the info label. It should not exceed
        /// controlActivities.Count, or a selected number will index past the list.
        /// </summary>
        public int noOfControllerActivity = 0;

        Form1 mainForm;
        TableLayoutPanel controlActivityDataTable;
        Color cardTypeColor;
        TextBox[] textboxes = new TextBox[8];
        CheckBox[] checkBox = new CheckBox[4];
        NumericUpDown recordNo;
        Label info;
        /// <summary>
        /// WriteControlActivityData reads from this list. Index i holds the record the selector
        /// shows as number i + 1.
        /// </summary>
        List<ControlActivityData_> controlActivities = new List<ControlActivityData_>();

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayControllerActivityData(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateControlActivityDataScreen()
        {
            // Removes the previous screen from displayTable, since disposing a control detaches it
            // from its parent. A missing control at index 1 throws, and the exception is ignored.
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            controlActivityDataTable = controls.GetTableLayout(2, 13, new float[] { 50, 50 });

            // With no records, recordNo, the check boxes and the textboxes are never created, so
            // WriteControlActivityData must not be called afterwards. info still exists and holds
            // the not-found text.
            if (noOfControllerActivity != 0)
            {
                recordNo = controls.GetNumericUpDown("1", noOfControllerActivity, 1, AnchorStyles.Right);
                // The handler is attached after the selector is created, so it runs only on later
                // value changes. The first record must be written by calling
                // WriteControlActivityData directly.
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                controlActivityDataTable.Controls.Add(recordNo, 1, 0);

                info = controls.GetLabel("", AnchorStyles.Left);
                controlActivityDataTable.Controls.Add(info, 0, 0);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.controlType, AnchorStyles.Left), 0, 1);
                TableLayoutPanel controlType = controls.GetTableLayout(4, 1, new float[] { 25, 25, 25, 25 });
                checkBox[0] = controls.GetCheckBox(cardControllerActivity.cardDownload, AnchorStyles.Left, false, false);
                checkBox[1] = controls.GetCheckBox(cardControllerActivity.vuDownload, AnchorStyles.Left, false, false);
                checkBox[2] = controls.GetCheckBox(cardControllerActivity.printing, AnchorStyles.Left, false, false);
                checkBox[3] = controls.GetCheckBox(cardControllerActivity.display, AnchorStyles.Left, false, false);
                controlType.Controls.Add(checkBox[0], 0, 0);
                controlType.Controls.Add(checkBox[1], 1, 0);
                controlType.Controls.Add(checkBox[2], 2, 0);
                controlType.Controls.Add(checkBox[3], 3, 0);
                controlActivityDataTable.Controls.Add(controlType, 1, 1);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.controlTime, AnchorStyles.Left), 0, 2);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[0], 1, 2);

                // Rows 3 and 7 hold heading labels with no textbox; they group the controlled card
                // rows and the controlled vehicle registration rows beneath them.
                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.controlledCardInfo, AnchorStyles.Left), 0, 3);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.cardType, AnchorStyles.Left), 0, 4);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[1], 1, 4);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.issuingMemberState, AnchorStyles.Left), 0, 5);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[2], 1, 5);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.cardNumber, AnchorStyles.Left), 0, 6);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[3], 1, 6);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.controlledVehicleRegistration, AnchorStyles.Left), 0, 7);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.nation, AnchorStyles.Left), 0, 8);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[4], 1, 8);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.number, AnchorStyles.Left), 0, 9);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[5], 1, 9);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.controlDownloadPeriodBegin, AnchorStyles.Left), 0, 10);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[6], 1, 10);

                controlActivityDataTable.Controls.Add(controls.GetLabel(cardControllerActivity.controlDownloadPeriodEnd, AnchorStyles.Left), 0, 11);
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                controlActivityDataTable.Controls.Add(textboxes[7], 1, 11);
            }
            else
            {
                info = controls.GetLabel(cardControllerActivity.controlActivityCannotFound, AnchorStyles.Left);
                controlActivityDataTable.Controls.Add(info, 0, 0);
            }

            mainForm.displayTable.Controls.Add(controlActivityDataTable, 1, 0);
        }

        /// <summary>
        /// Converts the 1-based selector value to a list index: selecting 3 writes
        /// controlActivities[2].
        /// </summary>
        private void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteControlActivityData((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Returns true as soon as any field differs from its empty pattern, and false only when
        /// every checked byte is empty. Empty means 0x00 for the control type, time, card type,
        /// member state, nation and both download-period fields. It means 0x20 for the 16 card
        /// number bytes and for registration number bytes 1–13; byte 0 of the registration number
        /// is not examined.
        /// </summary>
        private bool ControllerActivityDataRecordControl(ControlActivityData_ controllerActivityData)
        {
            if (controllerActivityData.controlType != 0x00)
                return true;
            for (int i = 0; i < 4; i++)
                if (controllerActivityData.controlTime[i] != 0x00)
                    return true;
            if (controllerActivityData.controlCardNumber.cardType != 0x00)
                return true;
            if (controllerActivityData.controlCardNumber.cardIssuingMemberState != 0x00)
                return true;
            // For example, a record that is all 0x00 except for a card number of sixteen 0x20
            // bytes returns false, while a single byte other than 0x20 here returns true.
            for (int i = 0; i < 16; i++)
                if (controllerActivityData.controlCardNumber.cardNumber[i] != 0x20)
                    return true;
            if (controllerActivityData.controlVehicleRegistration.nation != 0x00)
                return true;
            for (int i = 1; i < 14; i++)
                if (controllerActivityData.controlVehicleRegistration.number[i] != 0x20)
                    return true;
            for (int i = 0; i < 4; i++)
                if (controllerActivityData.controlDownloadPeriodBegin[i] != 0x00)
                    return true;
            for (int i = 0; i < 4; i++)
                if (controllerActivityData.controlDownloadPeriodEnd[i] != 0x00)
                    return true;
            return false;
        }

        /// <summary>
        /// Requires the populated screen (noOfControllerActivity non-zero) and 0 &lt;= currentIndex
        /// &lt; controlActivities.Count.
        /// </summary>
        public void WriteControlActivityData(int currentIndex)
        {
            // For index 2 with five records, the text is the localized prefix followed by 3(5).
            info.Text = cardControllerActivity.controlActivityNumber + (currentIndex + 1).ToString() +
                        "(" + noOfControllerActivity.ToString() + ")";

            // f.ControlType must return at least four flags. They map in order to card download,
            // VU download, printing and display.
            bool[] s = f.ControlType(controlActivities[currentIndex].controlType);
            checkBox[0].Checked = s[0];
            checkBox[1].Checked = s[1];
            checkBox[2].Checked = s[2];
            checkBox[3].Checked = s[3];
            textboxes[0].Text = f.TimeReal(controlActivities[currentIndex].controlTime);
            textboxes[1].Text = f.EquipmentType(controlActivities[currentIndex].controlCardNumber.cardType);
            textboxes[2].Text = f.NationNumeric(controlActivities[currentIndex].controlCardNumber.cardIssuingMemberState);
            // The card number is formatted according to the controlled card's own type byte.
            textboxes[3].Text = f.CardNumber(controlActivities[currentIndex].controlCardNumber.cardNumber, controlActivities[currentIndex].controlCardNumber.cardType);
            textboxes[4].Text = f.NationNumeric(controlActivities[currentIndex].controlVehicleRegistration.nation);

            // Only element 1 of the returned array is shown, so it must have at least two entries.
            string[] registration = f.VehicleRgistrationNumber(controlActivities[currentIndex].controlVehicleRegistration.number);
            textboxes[5].Text = registration[1];

            textboxes[6].Text = f.TimeReal(controlActivities[currentIndex].controlDownloadPeriodBegin);
            textboxes[7].Text = f.TimeReal(controlActivities[currentIndex].controlDownloadPeriodEnd);
        }
    }
}
