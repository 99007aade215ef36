/*
 * Shows the fault records held by a DownloadedVUData in cell (1,0) of the main form's display
 * table, in one of two forms that replace each other there. CreateFaultsScreen builds a one-record
 * detail grid: a spinner chooses a 1-based record number, its change handler calls WriteFault with
 * the 0-based index, and WriteFault copies that record's formatted values into sixteen text boxes
 * kept in a field. A button on that grid switches to CreateFaultsNoDetailScreen, which lists every
 * record as one row of a read-only DataGridView. All text comes from the Functions formatters
 * applied to the same parentClass.faults array.
 */
using System;
using System.Windows.Forms;
using SmartCardCleaner.Language;
using SmartCardCleaner.LanguageControls;
using System.Drawing;

namespace SmartCardCleaner.DisplayVU
{
    /// <summary>
    /// Holds the form, the data source and the controls of the current detail screen, so WriteFault
    /// and the event handlers work on what CreateFaultsScreen last built.
    /// </summary>
    class DisplayFaultsData
    {
        private Form1 mainForm;
        private DownloadedVUData parentClass;
        private Color vuColor;

        private TableLayoutPanel faultsTable;
        private GetControls controls = new GetControls();
        private Functions f = new Functions();
        /// <summary>
        /// Index map used by both the builder and WriteFault: 0 fault type, 1 record purpose, 2 and
        /// 3 begin and end time, then begin/end pairs for the driver slot (4-5 card type, 6-7
        /// nation, 8-9 card number) and for the co-driver slot (10-11, 12-13, 14-15).
        /// </summary>
        private TextBox[] textboxes = new TextBox[16];
        /// <summary>
        /// Spinner and label of the header row; both are created only when faults is non-null.
        /// </summary>
        private NumericUpDown recordNo;
        private Label info;

        /// <summary>
        /// Stores references only; no controls are built until a Create method runs.
        /// </summary>
        public DisplayFaultsData(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }

        /// <summary>
        /// Builds the detail screen. Its text boxes start empty; they show a record only once
        /// WriteFault runs, either called directly or through a spinner change.
        /// </summary>
        public void CreateFaultsScreen()
        {
            // Disposing the control at index 1 removes the previous screen from the table; the
            // empty catch covers the case where no second control exists yet and the indexer
            // throws.
            try  
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            // A null faults array gets the single not-found label instead, and no spinner or text
            // boxes are created.
            if (parentClass.faults != null)
            {
                faultsTable = controls.GetTableLayout(2, 15, new float[] { 50, 50 });

                // The button takes column 0 of row 0 and opens the all-records grid.
                Button noDetail = new Button();
                noDetail.Margin = new Padding(0);
                noDetail.Padding = new Padding(0);
                noDetail.Anchor = AnchorStyles.Left;
                noDetail.Text = strings.noDetail;
                noDetail.Click += new EventHandler(buttonNoDetail_Click);
                faultsTable.Controls.Add(noDetail, 0, 0);
                // The header's right cell is a nested 70/30 table holding the record info label
                // and the record spinner, so both share one cell of the outer grid.
                TableLayoutPanel recordTable = controls.GetTableLayout(2, 1, new float[] { 70, 30 });
                info = controls.GetLabel("", AnchorStyles.Left);
                // The count of records is passed to the spinner, so the values it offers line up
                // with positions in parentClass.faults once one is subtracted in the change
                // handler.
                recordNo = controls.GetNumericUpDown("1", parentClass.faults.Length, 1, AnchorStyles.Right);
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                recordTable.Margin = new Padding(0);
                recordTable.Controls.Add(info, 0, 0);
                recordTable.Controls.Add(recordNo, 1, 0);
                faultsTable.Controls.Add(recordTable, 1, 0);
                // Rows 1 to 3 describe the fault itself; row 3 nests a two-column table so the
                // begin and end times sit side by side in one cell.
                faultsTable.Controls.Add(controls.GetLabel(vuFault.faultType, AnchorStyles.Left), 0, 1);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                faultsTable.Controls.Add(textboxes[0], 1, 1);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.faultRecordPurpose, AnchorStyles.Left), 0, 2);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                faultsTable.Controls.Add(textboxes[1], 1, 2);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.faultBeginEndTime, AnchorStyles.Left), 0, 3);
                TableLayoutPanel faultTime = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                faultTime.Margin = new Padding(0);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                faultTime.Controls.Add(textboxes[2], 0, 0);
                faultTime.Controls.Add(textboxes[3], 1, 0);
                faultsTable.Controls.Add(faultTime, 1, 3);
                // Rows 4 and 9 hold a single-space label as a visual gap between the fault block
                // and the two card-slot blocks.
                faultsTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.Left), 0, 4);
                // Each slot block opens with a row of begin and end captions, placed in a nested
                // 50/50 table so they line up over the begin and end text box columns of the rows
                // below.
                faultsTable.Controls.Add(controls.GetLabel(vuFault.driverSlotcardInfo, AnchorStyles.Left), 0, 5);
                TableLayoutPanel driverDataBeginEnd = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverDataBeginEnd.Margin = new Padding(0);
                driverDataBeginEnd.Controls.Add(controls.GetLabel(vuFault.begin, AnchorStyles.None), 0, 0);
                driverDataBeginEnd.Controls.Add(controls.GetLabel(vuFault.end, AnchorStyles.None), 1, 0);
                faultsTable.Controls.Add(driverDataBeginEnd, 1, 5);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.cardType, AnchorStyles.Left), 0, 6);
                TableLayoutPanel driverSlotCardType = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverSlotCardType.Margin = new Padding(0);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                driverSlotCardType.Controls.Add(textboxes[4], 0, 0);
                driverSlotCardType.Controls.Add(textboxes[5], 1, 0);
                faultsTable.Controls.Add(driverSlotCardType, 1, 6);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.cardIssuingMemberState, AnchorStyles.Left), 0, 7);
                TableLayoutPanel driverSlotCardNation = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverSlotCardNation.Margin = new Padding(0);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                driverSlotCardNation.Controls.Add(textboxes[6], 0, 0);
                driverSlotCardNation.Controls.Add(textboxes[7], 1, 0);
                faultsTable.Controls.Add(driverSlotCardNation, 1, 7);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.cardNumber, AnchorStyles.Left), 0, 8);
                TableLayoutPanel driverCardNumber = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverCardNumber.Margin = new Padding(0);
                textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                driverCardNumber.Controls.Add(textboxes[8], 0, 0);
                driverCardNumber.Controls.Add(textboxes[9], 1, 0);
                faultsTable.Controls.Add(driverCardNumber, 1, 8);
                faultsTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.Left), 0, 9);
                // Rows 10 to 13 repeat the driver-slot layout of rows 5 to 8 for the co-driver
                // slot, filling text boxes 10 to 15.
                faultsTable.Controls.Add(controls.GetLabel(vuFault.coDriverSlotCardInfo, AnchorStyles.Left), 0, 10);
                TableLayoutPanel coDriverCardInfoBeginEnd = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverCardInfoBeginEnd.Margin = new Padding(0);
                coDriverCardInfoBeginEnd.Controls.Add(controls.GetLabel(vuFault.begin, AnchorStyles.None), 0, 0);
                coDriverCardInfoBeginEnd.Controls.Add(controls.GetLabel(vuFault.end, AnchorStyles.None), 1, 0);
                faultsTable.Controls.Add(coDriverCardInfoBeginEnd, 1, 10);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.cardType, AnchorStyles.Left), 0, 11);
                TableLayoutPanel coDriverSlotCardType = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverSlotCardType.Margin = new Padding(0);
                textboxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                coDriverSlotCardType.Controls.Add(textboxes[10], 0, 0);
                coDriverSlotCardType.Controls.Add(textboxes[11], 1, 0);
                faultsTable.Controls.Add(coDriverSlotCardType, 1, 11);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.cardIssuingMemberState, AnchorStyles.Left), 0, 12);
                TableLayoutPanel coDriverCardNationNumeric = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverCardNationNumeric.Margin = new Padding(0);
                textboxes[12] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[13] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                coDriverCardNationNumeric.Controls.Add(textboxes[12], 0, 0);
                coDriverCardNationNumeric.Controls.Add(textboxes[13], 1, 0);
                faultsTable.Controls.Add(coDriverCardNationNumeric, 1, 12);
                faultsTable.Controls.Add(controls.GetLabel(vuFault.cardNumber, AnchorStyles.Left), 0, 13);
                TableLayoutPanel coDriverCardNumber = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverCardNumber.Margin = new Padding(0);
                textboxes[14] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[15] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                coDriverCardNumber.Controls.Add(textboxes[14], 0, 0);
                coDriverCardNumber.Controls.Add(textboxes[15], 1, 0);
                faultsTable.Controls.Add(coDriverCardNumber, 1, 13);

                // Starts at 2 so only the paired begin/end boxes are centred; boxes 0 and 1 span a
                // full cell and keep their default alignment.
                for (byte loop = 2; loop < 16; loop++)
                {
                    textboxes[loop].TextAlign = HorizontalAlignment.Center;
                }
            }
            else
            {
                faultsTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                faultsTable.Controls.Add(controls.GetLabel(vuFault.faultRecordCanNotFound, AnchorStyles.None), 0, 0);
            }
            // Whichever table was built goes into the cell freed by the dispose above.
            mainForm.displayTable.Controls.Add(faultsTable, 1, 0);
        }

        /// <summary>
        /// Builds the all-records view. It reads parentClass.faults without a null check; the
        /// button that calls it exists only when faults was non-null.
        /// </summary>
        public void CreateFaultsNoDetailScreen()
        {
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            // Read-only with user add and delete turned off, so the grid shows no blank new-row
            // line and cannot change the records.
            DataGridView faultsGrid = new DataGridView();
            faultsGrid.Dock = DockStyle.Fill;
            faultsGrid.AllowUserToAddRows = false;
            faultsGrid.AllowUserToDeleteRows = false;
            faultsGrid.ReadOnly = true;

            // The names "a" to "f" are internal column keys; the headers shown come from the
            // vuFault strings.
            faultsGrid.Columns.Add("a", vuFault.faultTypeRecordPurpose);
            faultsGrid.Columns.Add("b", vuFault.faultBeginEndTime);
            faultsGrid.Columns.Add("c", vuFault.cardNumberDriverSlotBegin);
            faultsGrid.Columns.Add("d", vuFault.cardNumberDriverSlotEnd);
            faultsGrid.Columns.Add("e", vuFault.cardNumberCoDriverSlotBegin);
            faultsGrid.Columns.Add("f", vuFault.cardNumberCoDriverSlotEnd);
            // Wrapping is turned on for every column because each cell holds two or three lines
            // joined with Environment.NewLine.
            faultsGrid.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            faultsGrid.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            faultsGrid.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            faultsGrid.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            faultsGrid.Columns[4].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            faultsGrid.Columns[5].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // One array is reused for every row: Rows.Add copies the values into the new row's
            // cells, and overwriting an element afterwards does not change rows already added.
            String[] outFaults = new String[6];
            for (int i = 0; i < parentClass.faults.Length; i++ )
            {
                // Cell 0 holds type and purpose on two lines, cell 1 holds begin and end time on
                // two lines.
                outFaults[0] = f.EventFaultType(parentClass.faults[i].faultType) + Environment.NewLine;
                outFaults[0] += f.EventFaultRecordPurpose(parentClass.faults[i].faultRecordPurpose);
                outFaults[1] = f.TimeReal(parentClass.faults[i].faultBeginTime) + Environment.NewLine;
                outFaults[1] += f.TimeReal(parentClass.faults[i].faultEndTime);
                // Cells 2 to 5 each put card type, issuing nation and card number on three lines,
                // for driver begin, driver end, co-driver begin and co-driver end in that order.
                outFaults[2] = f.EquipmentType(parentClass.faults[i].cardNumberDriverSlotBegin.cardType) + Environment.NewLine;
                outFaults[2] += f.NationNumeric(parentClass.faults[i].cardNumberDriverSlotBegin.cardIssuingMemberState) + Environment.NewLine;
                outFaults[2] += f.CardNumber(parentClass.faults[i].cardNumberDriverSlotBegin.cardNumber, parentClass.faults[i].cardNumberDriverSlotBegin.cardType);
                outFaults[3] = f.EquipmentType(parentClass.faults[i].cardNumberDriverSlotEnd.cardType) + Environment.NewLine;
                outFaults[3] += f.NationNumeric(parentClass.faults[i].cardNumberDriverSlotEnd.cardIssuingMemberState) + Environment.NewLine;
                outFaults[3] += f.CardNumber(parentClass.faults[i].cardNumberDriverSlotEnd.cardNumber, parentClass.faults[i].cardNumberDriverSlotEnd.cardType);
                outFaults[4] = f.EquipmentType(parentClass.faults[i].cardNumberCoDriverSlotBegin.cardType) + Environment.NewLine;
                outFaults[4] += f.NationNumeric(parentClass.faults[i].cardNumberCoDriverSlotBegin.cardIssuingMemberState) + Environment.NewLine;
                outFaults[4] += f.CardNumber(parentClass.faults[i].cardNumberCoDriverSlotBegin.cardNumber, parentClass.faults[i].cardNumberCoDriverSlotBegin.cardType);
                outFaults[5] = f.EquipmentType(parentClass.faults[i].cardNumberCoDriverSlotEnd.cardType) + Environment.NewLine;
                outFaults[5] += f.NationNumeric(parentClass.faults[i].cardNumberCoDriverSlotEnd.cardIssuingMemberState) + Environment.NewLine;
                outFaults[5] += f.CardNumber(parentClass.faults[i].cardNumberCoDriverSlotEnd.cardNumber, parentClass.faults[i].cardNumberCoDriverSlotEnd.cardType);
                // Six strings give one value per column in column order.
                faultsGrid.Rows.Add(outFaults);
            }

            faultsGrid.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            faultsGrid.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            faultsGrid.ScrollBars = ScrollBars.Both;
            // Sizing columns and rows to all cells makes every line of the multi-line values
            // visible, and the scroll bars cover a grid larger than its cell.
            faultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            faultsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            mainForm.displayTable.Controls.Add(faultsGrid, 1, 0);

        }

        /// <summary>
        /// Replaces the detail screen with the grid; the detail controls are disposed, and later
        /// calls to WriteFault would write to controls that are no longer shown.
        /// </summary>
        private void buttonNoDetail_Click(object sender, EventArgs e)
        {
            CreateFaultsNoDetailScreen();
        }

        private void recordNo_ValueChanged(object sender, EventArgs e)
        {
            // Turns the 1-based spinner value into a 0-based array index, e.g. a value of 3 shows
            // parentClass.faults[2].
            WriteFault((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Needs CreateFaultsScreen to have taken its non-null branch, since it writes to info and
        /// the text boxes, and an index from 0 to faults.Length - 1, or the array access throws.
        /// </summary>
        public void WriteFault(int currentFaultIndex)
        {
            // With index 2 of 7 records this writes the faultRecordNumber text followed by "3(7)",
            // i.e. the 1-based position and the total in brackets.
            info.Text = vuFault.faultRecordNumber + (currentFaultIndex + 1).ToString() + "(" + parentClass.faults.Length.ToString() + ")";
            textboxes[0].Text = f.EventFaultType(parentClass.faults[currentFaultIndex].faultType);
            textboxes[1].Text = f.EventFaultRecordPurpose(parentClass.faults[currentFaultIndex].faultRecordPurpose);
            textboxes[2].Text = f.TimeReal(parentClass.faults[currentFaultIndex].faultBeginTime);
            textboxes[3].Text = f.TimeReal(parentClass.faults[currentFaultIndex].faultEndTime);
            // Each begin/end pair below lands in the left and right box of one nested row,
            // matching the begin and end captions above them.
            textboxes[4].Text = f.EquipmentType(parentClass.faults[currentFaultIndex].cardNumberDriverSlotBegin.cardType);
            textboxes[5].Text = f.EquipmentType(parentClass.faults[currentFaultIndex].cardNumberDriverSlotEnd.cardType);
            textboxes[6].Text = f.NationNumeric(parentClass.faults[currentFaultIndex].cardNumberDriverSlotBegin.cardIssuingMemberState);
            textboxes[7].Text = f.NationNumeric(parentClass.faults[currentFaultIndex].cardNumberDriverSlotEnd.cardIssuingMemberState);
            textboxes[8].Text = f.CardNumber(parentClass.faults[currentFaultIndex].cardNumberDriverSlotBegin.cardNumber, parentClass.faults[currentFaultIndex].cardNumberDriverSlotBegin.cardType);
            textboxes[9].Text = f.CardNumber(parentClass.faults[currentFaultIndex].cardNumberDriverSlotEnd.cardNumber, parentClass.faults[currentFaultIndex].cardNumberDriverSlotEnd.cardType);
            textboxes[10].Text = f.EquipmentType(parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotBegin.cardType);
            textboxes[11].Text = f.EquipmentType(parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotEnd.cardType);
            textboxes[12].Text = f.NationNumeric(parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotBegin.cardIssuingMemberState);
            textboxes[13].Text = f.NationNumeric(parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotEnd.cardIssuingMemberState);
            textboxes[14].Text = f.CardNumber(parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotBegin.cardNumber, parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotBegin.cardType);
            textboxes[15].Text = f.CardNumber(parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotEnd.cardNumber, parentClass.faults[currentFaultIndex].cardNumberCoDriverSlotEnd.cardType);
        }
    }
}
