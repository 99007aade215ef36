/*
 * Shows the records in parentClass.vuCardIWs one at a time, inside a group box placed in cell
 * (1,0) of the parent's subActivityTable. CreateVUCardIWScreen builds a grid with a record
 * selector at the top and 15 textboxes below it. Several of them are paired side by side in
 * one-row sub-grids. Changing the selector calls WriteVUCardIWRecord with the zero-based index of
 * the chosen record. That method formats one record's fields through Functions helpers into the
 * textboxes by fixed index, so the screen must be built before any record is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static SmartCardCleaner.Language.vuActivityCardIW;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayVUCardIWData
    {
        #region VARIBALES
        /// <summary>
        /// Supplies both the subActivityTable that hosts this screen and the vuCardIWs array read
        /// by every write.
        /// </summary>
        private DisplayActivities parentClass;
        private Color vuColor;
        private TableLayoutPanel cardIWTable;
        /// <summary>
        /// The selector's value is one-based, and recordNo_ValueChanged subtracts 1 before indexing
        /// vuCardIWs.
        /// </summary>
        private NumericUpDown recordNo;
        /// <summary>
        /// Shows the position of the current record and the total count, set on each
        /// WriteVUCardIWRecord call.
        /// </summary>
        private Label info;
        private TextBox[] textboxes = new TextBox[15];
        #endregion

        #region CREATORS
        GetControls controls = new GetControls();
        Functions f = new Functions();
        #endregion

        #region CONSTUCTOR
        public DisplayVUCardIWData(DisplayActivities ownerClass, Color downloadColor)
        {
            parentClass = ownerClass;
            vuColor = downloadColor;
        }
        #endregion

        #region User Screen
        public void CreateVUCardIWScreen()
        {
            // Disposes the panel left by an earlier screen. When there is none, the indexer
            // throws and the exception is ignored on purpose.
            try { parentClass.subActivityTable.Controls[1].Dispose(); }
            catch { }
            // The group box wraps the whole grid and takes the heading text, and DockStyle.Fill
            // lets it fill the cell of subActivityTable.
            GroupBox groupBox = new GroupBox();
            groupBox.Text = vuCardIWData;
            groupBox.Dock = DockStyle.Fill;
            // Two 50/50 columns. Row 0 holds the info label and the selector, and rows 3 and 10
            // hold only section headings.
            cardIWTable = controls.GetTableLayout(2, 15, 50, 50);

            info = controls.GetLabel("", AnchorStyles.Left);
            cardIWTable.Controls.Add(info, 0, 0);
            // The selector is built from vuCardIWs.Length, so parentClass.vuCardIWs must be
            // non-null before this screen is created.
            recordNo = controls.GetNumericUpDown("1", parentClass.vuCardIWs.Length, 1, AnchorStyles.Right);
            // The handler is attached only after creation, so nothing is written while the screen
            // is built. The textboxes stay empty until WriteVUCardIWRecord is called or the
            // selector value changes.
            recordNo.ValueChanged += recordNo_ValueChanged;
            cardIWTable.Controls.Add(recordNo, 1, 0);

            cardIWTable.Controls.Add(controls.GetLabel(holderSurname, AnchorStyles.Left), 0, 1);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardIWTable.Controls.Add(textboxes[0], 1, 1);

            cardIWTable.Controls.Add(controls.GetLabel(holderFirstName, AnchorStyles.Left), 0, 2);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardIWTable.Controls.Add(textboxes[1], 1, 2);
            #region
            cardIWTable.Controls.Add(controls.GetLabel(cardInfo, AnchorStyles.Left), 0, 3);

            cardIWTable.Controls.Add(controls.GetLabel(cardTypeIssuingMemberState, AnchorStyles.Left), 0, 4);
            // This one-row, two-column sub-grid puts card type and issuing member state side by
            // side under one caption. The same pattern repeats for number and expiry, insertion
            // time and odometer, withdrawal time and odometer, and registration nation and number.
            TableLayoutPanel cardTypeNationTable = controls.GetTableLayout(2, 1, 50, 50);
            cardTypeNationTable.Margin = new Padding(0);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardTypeNationTable.Controls.Add(textboxes[2], 0, 0);
            cardTypeNationTable.Controls.Add(textboxes[3], 1, 0);
            cardIWTable.Controls.Add(cardTypeNationTable, 1, 4);

            cardIWTable.Controls.Add(controls.GetLabel(cardNumberExpiryDate, AnchorStyles.Left), 0, 6);
            TableLayoutPanel cardNumberExpiryTable = controls.GetTableLayout(2, 1, 50, 50);
            cardNumberExpiryTable.Margin = new Padding(0);
            textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardNumberExpiryTable.Controls.Add(textboxes[4], 0, 0);
            cardNumberExpiryTable.Controls.Add(textboxes[5], 1, 0);
            cardIWTable.Controls.Add(cardNumberExpiryTable, 1, 6);

            cardIWTable.Controls.Add(controls.GetLabel(cardInsertionDateOdometer, AnchorStyles.Left), 0, 7);
            TableLayoutPanel insertionTable = controls.GetTableLayout(2, 1, 50, 50);
            insertionTable.Margin = new Padding(0);
            textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            insertionTable.Controls.Add(textboxes[6], 0, 0);
            insertionTable.Controls.Add(textboxes[7], 1, 0);
            cardIWTable.Controls.Add(insertionTable, 1, 7);

            cardIWTable.Controls.Add(controls.GetLabel(cardSlotNumber, AnchorStyles.Left), 0, 8);
            textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardIWTable.Controls.Add(textboxes[8], 1, 8);

            cardIWTable.Controls.Add(controls.GetLabel(cardWithdrawalDateOdometer, AnchorStyles.Left), 0, 9);
            TableLayoutPanel withdrawalTable = controls.GetTableLayout(2, 1, 50, 50);
            withdrawalTable.Margin = new Padding(0);
            textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            withdrawalTable.Controls.Add(textboxes[9], 0, 0);
            withdrawalTable.Controls.Add(textboxes[10], 1, 0);
            cardIWTable.Controls.Add(withdrawalTable, 1, 9);

            cardIWTable.Controls.Add(controls.GetLabel(previousVehicleInfo, AnchorStyles.Left), 0, 10);

            cardIWTable.Controls.Add(controls.GetLabel(vehicleRegistrationNationNumber, AnchorStyles.Left), 0, 11);
            TableLayoutPanel registrationTable = controls.GetTableLayout(2, 1, 50, 50);
            registrationTable.Margin = new Padding(0);
            textboxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[12] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            registrationTable.Controls.Add(textboxes[11], 0, 0);
            registrationTable.Controls.Add(textboxes[12], 1, 0);
            cardIWTable.Controls.Add(registrationTable, 1, 11);

            cardIWTable.Controls.Add(controls.GetLabel(cardWithdrawalTime, AnchorStyles.Left), 0, 12);
            textboxes[13] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardIWTable.Controls.Add(textboxes[13], 1, 12);

            cardIWTable.Controls.Add(controls.GetLabel(manualInputFlag, AnchorStyles.Left), 0, 13);
            textboxes[14] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardIWTable.Controls.Add(textboxes[14], 1, 13);
            #endregion
            // Centres the text of textboxes 2 to 14. Boxes 0 and 1, the holder names, keep their
            // default alignment. A byte counter is enough because the loop stops at 15.
            for (byte i = 2; i < 15; i++) textboxes[i].TextAlign = HorizontalAlignment.Center;
            groupBox.Controls.Add(cardIWTable);
            // Added at column 1, row 0 of subActivityTable, the cell freed by the dispose step at
            // the top of this method.
            parentClass.subActivityTable.Controls.Add(groupBox, 1, 0);
        }
        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            // Turns the one-based selector value into the zero-based array index, e.g. selector
            // value 3 shows vuCardIWs[2].
            WriteVUCardIWRecord((int)recordNo.Value - 1);
        }
        #endregion

        #region DATA
        /// <summary>
        /// Expects 0 &lt;= iwRecordIndex &lt; vuCardIWs.Length, and an index outside that range
        /// throws IndexOutOfRangeException at the first array read. The screen must already exist,
        /// because info and textboxes are set by CreateVUCardIWScreen.
        /// </summary>
        public void WriteVUCardIWRecord(int iwRecordIndex)
        {
            // With index 2 of 7 records, this gives cardIWRecordNumber followed by "3(7)": the
            // one-based position, then the total in parentheses.
            info.Text = cardIWRecordNumber + (iwRecordIndex + 1).ToString() + "(" + parentClass.vuCardIWs.Length.ToString() + ")";
            textboxes[0].Text = f.Name(parentClass.vuCardIWs[iwRecordIndex].cardHolderName.surname)[1];
            textboxes[1].Text = f.Name(parentClass.vuCardIWs[iwRecordIndex].cardHolderName.firstNames)[1];
            textboxes[2].Text = f.EquipmentType(parentClass.vuCardIWs[iwRecordIndex].fullCardNumber.cardType);
            textboxes[3].Text = f.NationNumeric(parentClass.vuCardIWs[iwRecordIndex].fullCardNumber.cardIssuingMemberState);
            textboxes[4].Text = f.CardNumber(parentClass.vuCardIWs[iwRecordIndex].fullCardNumber.cardNumber, parentClass.vuCardIWs[iwRecordIndex].fullCardNumber.cardType);
            textboxes[5].Text = f.TimeReal(parentClass.vuCardIWs[iwRecordIndex].cardExpiryDate);
            textboxes[6].Text = f.TimeReal(parentClass.vuCardIWs[iwRecordIndex].cardInsertionTime);
            textboxes[7].Text = f.OdometerShort(parentClass.vuCardIWs[iwRecordIndex].vehicleOdometerValueAtInsertion);
            // Only slot 0x00 is shown as Driver, and every other value, not just 0x01, is shown as
            // Co-Driver.
            textboxes[8].Text = parentClass.vuCardIWs[iwRecordIndex].cardSlotNumber == 0x00 ? "Driver" : "Co-Driver";
            textboxes[9].Text = f.TimeReal(parentClass.vuCardIWs[iwRecordIndex].cardWithdrawalTime);
            textboxes[10].Text = f.OdometerShort(parentClass.vuCardIWs[iwRecordIndex].vehicleOdometerValueAtWithdrawal);
            // These three fields come from the previousVehicleInfo part of the same record, not
            // from the card's own insertion and withdrawal data.
            textboxes[11].Text = f.NationNumeric(parentClass.vuCardIWs[iwRecordIndex].previousVehicleInfo.vehicleRegistrationIdentification.nation);
            textboxes[12].Text = f.VehicleRgistrationNumber(parentClass.vuCardIWs[iwRecordIndex].previousVehicleInfo.vehicleRegistrationIdentification.number)[1];
            textboxes[13].Text = f.TimeReal(parentClass.vuCardIWs[iwRecordIndex].previousVehicleInfo.cardWithdrawalTime);
            // Only 0x00 reads as No Entry, and any non-zero flag shows Manual Entry.
            textboxes[14].Text = parentClass.vuCardIWs[iwRecordIndex].manualInputFlag == 0x00 ?
                "No Entry" : "Manual Entry";
        }
        #endregion
    }
}
