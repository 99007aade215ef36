/*
 * Builds the control-activity page for downloaded vehicle-unit data and places it in cell (1,0) of
 * the main form's display table, replacing whatever was there. When the parent object holds
 * control-activity records, the page gets a record selector, four control-type check boxes and
 * text boxes for control time, control card details and download period. Otherwise it shows only a
 * not-found label. Moving the selector passes a zero-based index to WriteControlActivity, which
 * fills those controls from the parent's record array through the Functions formatters. Nothing in
 * this class fills the fields on creation, so they stay blank until WriteControlActivity runs.
 */
using System;
using System.Windows.Forms;


namespace SmartCardCleaner.DisplayVU
{
    class DisplayControlActivities
    {
        private Form1 mainForm;
        private DownloadedVUData parentClass;
        private System.Drawing.Color vuColor;

        private TableLayoutPanel controlActivityTable;

        private NumericUpDown recordNo;
        /// <summary>
        /// Only slots 1 to 6 are ever assigned; slot 0 stays null, and every loop and write here
        /// starts at 1.
        /// </summary>
        private TextBox[] textboxes = new TextBox[7];
        private Label info;
        /// <summary>
        /// The order matters: WriteControlActivity copies flags 0 to 3 of the decoded control type
        /// into these slots by the same index.
        /// </summary>
        private CheckBox[] checkBoxes = new CheckBox[4];

        private GetControls controls = new GetControls();
        private Functions f = new Functions();

        public DisplayControlActivities(Form1 mf, DownloadedVUData pF, System.Drawing.Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }

        public void CreateControlActivityScreen()
        {
            try
            {
                // Disposes whatever screen occupies cell (1,0) of the shared display table, so that
                // the table added at the end takes its place. The empty catch covers the first
                // call, when nothing sits at index 1 yet and the indexer throws.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            // Picks between the full record layout and a single message cell. Either way
            // controlActivityTable ends up set for the Add at the end.
            if (parentClass.controlActivities != null)
            {
                // Rows 0 to 7 are filled below. Column 0 holds captions and column 1 holds values
                // or nested tables.
                controlActivityTable = controls.GetTableLayout(2, 9, new float[] { 50F, 50F });
                info = controls.GetLabel("", AnchorStyles.Left);
                controlActivityTable.Controls.Add(info, 0, 0);
                // The selector is built from the record count, and recordNo_ValueChanged reads its
                // value as a one-based record number. For example, 5 records give 1 to 5.
                recordNo = controls.GetNumericUpDown("1", parentClass.controlActivities.Length, 1, AnchorStyles.Right);
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                controlActivityTable.Controls.Add(recordNo, 1, 0);

                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.controlType, AnchorStyles.Left), 0, 1);
                TableLayoutPanel controlTypeTable = controls.GetTableLayout(4, 1, new float[] { 25, 25, 25, 25 });
                controlTypeTable.BackColor = vuColor;
                checkBoxes[0] = controls.GetCheckBox(global::SmartCardCleaner.Language.vuControlActivity.cardDownload, AnchorStyles.Left, false, false);
                checkBoxes[1] = controls.GetCheckBox(global::SmartCardCleaner.Language.vuControlActivity.vuDownload, AnchorStyles.Left, false, false);
                checkBoxes[2] = controls.GetCheckBox(global::SmartCardCleaner.Language.vuControlActivity.printing, AnchorStyles.Left, false, false);
                checkBoxes[3] = controls.GetCheckBox(global::SmartCardCleaner.Language.vuControlActivity.display, AnchorStyles.Left, false, false);
                controlTypeTable.Controls.Add(checkBoxes[0], 0, 0);
                controlTypeTable.Controls.Add(checkBoxes[1], 1, 0);
                controlTypeTable.Controls.Add(checkBoxes[2], 2, 0);
                controlTypeTable.Controls.Add(checkBoxes[3], 3, 0);
                controlActivityTable.Controls.Add(controlTypeTable, 1, 1);

                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.controlTime, AnchorStyles.Left), 0, 2);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                controlActivityTable.Controls.Add(textboxes[1], 1, 2);

                // This row holds only a caption for the group of card rows below it; column 1 is
                // left empty.
                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.controlCardInfo, AnchorStyles.Left), 0, 3);
                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.cardType, AnchorStyles.Left), 0, 4);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                controlActivityTable.Controls.Add(textboxes[2], 1, 4);
                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.issuingMemberState, AnchorStyles.Left), 0, 5);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                controlActivityTable.Controls.Add(textboxes[3], 1, 5);
                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.cardNumber, AnchorStyles.Left), 0, 6);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                controlActivityTable.Controls.Add(textboxes[4], 1, 6);

                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.downloadPeriodBeginEndTime, AnchorStyles.Left), 0, 7);
                // With a zero margin, the nested pair of boxes fills the cell like the single
                // boxes in the rows above.
                TableLayoutPanel downloadPeriodTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 }); downloadPeriodTable.Margin = new Padding(0);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                downloadPeriodTable.Controls.Add(textboxes[5], 0, 0);
                downloadPeriodTable.Controls.Add(textboxes[6], 1, 0);
                controlActivityTable.Controls.Add(downloadPeriodTable, 1, 7);

                // Starts at 1 because slot 0 was never assigned; including it would throw a
                // NullReferenceException.
                for (byte i = 1; i < 7; i++)
                {
                    textboxes[i].TextAlign = HorizontalAlignment.Center;
                }
            }
            else
            {
                controlActivityTable = controls.GetTableLayout(1, 1, new float[] { 100F });
                controlActivityTable.Controls.Add(controls.GetLabel(global::SmartCardCleaner.Language.vuControlActivity.controlActivityCannotFound, AnchorStyles.None), 0, 0);
            }
            // Lands in the cell emptied by the Dispose at the top. The table is added even in the
            // not-found case.
            mainForm.displayTable.Controls.Add(controlActivityTable, 1, 0);
        }

        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            // Turns the one-based selector value into an array index. A value of 3 becomes index
            // 2.
            WriteControlActivity((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Needs controlActivities to be non-null and the index to lie within it; otherwise the
        /// array access throws. It also needs the controls built by the non-null branch of
        /// CreateControlActivityScreen.
        /// </summary>
        public void WriteControlActivity(int currentControlIndex)
        {
            // For index 2 of 5 records, this appends "3(5)" to the caption.
            info.Text = global::SmartCardCleaner.Language.vuControlActivity.controlActivityNumber + (currentControlIndex + 1).ToString() + "(" + parentClass.controlActivities.Length.ToString() + ")";
            // The raw control type is decoded into flags, read here by position 0 to 3.
            bool[] controlTypes = f.ControlType(parentClass.controlActivities[currentControlIndex].controlType);
            checkBoxes[0].Checked = controlTypes[0];
            checkBoxes[1].Checked = controlTypes[1];
            checkBoxes[2].Checked = controlTypes[2];
            checkBoxes[3].Checked = controlTypes[3];

            textboxes[1].Text = f.TimeReal(parentClass.controlActivities[currentControlIndex].controlTime);
            textboxes[2].Text = f.EquipmentType(parentClass.controlActivities[currentControlIndex].controlCardNumber.cardType);
            textboxes[3].Text = f.NationNumeric(parentClass.controlActivities[currentControlIndex].controlCardNumber.cardIssuingMemberState);
            // The card type is passed along with the number, so the text produced depends on both.
            textboxes[4].Text = f.CardNumber(parentClass.controlActivities[currentControlIndex].controlCardNumber.cardNumber, parentClass.controlActivities[currentControlIndex].controlCardNumber.cardType);
            // The period begin and end each go through the same time formatter as the control
            // time.
            textboxes[5].Text = f.TimeReal(parentClass.controlActivities[currentControlIndex].downloadPeriodBegin);
            textboxes[6].Text = f.TimeReal(parentClass.controlActivities[currentControlIndex].downloadPeriodEnd);
        }
    }
}
