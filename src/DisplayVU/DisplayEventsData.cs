/*
 * Displays the event records in DownloadedVUData.events in column 1 of the main form's
 * displayTable, using one of two views. CreateEventsScreen builds a detail layout for a single
 * record. Its number selector calls WriteEvent to fill seventeen text boxes, and its button
 * switches to CreateEventsNoDetailScreen, a read-only grid with one row per record. Each screen
 * first disposes the control at index 1 of displayTable so the new one takes its place. Values
 * pass through methods of f before display, and the captions come from Language and
 * LanguageControls.
 */
using SmartCardCleaner;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayEventsData
    {
        Form1 mainForm;
        /// <summary>
        /// Owner of the event records; events is read each time a screen is built or WriteEvent
        /// runs, never copied here.
        /// </summary>
        DownloadedVUData parentClass;
        Color vuColor;

        TableLayoutPanel eventsTable;
        /// <summary>
        /// Selector for the shown record, counting from 1; its value minus one is the index into
        /// events.
        /// </summary>
        NumericUpDown recordNo;
        /// <summary>
        /// Label beside the selector that shows the current record number and, in brackets, the
        /// total count.
        /// </summary>
        Label info;
        /// <summary>
        /// Value boxes by slot: 0 event type, 16 similar-events count, 1 record purpose, 2-3
        /// begin/end time, then begin/end pairs for the driver slot (4-5 card type, 6-7 member
        /// state, 8-9 card number) and the same for the co-driver slot at 10-15.
        /// </summary>
        TextBox[] textboxes = new TextBox[17];

        GetControls controls = new GetControls();
        Functions f = new Functions();

        /// <summary>
        /// Only stores the form, the data owner and the colour; nothing is built until
        /// CreateEventsScreen runs.
        /// </summary>
        public DisplayEventsData(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }

        public void CreateEventsScreen()
        {
            // Disposing the current screen removes it from displayTable; the exception thrown when
            // there is none is ignored.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            // With no event records only a message is shown, and recordNo, info and the text boxes
            // are not created, so WriteEvent must only follow a build through this branch.
            if (parentClass.events != null)
            {
                // The left column holds captions and the right column holds values; most value
                // cells are two-column tables of their own, so begin and end values sit side by
                // side.
                eventsTable = controls.GetTableLayout(2, 15, new float[] { 50, 50 });

                Button buttonNoDetail = new Button();
                buttonNoDetail.Margin = new Padding(0);
                buttonNoDetail.Padding = new Padding(0);
                buttonNoDetail.Anchor = AnchorStyles.Left;
                buttonNoDetail.AutoSize = true;
                buttonNoDetail.Text = LanguageControls.strings.noDetail;
                buttonNoDetail.Click += new EventHandler(buttonNoDetail_Click);
                eventsTable.Controls.Add(buttonNoDetail, 0, 0);

                TableLayoutPanel pageNumber = controls.GetTableLayout(2, 1, new float[] { 70, 30 });
                // info starts empty and gets its text only from WriteEvent.
                info = controls.GetLabel("", AnchorStyles.Left);
                recordNo = controls.GetNumericUpDown("1", parentClass.events.Length, 1, AnchorStyles.Right);
                // The handler is attached after the selector is built, so building it fills
                // nothing; the boxes stay empty until the value changes or WriteEvent is called
                // directly.
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                pageNumber.Margin = new Padding(0);
                pageNumber.Controls.Add(info, 0, 0);
                pageNumber.Controls.Add(recordNo, 1, 0);
                eventsTable.Controls.Add(pageNumber, 1, 0);

                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.eventTypeSimilarEventsNumber, AnchorStyles.Left), 0, 1);

                TableLayoutPanel eventType = controls.GetTableLayout(2, 1, new float[] { 90, 10 });
                eventType.Margin = new Padding(0);

                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                // Slot 16 is created out of order so the similar-events count can sit in the
                // narrow 10 percent cell next to the event type.
                textboxes[16] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                eventType.Controls.Add(textboxes[0], 0, 0);
                eventType.Controls.Add(textboxes[16], 1, 0);

                eventsTable.Controls.Add(eventType, 1, 1);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.eventRecordPurpose, AnchorStyles.Left), 0, 2);

                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                eventsTable.Controls.Add(textboxes[1], 1, 2);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.eventBeginEndTime, AnchorStyles.Left), 0, 3);

                TableLayoutPanel eventTime = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                eventTime.Margin = new Padding(0);

                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                eventTime.Controls.Add(textboxes[2], 0, 0);
                eventTime.Controls.Add(textboxes[3], 1, 0);

                eventsTable.Controls.Add(eventTime, 1, 3);
                // Blank caption rows 4 and 9 separate the event block from the driver and
                // co-driver card blocks.
                eventsTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.Left), 0, 4);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.driverSlotCardInfo, AnchorStyles.Left), 0, 5);

                TableLayoutPanel driverDataBeginEnd = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverDataBeginEnd.Margin = new Padding(0);
                // This row is a header with begin and end captions over the paired value columns
                // below; it holds no value boxes.
                driverDataBeginEnd.Controls.Add(controls.GetLabel(Language.vuEvent.begin, AnchorStyles.None), 0, 0);
                driverDataBeginEnd.Controls.Add(controls.GetLabel(Language.vuEvent.end, AnchorStyles.None), 1, 0);
                eventsTable.Controls.Add(driverDataBeginEnd, 1, 5);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.cardType, AnchorStyles.Left), 0, 6);

                TableLayoutPanel driverSlotCardType = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverSlotCardType.Margin = new Padding(0);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                driverSlotCardType.Controls.Add(textboxes[4], 0, 0);
                driverSlotCardType.Controls.Add(textboxes[5], 1, 0);                

                eventsTable.Controls.Add(driverSlotCardType, 1, 6);

                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.cardIssuingMemberState, AnchorStyles.Left), 0, 7);

                TableLayoutPanel driverSlotCardNation = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverSlotCardNation.Margin = new Padding(0);

                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                driverSlotCardNation.Controls.Add(textboxes[6], 0, 0);
                driverSlotCardNation.Controls.Add(textboxes[7], 1, 0);

                eventsTable.Controls.Add(driverSlotCardNation, 1, 7);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.cardNumber, AnchorStyles.Left), 0, 8);

                TableLayoutPanel driverCardNumber = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                driverCardNumber.Margin = new Padding(0);

                textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                driverCardNumber.Controls.Add(textboxes[8], 0, 0);
                driverCardNumber.Controls.Add(textboxes[9], 1, 0);

                eventsTable.Controls.Add(driverCardNumber, 1, 8);
                eventsTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.Left), 0, 9);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.coDriverSlotcardInfo, AnchorStyles.Left), 0, 10);

                TableLayoutPanel coDriverCardInfoBeginEnd = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverCardInfoBeginEnd.Margin = new Padding(0);
                coDriverCardInfoBeginEnd.Controls.Add(controls.GetLabel(Language.vuEvent.begin, AnchorStyles.None), 0, 0);
                coDriverCardInfoBeginEnd.Controls.Add(controls.GetLabel(Language.vuEvent.end, AnchorStyles.None), 1, 0);
                eventsTable.Controls.Add(coDriverCardInfoBeginEnd, 1, 10);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.cardType, AnchorStyles.Left), 0, 11);

                TableLayoutPanel coDriverSlotCardType = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverSlotCardType.Margin = new Padding(0);

                textboxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                coDriverSlotCardType.Controls.Add(textboxes[10], 0, 0);
                coDriverSlotCardType.Controls.Add(textboxes[11], 1, 0);
                
                eventsTable.Controls.Add(coDriverSlotCardType, 1, 11);
                
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.cardIssuingMemberState, AnchorStyles.Left), 0, 12);

                TableLayoutPanel coDriverCardNationNumeric = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverCardNationNumeric.Margin = new Padding(0);

                textboxes[12] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[13] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                coDriverCardNationNumeric.Controls.Add(textboxes[12], 0, 0);
                coDriverCardNationNumeric.Controls.Add(textboxes[13], 1, 0);
                
                eventsTable.Controls.Add(coDriverCardNationNumeric, 1, 12);
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.cardNumber, AnchorStyles.Left), 0, 13);

                TableLayoutPanel coDriverCardNumber = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
                coDriverCardNumber.Margin = new Padding(0);

                textboxes[14] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[15] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                coDriverCardNumber.Controls.Add(textboxes[14], 0, 0);
                coDriverCardNumber.Controls.Add(textboxes[15], 1, 0);
                
                eventsTable.Controls.Add(coDriverCardNumber, 1, 13);

                //// set align center to textBoxes
                for (byte i = 2; i < 16; i++)
                {
                    // Only slots 2-15, the begin/end pairs, are centred; slots 0, 1 and 16 keep
                    // the alignment they were created with.
                    textboxes[i].TextAlign = HorizontalAlignment.Center;
                }
            }
            else
            {
                // A single-cell table holding the not-found message takes the place of the detail
                // layout.
                eventsTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                eventsTable.Controls.Add(controls.GetLabel(Language.vuEvent.eventRecordCanNotFound, AnchorStyles.None), 0, 0);
            }

            // Both branches place their table at column 1, row 0, the same cell the grid view
            // uses.
            mainForm.displayTable.Controls.Add(eventsTable, 1, 0);
        }

        /// <summary>
        /// Reached from buttonNoDetail, which exists only when events is non-null. This method
        /// reads events.Length without a check of its own, so any other caller must make sure
        /// events is set.
        /// </summary>
        public void CreateEventsNoDetailScreen()
        {
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            DataGridView dg = new DataGridView();
            dg.Dock = DockStyle.Fill;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToDeleteRows = false;
            dg.ReadOnly = true;
                       
            // The column names a-f are only keys, and the captions come from Language. Each cell
            // packs two or three values joined by Environment.NewLine, which is why wrapping is
            // switched on for all six columns.
            dg.Columns.Add("a", Language.vuEvent.eventTypeRecordPurposeAndSimilarEvents);
            dg.Columns.Add("b", Language.vuEvent.eventBeginEndTime);
            dg.Columns.Add("c", Language.vuEvent.cardNumberDriverSlotBegin);
            dg.Columns.Add("d", Language.vuEvent.cardNumberDriverSlotEnd);
            dg.Columns.Add("e", Language.vuEvent.cardNumberCoDriverSlotBegin);
            dg.Columns.Add("f", Language.vuEvent.cardNumberCoDriverSlotEnd);

            dg.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dg.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dg.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dg.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dg.Columns[4].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dg.Columns[5].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // One array is reused for every row; Rows.Add takes its values at call time, so
            // overwriting the array for the next record leaves earlier rows unchanged.
            string[] rows = new string[6];

            for (int i = 0; i < parentClass.events.Length; i++)
            {
                // Cell 0 stacks the type, the purpose and the similar-events count on three lines,
                // and cell 1 stacks the begin time over the end time.
                rows[0] = f.EventFaultType(parentClass.events[i].eventType) + Environment.NewLine;
                rows[0] += f.EventFaultRecordPurpose(parentClass.events[i].eventRecordPurpose) + Environment.NewLine;
                rows[0] += parentClass.events[i].similarEventsNumber.ToString();

                rows[1] = f.TimeReal(parentClass.events[i].eventBeginTime) + Environment.NewLine;
                rows[1] += f.TimeReal(parentClass.events[i].eventEndTime);

                // Cells 2-5 follow one pattern for the four slot snapshots: the card type, the
                // issuing member state, then the card number, which is formatted together with
                // that snapshot's card type.
                rows[2] = f.EquipmentType(parentClass.events[i].cardNumberDriverSlotBegin.cardType) + Environment.NewLine;
                rows[2] += f.NationNumeric(parentClass.events[i].cardNumberDriverSlotBegin.cardIssuingMemberState) + Environment.NewLine;
                rows[2] += f.CardNumber(parentClass.events[i].cardNumberDriverSlotBegin.cardNumber, parentClass.events[i].cardNumberDriverSlotBegin.cardType);

                rows[3] = f.EquipmentType(parentClass.events[i].cardNumberDriverSlotEnd.cardType) + Environment.NewLine;
                rows[3] += f.NationNumeric(parentClass.events[i].cardNumberDriverSlotEnd.cardIssuingMemberState) + Environment.NewLine;
                rows[3] += f.CardNumber(parentClass.events[i].cardNumberDriverSlotEnd.cardNumber, parentClass.events[i].cardNumberDriverSlotEnd.cardType);

                rows[4] = f.EquipmentType(parentClass.events[i].cardNumberCoDriverSlotBegin.cardType) + Environment.NewLine;
                rows[4] += f.NationNumeric(parentClass.events[i].cardNumberCoDriverSlotBegin.cardIssuingMemberState) + Environment.NewLine;
                rows[4] += f.CardNumber(parentClass.events[i].cardNumberCoDriverSlotBegin.cardNumber, parentClass.events[i].cardNumberCoDriverSlotBegin.cardType);

                rows[5] = f.EquipmentType(parentClass.events[i].cardNumberCoDriverSlotEnd.cardType) + Environment.NewLine;
                rows[5] += f.NationNumeric(parentClass.events[i].cardNumberCoDriverSlotEnd.cardIssuingMemberState) + Environment.NewLine;
                rows[5] += f.CardNumber(parentClass.events[i].cardNumberCoDriverSlotEnd.cardNumber, parentClass.events[i].cardNumberCoDriverSlotEnd.cardType);

                dg.Rows.Add(rows);
            }

            // Row styles and auto-sizing are set after filling; the default row style covers all
            // rows, and AllCells sizing lets each row grow to fit its wrapped lines.
            dg.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dg.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            dg.ScrollBars = ScrollBars.Both;
            dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dg.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            mainForm.displayTable.Controls.Add(dg, 1, 0);
        }

        private void buttonNoDetail_Click(object sender, EventArgs e)
        {
            CreateEventsNoDetailScreen();
        }

        /// <summary>
        /// Maps the 1-based selector to a 0-based index, so a value of 3 shows events[2].
        /// </summary>
        private void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteEvent((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Writes record currentEventIndex into info and the seventeen boxes built by
        /// CreateEventsScreen, so it needs that detailed layout and an index from 0 to
        /// events.Length - 1. The label shows the 1-based number and the total: index 2 of 5 events
        /// gives the caption followed by "3(5)".
        /// </summary>
        public void WriteEvent(int currentEventIndex)
        {
            info.Text = Language.vuEvent.eventNumber + (currentEventIndex + 1).ToString() + "(" + parentClass.events.Length + ")";

            textboxes[0].Text = f.EventFaultType(parentClass.events[currentEventIndex].eventType);
            textboxes[1].Text = f.EventFaultRecordPurpose(parentClass.events[currentEventIndex].eventRecordPurpose);
            textboxes[2].Text = f.TimeReal(parentClass.events[currentEventIndex].eventBeginTime);            
            textboxes[3].Text = f.TimeReal(parentClass.events[currentEventIndex].eventEndTime);
            // Each slot's begin and end values share a row: even slots take the begin snapshot and
            // odd slots the end snapshot, first for the driver slot (4-9), then for the co-driver
            // slot (10-15).
            textboxes[4].Text = f.EquipmentType(parentClass.events[currentEventIndex].cardNumberDriverSlotBegin.cardType);
            textboxes[5].Text = f.EquipmentType(parentClass.events[currentEventIndex].cardNumberDriverSlotEnd.cardType);
            textboxes[6].Text = f.NationNumeric(parentClass.events[currentEventIndex].cardNumberDriverSlotBegin.cardIssuingMemberState);
            textboxes[7].Text = f.NationNumeric(parentClass.events[currentEventIndex].cardNumberDriverSlotEnd.cardIssuingMemberState);
            // Each card number is formatted together with the card type from the same snapshot.
            textboxes[8].Text = f.CardNumber(parentClass.events[currentEventIndex].cardNumberDriverSlotBegin.cardNumber,
                parentClass.events[currentEventIndex].cardNumberDriverSlotBegin.cardType);
            textboxes[9].Text = f.CardNumber(parentClass.events[currentEventIndex].cardNumberDriverSlotEnd.cardNumber,
                parentClass.events[currentEventIndex].cardNumberDriverSlotEnd.cardType);
            textboxes[10].Text = f.EquipmentType(parentClass.events[currentEventIndex].cardNumberCoDriverSlotBegin.cardType);
            textboxes[11].Text = f.EquipmentType(parentClass.events[currentEventIndex].cardNumberCoDriverSlotEnd.cardType);
            textboxes[12].Text = f.NationNumeric(parentClass.events[currentEventIndex].cardNumberCoDriverSlotBegin.cardIssuingMemberState);
            textboxes[13].Text = f.NationNumeric(parentClass.events[currentEventIndex].cardNumberCoDriverSlotEnd.cardIssuingMemberState);
            textboxes[14].Text = f.CardNumber(parentClass.events[currentEventIndex].cardNumberCoDriverSlotBegin.cardNumber, parentClass.events[currentEventIndex].cardNumberCoDriverSlotBegin.cardType);
            textboxes[15].Text = f.CardNumber(parentClass.events[currentEventIndex].cardNumberCoDriverSlotEnd.cardNumber, parentClass.events[currentEventIndex].cardNumberCoDriverSlotEnd.cardType);
            textboxes[16].Text = parentClass.events[currentEventIndex].similarEventsNumber.ToString();
        }
    }
}
