/*
 * Two screens that let the user page through VU records one at a time.
 * DisplayVUPlaceDailyWorkPeriod builds a grouped form inside the owning DisplayActivities'
 * subActivityTable and shows one entry of its placeDailyWorkPeriods. DisplayTimeAdjustment builds
 * a table on the main form's displayTable from a DownloadedVUData's timeAdjustments, or only a
 * message when that array is null. In both, the Create method builds the controls and wires a
 * NumericUpDown. Its ValueChanged handler turns the 1-based value into a 0-based index for the
 * Write method, which formats each field of the chosen record through Functions.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner;
using SmartCardCleaner.DataTypes_;


namespace SmartCardCleaner.DisplayVU
{
    class DisplayVUPlaceDailyWorkPeriod
    {
        DisplayActivities parentClass;
        Color vuColor;

        TableLayoutPanel dailyWorkPeriodTable;
        NumericUpDown recordNo;
        Label info;
        /// <summary>
        /// Eight value boxes, filled by WriteDailyWorkPeriod in index order; they exist only after
        /// CreatePlacesScreen has run.
        /// </summary>
        TextBox[] textboxes = new TextBox[8];

        GetControls controls=new GetControls();
        Functions f = new Functions();

        public DisplayVUPlaceDailyWorkPeriod(DisplayActivities ownerClass, Color downloadColor)
        {
            parentClass = ownerClass;
            vuColor = downloadColor;
        }

        public void CreatePlacesScreen()
        {
            // Disposes whatever screen sits in slot 1 of the host table; on first use there is
            // none, so the failed index is swallowed and the new screen is simply added.
            try { parentClass.subActivityTable.Controls[1].Dispose(); }
            catch { }

            GroupBox placeBox = new GroupBox();
            placeBox.Text = Language.vuActivityPlace.placeDailyWorkPeriodData;
            placeBox.Dock=DockStyle.Fill;



            // Nine rows are reserved, and rows 0 to 7 are used. The record label and selector
            // share row 0.
            dailyWorkPeriodTable =controls.GetTableLayout(2, 9, new float[] { 50F, 50F });
           
            info = controls.GetLabel("", AnchorStyles.Left);
            dailyWorkPeriodTable.Controls.Add(info, 0, 0);
            // The selector receives the record count as a plain int at creation time. If
            // placeDailyWorkPeriods is replaced later, the screen must be rebuilt for the count to
            // follow.
            recordNo = controls.GetNumericUpDown("1",parentClass.placeDailyWorkPeriods.Length,1, AnchorStyles.Right);
            // ValueChanged fires only when the value actually changes, so this wiring alone does
            // not show the first record. A direct WriteDailyWorkPeriod call is needed after the
            // screen is built.
            recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
            dailyWorkPeriodTable.Controls.Add(recordNo, 1, 0);

            // Heading row only; the card values belong to rows 2 and 3 beneath it.
            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.cardInfo, AnchorStyles.Left), 0, 1);
            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.cardTypeIssuingMemberState, AnchorStyles.Left), 0, 2);
            
            // A nested two-column panel puts card type and issuing member state side by side in
            // one cell. Its zero margin keeps these boxes aligned with the single boxes in other
            // rows.
            TableLayoutPanel cardInfoIssuer = controls.GetTableLayout(2, 1, new float[] { 50F, 50F });
            cardInfoIssuer.Margin = new Padding(0);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            cardInfoIssuer.Controls.Add(textboxes[0], 0, 0);
            cardInfoIssuer.Controls.Add(textboxes[1], 1, 0);
            dailyWorkPeriodTable.Controls.Add(cardInfoIssuer,1,2);


            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.cardNumber, AnchorStyles.Left), 0, 3);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            dailyWorkPeriodTable.Controls.Add(textboxes[2], 1, 3);

            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.entryTime, AnchorStyles.Left), 0, 4);
            textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            dailyWorkPeriodTable.Controls.Add(textboxes[3], 1, 4);

            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.entryTypeDailyWorkPeriod, AnchorStyles.Left), 0, 5);
            textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            dailyWorkPeriodTable.Controls.Add(textboxes[4], 1, 5);

            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.dailyWorkPeriodCountryRegion, AnchorStyles.Left), 0, 6);
            TableLayoutPanel dailyPeriodCountryRegion = controls.GetTableLayout(2, 1, new float[] { 50F, 50F });
            dailyPeriodCountryRegion.Margin = new Padding(0);
            textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            dailyPeriodCountryRegion.Controls.Add(textboxes[5], 0, 0);
            dailyPeriodCountryRegion.Controls.Add(textboxes[6], 1, 0);
            dailyWorkPeriodTable.Controls.Add(dailyPeriodCountryRegion, 1, 6);

            dailyWorkPeriodTable.Controls.Add(
                controls.GetLabel(Language.vuActivityPlace.vehicleOdometerValue, AnchorStyles.Left), 0, 7);
            textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            dailyWorkPeriodTable.Controls.Add(textboxes[7], 1, 7);

            placeBox.Controls.Add(dailyWorkPeriodTable);
            // The group box wraps the table so that its caption titles the whole form in
            // subActivityTable's cell (1,0).
            parentClass.subActivityTable.Controls.Add(placeBox, 1, 0);
        }
        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            // For example, a selector showing 3 writes record index 2; the subtraction keeps the
            // displayed numbering 1-based.
            WriteDailyWorkPeriod((int)recordNo.Value - 1);
        }

        /// <summary>
        /// index must lie between 0 and placeDailyWorkPeriods.Length - 1, otherwise the array
        /// access throws IndexOutOfRangeException. With an empty array, no index is valid.
        /// </summary>
        public void WriteDailyWorkPeriod(int index)
        {
            // Shows the 1-based position with the total in brackets. For example, index 2 of 12
            // records gives placeNumber followed by 3(12).
            info.Text = Language.vuActivityPlace.placeNumber + (index + 1).ToString() + "(" + parentClass.placeDailyWorkPeriods.Length.ToString() + ")";
            
            textboxes[0].Text = f.EquipmentType(parentClass.placeDailyWorkPeriods[index].fullCardNumber.cardType);
            textboxes[1].Text = f.NationNumeric(parentClass.placeDailyWorkPeriods[index].fullCardNumber.cardIssuingMemberState);
            // CardNumber receives the card type along with the raw number bytes, so its text can
            // depend on which kind of card the record holds.
            textboxes[2].Text = f.CardNumber(parentClass.placeDailyWorkPeriods[index].fullCardNumber.cardNumber, parentClass.placeDailyWorkPeriods[index].fullCardNumber.cardType);
            textboxes[3].Text = f.TimeReal(parentClass.placeDailyWorkPeriods[index].entryTime);
            textboxes[4].Text = f.EntryTypeDailyWorkPeriod( parentClass.placeDailyWorkPeriods[index].entryTypeDailyWorkPeriod);
            // Country and region share one row and fill the two boxes of the nested panel.
            textboxes[5].Text = f.NationNumeric(parentClass.placeDailyWorkPeriods[index].dailyWorkPeriodCountry);
            textboxes[6].Text = f.RegionNumeric(parentClass.placeDailyWorkPeriods[index].dailyWorkPeriodRegion);
            textboxes[7].Text = f.OdometerShort(parentClass.placeDailyWorkPeriods[index].vehicleOdometerValue);
        }
    }

    class DisplayTimeAdjustment
    {
        /// <summary>
        /// Holds both the form, whose displayTable hosts the screen, and the download, whose
        /// timeAdjustments supplies the records.
        /// </summary>
        Form1 mainForm; DownloadedVUData parentClass;
        Color vuColor;

        TableLayoutPanel timeAdjustmentTable;
        NumericUpDown recordNo;
        Label info;
        TextBox[] textboxes = new TextBox[7];

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayTimeAdjustment(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass= pF;
            vuColor = downloadColor;
        } 

        public void CreateTimeAdjustmentScreen()
        {
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            // A null timeAdjustments array means there are no records. In that case only a message
            // table is built, and recordNo, info and textboxes stay unassigned.
            if (parentClass.timeAdjustments != null)
            {

                timeAdjustmentTable = controls.GetTableLayout(2, 10, new float[] { 50F, 50F });
                // Record label and selector share row 0's value cell at a 70/30 split, leaving
                // column 0 of that row empty.
                TableLayoutPanel infoTable = controls.GetTableLayout(2, 1, new float[] { 70F, 30F });
                info = controls.GetLabel("", AnchorStyles.Left);
                recordNo = controls.GetNumericUpDown("1", parentClass.timeAdjustments.Length, 1, AnchorStyles.Right);
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                infoTable.Margin = new Padding(0);
                infoTable.Controls.Add(info, 0, 0); infoTable.Controls.Add(recordNo, 1, 0);
                timeAdjustmentTable.Controls.Add(infoTable, 1, 0);

                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.oldNewTime, AnchorStyles.Left), 0, 1);
                TableLayoutPanel oldNewTime = controls.GetTableLayout(2, 1, new float[] { 50F, 50F });
                oldNewTime.Margin = new Padding(0);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                oldNewTime.Controls.Add(textboxes[0], 0, 0);
                oldNewTime.Controls.Add(textboxes[1], 1, 0);
                timeAdjustmentTable.Controls.Add(oldNewTime, 1, 1);

                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.workshopName, AnchorStyles.Left), 0, 2);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                timeAdjustmentTable.Controls.Add(textboxes[2], 1, 2);

                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.workshopAddress, AnchorStyles.Left), 0, 3);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                timeAdjustmentTable.Controls.Add(textboxes[3], 1, 3);

                // Heading with no value; rows 5 to 7 split the workshop card number into type,
                // issuing state and number.
                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.workshopCardInfo, AnchorStyles.Left), 0, 4);

                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.cardType, AnchorStyles.Left), 0, 5);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                timeAdjustmentTable.Controls.Add(textboxes[4], 1, 5);

                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.cardIssuingMemberState, AnchorStyles.Left), 0, 6);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                timeAdjustmentTable.Controls.Add(textboxes[5], 1, 6);

                timeAdjustmentTable.Controls.Add(
                    controls.GetLabel(Language.vuTimeAdjustment.cardNumber, AnchorStyles.Left), 0, 7);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                timeAdjustmentTable.Controls.Add(textboxes[6], 1, 7);
            }
            else
            {
                // A single 100 percent column, where AnchorStyles.None centres the message label
                // in its cell.
                timeAdjustmentTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                timeAdjustmentTable.Controls.Add(controls.GetLabel(Language.vuTimeAdjustment.timeAdjustmentRecordCanNotFound,AnchorStyles.None),0,0);

            }
            // Both branches reach this line, so the replacement lands in cell (1,0) whether or not
            // records exist.
            mainForm.displayTable.Controls.Add(timeAdjustmentTable, 1, 0);
        }

        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteTimeAdjustment((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Requires the non-null branch of CreateTimeAdjustmentScreen and p between 0 and
        /// timeAdjustments.Length - 1. Otherwise info, textboxes or the array access throw.
        /// </summary>
        public void WriteTimeAdjustment(int p)
        {
            info.Text = Language.vuTimeAdjustment.timeAdjustmentRecordNumber+(p + 1).ToString() + "(" + parentClass.timeAdjustments.Length.ToString() + ")";
            textboxes[0].Text = f.TimeReal(parentClass.timeAdjustments[p].oldTimeValue);
            textboxes[1].Text = f.TimeReal(parentClass.timeAdjustments[p].newTimeValue);
            // For both workshop name and address, only the second element of the array returned by
            // f.Name is shown.
            textboxes[2].Text = f.Name(parentClass.timeAdjustments[p].workshopName)[1];
            textboxes[3].Text = f.Name(parentClass.timeAdjustments[p].workshopAddress)[1];
            textboxes[4].Text = f.EquipmentType(parentClass.timeAdjustments[p].workshopCardNumber.cardType);
            textboxes[5].Text = f.NationNumeric(parentClass.timeAdjustments[p].workshopCardNumber.cardIssuingMemberState);
            textboxes[6].Text = f.CardNumber(parentClass.timeAdjustments[p].workshopCardNumber.cardNumber, parentClass.timeAdjustments[p].workshopCardNumber.cardType);
        }
    }
}
