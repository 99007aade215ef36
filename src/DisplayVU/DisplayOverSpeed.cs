/*
 * Presents a vehicle unit's overspeed control data and overspeed event records in the right-hand
 * cell of the main form's display table, reading them from the DownloadedVUData given to the
 * constructor. CreateOverSpeedScreen lays out the control summary plus one detailed record at a
 * time, chosen with a numeric selector whose changes call WriteEvent. Its button switches to
 * CreateOverSpeedNoDetailScreen, which shows the same three summary values above a grid listing
 * every record. Both screens first dispose the control in the display slot, so only one occupies
 * it. WriteEvent depends on the text boxes and info label that the detailed screen creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayOverSpeed
    {
        Form1 mainForm;
        /// <summary>
        /// Ten boxes for the detailed view. In order they hold event type, similar-events count,
        /// record purpose, begin time, end time, maximum speed, average speed, card type, issuing
        /// state and card number.
        /// </summary>
        TextBox[] textboxes = new TextBox[10];
        /// <summary>
        /// Source of every value shown. A null overSpeeds makes CreateOverSpeedScreen build only
        /// the not-found layout.
        /// </summary>
        private DownloadedVUData parentClass;
        private TableLayoutPanel overSpeedTable;
        private GetControls controls = new GetControls();
        private Functions f = new Functions();
        private NumericUpDown recordNo;
        private Label info;
        private Color vuColor;

        public DisplayOverSpeed(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }

        /// <summary>
        /// Rows 0 to 3 hold the control summary, and row 5 holds the no-detail button beside the
        /// record selector. Rows 6 to 9 show the current event and rows 11 to 14 the driver-slot
        /// card. Rows 4 and 10 are single-space spacer labels.
        /// </summary>
        public void CreateOverSpeedScreen()
        {
            // Disposing index 1 drops the previous right-hand screen; on the first screen there is
            // nothing there, and the resulting exception is swallowed so the new table can still
            // be added.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {
            }

            // Only a non-null overSpeeds gets this layout. When it is null, even the summary times
            // and count are not shown.
            if (parentClass.overSpeeds != null)
            {
                overSpeedTable = controls.GetTableLayout(2, 16, new float[] { 50, 50 });

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.overSpeedControlInfo, AnchorStyles.Left), 0, 0);
                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.lastOverspeedControlTime, AnchorStyles.Left), 0, 1);
                overSpeedTable.Controls.Add(controls.GetTextBox(f.TimeReal(parentClass.lastOverSpeedControlTime), AnchorStyles.Left, DockStyle.Fill, true, vuColor), 1, 1);
                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.firstOverspeedSince, AnchorStyles.Left), 0, 2);
                overSpeedTable.Controls.Add(controls.GetTextBox(f.TimeReal(parentClass.firstOverSpeedSince), AnchorStyles.Left, DockStyle.Fill, true, vuColor), 1, 2);
                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.numberOfOverspeedSince, AnchorStyles.Left), 0, 3);
                overSpeedTable.Controls.Add(controls.GetTextBox(parentClass.numberOfOverSpeedSince.ToString(), AnchorStyles.Left, DockStyle.Fill, true, vuColor), 1, 3);

                overSpeedTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.Left), 0, 4);

                // The button is created inline rather than through GetControls. AutoSize with zero
                // margin and padding sizes it to its localized caption inside the label column.
                Button buttonNoDetail = new Button();
                buttonNoDetail.Margin = new Padding(0);
                buttonNoDetail.Padding = new Padding(0);
                buttonNoDetail.Anchor = AnchorStyles.Left;
                buttonNoDetail.AutoSize = true;
                buttonNoDetail.Text = LanguageControls.strings.noDetail;
                buttonNoDetail.Click += new EventHandler(buttonNoDetail_Click);
                overSpeedTable.Controls.Add(buttonNoDetail, 0, 5);

                // A nested two-column table with a 70 to 30 split puts the record-number text and
                // the selector side by side in the single value cell of row 5.
                TableLayoutPanel recordTable = controls.GetTableLayout(2, 1, new float[] { 70, 30 });
                info = controls.GetLabel("", AnchorStyles.Left);
                // The selector is given the number of overspeed records, and its values are
                // one-based like the record number written into info.
                recordNo = controls.GetNumericUpDown("1", parentClass.overSpeeds.Length, 1, AnchorStyles.Right);
                // The handler only fires on a change; the first record is written by the caller,
                // OverSpeedScreen, right after this screen is built.
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                recordTable.Margin = new Padding(0);
                recordTable.Controls.Add(info, 0, 0);
                recordTable.Controls.Add(recordNo, 1, 0);
                overSpeedTable.Controls.Add(recordTable, 1, 5);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.eventTypeSimilarEventsNumber, AnchorStyles.Left), 0, 6);
                // Event type and similar-events count share the value cell of row 6: a wide box
                // for the type and a narrow, centred box for the count.
                TableLayoutPanel eventTypeTable = controls.GetTableLayout(2, 1, new float[] { 90, 10 });
                eventTypeTable.Margin = new Padding(0);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[1].TextAlign = HorizontalAlignment.Center;
                eventTypeTable.Controls.Add(textboxes[0], 0, 0);
                eventTypeTable.Controls.Add(textboxes[1], 1, 0);
                overSpeedTable.Controls.Add(eventTypeTable, 1, 6);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.eventRecordPurpose, AnchorStyles.Left), 0, 7);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overSpeedTable.Controls.Add(textboxes[2], 1, 7);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.eventBeginEndTime, AnchorStyles.Left), 0, 8);
                // Begin and end time sit side by side in one value cell, matching the single label
                // in row 8.
                TableLayoutPanel eventTimeTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                eventTimeTable.Margin = new Padding(0);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                eventTimeTable.Controls.Add(textboxes[3], 0, 0);
                eventTimeTable.Controls.Add(textboxes[4], 1, 0);
                overSpeedTable.Controls.Add(eventTimeTable, 1, 8);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.maxAverageSpeed, AnchorStyles.Left), 0, 9);
                // Maximum speed goes in the left box and average speed in the right one, both
                // under one label in row 9.
                TableLayoutPanel maxAverageSpeedTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                maxAverageSpeedTable.Margin = new Padding(0);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                maxAverageSpeedTable.Controls.Add(textboxes[5], 0, 0);
                maxAverageSpeedTable.Controls.Add(textboxes[6], 1, 0);
                overSpeedTable.Controls.Add(maxAverageSpeedTable, 1, 9);

                overSpeedTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.Left), 0, 10);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.driverSlotCardInfo, AnchorStyles.Left), 0, 11);
                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.cardType, AnchorStyles.Left), 0, 12);
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overSpeedTable.Controls.Add(textboxes[7], 1, 12);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.cardIssuingMemberState, AnchorStyles.Left), 0, 13);
                textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overSpeedTable.Controls.Add(textboxes[8], 1, 13);

                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.cardNumber, AnchorStyles.Left), 0, 14);
                textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overSpeedTable.Controls.Add(textboxes[9], 1, 14);
            }
            else
            {
                // A single-cell table holding only an unanchored label. recordNo, info and
                // textboxes are not created, so WriteEvent cannot be used after this branch.
                overSpeedTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.overSpeedRecordCanNotFound, AnchorStyles.None), 0, 0);
            };

            mainForm.displayTable.Controls.Add(overSpeedTable, 1, 0);
        }

        /// <summary>
        /// Rebuilds the slot as one column of five rows: a heading, three label/value pairs in
        /// nested 50/50 tables, and the grid in the last row. It iterates overSpeeds without a null
        /// test, so it needs a non-null array; the button that calls it exists only in that case.
        /// </summary>
        public void CreateOverSpeedNoDetailScreen()
        {
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {
            }

            overSpeedTable = controls.GetTableLayout(1, 5, new float[] { 100 });

            overSpeedTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.overSpeedControlInfo, AnchorStyles.Left), 0, 0);

            TableLayoutPanel lastControlTimeTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            lastControlTimeTable.Margin = new Padding(0);
            lastControlTimeTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.lastOverspeedControlTime, AnchorStyles.Left), 0, 0);
            lastControlTimeTable.Controls.Add(controls.GetTextBox(f.TimeReal(parentClass.lastOverSpeedControlTime), AnchorStyles.Left, DockStyle.Fill, true, vuColor), 1, 0);
            overSpeedTable.Controls.Add(lastControlTimeTable, 0, 1);

            TableLayoutPanel firstOverSpeedSinceTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            firstOverSpeedSinceTable.Margin = new Padding(0);
            firstOverSpeedSinceTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.firstOverspeedSince, AnchorStyles.Left), 0, 0);
            firstOverSpeedSinceTable.Controls.Add(controls.GetTextBox(f.TimeReal(parentClass.firstOverSpeedSince), AnchorStyles.Left, DockStyle.Fill, true, vuColor), 1, 0);
            overSpeedTable.Controls.Add(firstOverSpeedSinceTable, 0, 2);

            TableLayoutPanel numberOfOverSpeedSinceTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            numberOfOverSpeedSinceTable.Margin = new Padding(0);
            numberOfOverSpeedSinceTable.Controls.Add(controls.GetLabel(Language.vuOverSpeed.numberOfOverspeedSince, AnchorStyles.Left), 0, 0);
            numberOfOverSpeedSinceTable.Controls.Add(controls.GetTextBox(parentClass.numberOfOverSpeedSince.ToString(), AnchorStyles.Left, DockStyle.Fill, true, vuColor), 1, 0);
            overSpeedTable.Controls.Add(numberOfOverSpeedSinceTable, 0, 3);

            // The grid is read-only, and users cannot add or delete rows. Each of its five columns
            // stacks two or three values joined by newlines, so the wrap mode set below is what
            // lets them appear on separate lines.
            DataGridView overSpeedGrid = new DataGridView();
            overSpeedGrid.Dock = DockStyle.Fill;
            overSpeedGrid.AllowUserToAddRows = false;
            overSpeedGrid.AllowUserToDeleteRows = false;
            overSpeedGrid.ReadOnly = true;
            overSpeedGrid.Columns.Add("a", Language.vuOverSpeed.eventTypeSimilarEventsNumber);
            overSpeedGrid.Columns.Add("b", Language.vuOverSpeed.eventRecordPurpose);
            overSpeedGrid.Columns.Add("c", Language.vuOverSpeed.eventBeginEndTime);
            overSpeedGrid.Columns.Add("d", Language.vuOverSpeed.maxAverageSpeed);
            overSpeedGrid.Columns.Add("e", Language.vuOverSpeed.driverSlotCardInfo);
            overSpeedGrid.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            overSpeedGrid.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            overSpeedGrid.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            overSpeedGrid.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            overSpeedGrid.Columns[4].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            string[] rowCells = new string[5];
            // One grid row per overspeed record, in array order. With an empty array, the grid
            // shows only its column headers.
            for (int i = 0; i < parentClass.overSpeeds.Length; i++)
            {
                // Column 0 holds the event type text and, on the next line, the similar-events
                // count.
                rowCells[0] = f.EventFaultType(parentClass.overSpeeds[i].eventType) + System.Environment.NewLine; ;
                rowCells[0] += parentClass.overSpeeds[i].similarEventsNumber.ToString();
                rowCells[1] = f.EventFaultRecordPurpose(parentClass.overSpeeds[i].eventRecordPurpose);
                // Column 2 stacks begin time over end time, and column 3 stacks maximum speed over
                // average speed.
                rowCells[2] = f.TimeReal(parentClass.overSpeeds[i].eventBeginTime) + System.Environment.NewLine;
                rowCells[2] += f.TimeReal(parentClass.overSpeeds[i].eventEndTime);
                rowCells[3] = parentClass.overSpeeds[i].maxSpeedValue.ToString() + System.Environment.NewLine;
                rowCells[3] += parentClass.overSpeeds[i].averageSpeedValue.ToString();
                // Column 4 stacks card type, issuing state and card number from the
                // cardNumberDriverSlotBegin field, formatted with the same Functions calls as the
                // detailed view.
                rowCells[4] = f.EquipmentType(parentClass.overSpeeds[i].cardNumberDriverSlotBegin.cardType) + System.Environment.NewLine;
                rowCells[4] += f.NationNumeric(parentClass.overSpeeds[i].cardNumberDriverSlotBegin.cardIssuingMemberState) + System.Environment.NewLine;
                rowCells[4] += f.CardNumber(parentClass.overSpeeds[i].cardNumberDriverSlotBegin.cardNumber, parentClass.overSpeeds[i].cardNumberDriverSlotBegin.cardType);
                // The same rowCells array is reused for every row; Rows.Add copies the values
                // into new cells, so overwriting it on the next pass leaves earlier rows
                // unchanged.
                overSpeedGrid.Rows.Add(rowCells);
            }
            // These styles are set after the rows are added. RowsDefaultCellStyle still applies to
            // every row whose cells set no style of their own.
            overSpeedGrid.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            overSpeedGrid.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            overSpeedGrid.ScrollBars = ScrollBars.Both;
            // AllCells sizing fits each column and row to its largest content, so multi-line cells
            // grow in height instead of being clipped.
            overSpeedGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            overSpeedGrid.AutoSizeRowsMode=DataGridViewAutoSizeRowsMode.AllCells;
            overSpeedTable.Controls.Add(overSpeedGrid, 0, 4);

            mainForm.displayTable.Controls.Add(overSpeedTable, 1, 0);

        }

        /// <summary>
        /// Switches from the one-record view to the grid view. The selector and text boxes are
        /// disposed together with the old table.
        /// </summary>
        void buttonNoDetail_Click(object sender, EventArgs e){
            CreateOverSpeedNoDetailScreen();
        }

        /// <summary>
        /// Maps the one-based selector value to an array index; for example, value 4 shows
        /// overSpeeds[3].
        /// </summary>
        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteEvent((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Needs the detailed screen to have been built, since textboxes and info come from it, and
        /// an index from 0 to overSpeeds.Length - 1. For index 0 of seven records, info ends in
        /// "1(7)".
        /// </summary>
        public void WriteEvent(int currentOverSpeedIndex)
        {
            info.Text = Language.vuOverSpeed.overSpeedRecordNumber + (currentOverSpeedIndex + 1).ToString() + "(" + parentClass.overSpeeds.Length.ToString() + ")";

            textboxes[0].Text = f.EventFaultType(parentClass.overSpeeds[currentOverSpeedIndex].eventType);
            textboxes[1].Text = parentClass.overSpeeds[currentOverSpeedIndex].similarEventsNumber.ToString();
            textboxes[2].Text = f.EventFaultRecordPurpose(parentClass.overSpeeds[currentOverSpeedIndex].eventRecordPurpose);
            textboxes[3].Text = f.TimeReal(parentClass.overSpeeds[currentOverSpeedIndex].eventBeginTime);
            textboxes[4].Text = f.TimeReal(parentClass.overSpeeds[currentOverSpeedIndex].eventEndTime);
            textboxes[5].Text = parentClass.overSpeeds[currentOverSpeedIndex].maxSpeedValue.ToString();
            textboxes[6].Text = parentClass.overSpeeds[currentOverSpeedIndex].averageSpeedValue.ToString();

            // The last three boxes describe the card from cardNumberDriverSlotBegin, using the
            // same formatting as grid column 4.
            textboxes[7].Text = f.EquipmentType(parentClass.overSpeeds[currentOverSpeedIndex].cardNumberDriverSlotBegin.cardType);
            textboxes[8].Text = f.NationNumeric(parentClass.overSpeeds[currentOverSpeedIndex].cardNumberDriverSlotBegin.cardIssuingMemberState);
            textboxes[9].Text = f.CardNumber(parentClass.overSpeeds[currentOverSpeedIndex].cardNumberDriverSlotBegin.cardNumber, parentClass.overSpeeds[currentOverSpeedIndex].cardNumberDriverSlotBegin.cardType);
        }
    }
}
