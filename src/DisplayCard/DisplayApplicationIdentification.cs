/*
 * Builds the Windows Forms panel that shows a card's application identification data and then
 * fills it with values. CreateApplicationIdentificationScreen uses the card type byte to choose a
 * two-column label/textbox table. It removes the control at index 1 of the main form's
 * displayTable and places the new table at column 1, row 0. Each layout stores its value boxes in
 * the shared textboxes array, with the index equal to the row. WriteApplicationIdentification
 * later fills those boxes from a DownloadedCardData, so it must run after Create on the same
 * instance; otherwise the array slots are still null.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.LanguageCard;


namespace SmartCardCleaner.DisplayCard
{
    class DisplayApplicationIdentification
    {
        Form1 mainForm;
        Color cardTypeColor;
        TableLayoutPanel icTable;
        /// <summary>
        /// Sized for the largest layout: the workshop layout fills all eight slots, the driver
        /// layout fills seven, and the control and company layouts fill three. Slots a layout does
        /// not assign keep whatever an earlier Create call put there.
        /// </summary>
        TextBox[] textboxes = new TextBox[8];
        GetControls controls = new GetControls();
        Functions f = new Functions();
        /// <summary>
        /// Chooses both the layout and the write routine: 1 selects the driver methods, 2 the
        /// workshop methods, 3 control and 4 company. Any other value builds nothing.
        /// </summary>
        byte cardType;

        public DisplayApplicationIdentification(Form1 mF, Color cardTypeColor, byte cardType)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
            this.cardType = cardType;
        }

        public void CreateApplicationIdentificationScreen()
        {
            // Disposing a control also removes it from displayTable, which clears the previous
            // screen. If displayTable has fewer than two controls, the indexer throws and the
            // empty catch swallows it, so the first call still works.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {

            }
            // For an unlisted card type the old screen is already gone and nothing replaces it, so
            // the display area is left empty.
            switch (cardType)
            {
                case 1:
                    ApplicationIdentificationDriver();
                    break;
                case 2:
                    ApplicationIdentificationWorkshop();
                    break;
                case 3:
                    ApplicationIdentificationControl();
                    break;
                case 4:
                    ApplicationIdentificationCompany();
                    break;
            }

        }

        private void ApplicationIdentificationCompany()
        {
            // Uses the same table arguments as the workshop layout, but only rows 0–2 get content.
            // WriteApplicationIdentification has no company case, so these boxes stay blank.
            icTable = controls.GetTableLayout(2, 9, new float[] { 50, 50 });
            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.typeOfTachographCardId, AnchorStyles.Left), 0, 0);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[0], 1, 0);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.cardStructureVersion, AnchorStyles.Left), 0, 1);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[1], 1, 1);

            // Row 2 is the only row that differs from the control layout; it labels the company
            // activity record count instead.
            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfCompanyActivityRecords, AnchorStyles.Left), 0, 2);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[2], 1, 2);
            // The table goes into column 1, row 0 of the main form's display table, next to
            // whatever occupies column 0.
            mainForm.displayTable.Controls.Add(icTable, 1, 0);
        }

        private void ApplicationIdentificationControl()
        {
            // Mirrors the company layout row for row. Its boxes are also never written, because
            // WriteApplicationIdentification has no case for type 3.
            icTable = controls.GetTableLayout(2, 9, new float[] { 50, 50 });
            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.typeOfTachographCardId, AnchorStyles.Left), 0, 0);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[0], 1, 0);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.cardStructureVersion, AnchorStyles.Left), 0, 1);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[1], 1, 1);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfControlActivityRecords, AnchorStyles.Left), 0, 2);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[2], 1, 2);
            mainForm.displayTable.Controls.Add(icTable, 1, 0);
        }

        private void ApplicationIdentificationWorkshop()
        {
            // Eight rows of content: the seven driver rows plus a calibration record count in row
            // 7.
            icTable = controls.GetTableLayout(2, 9, new float[] { 50, 50 });
            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.typeOfTachographCardId, AnchorStyles.Left), 0, 0);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[0], 1, 0);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.cardStructureVersion, AnchorStyles.Left), 0, 1);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[1], 1, 1);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfEventsPerType, AnchorStyles.Left), 0, 2);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[2], 1, 2);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfFaultsPerType, AnchorStyles.Left), 0, 3);
            textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[3], 1, 3);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.activityStructureLength, AnchorStyles.Left), 0, 4);
            textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[4], 1, 4);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfCardVehicleRecords, AnchorStyles.Left), 0, 5);
            textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[5], 1, 5);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfCardPlaceRecords, AnchorStyles.Left), 0, 6);
            textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[6], 1, 6);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfCalibrationRecords, AnchorStyles.Left), 0, 7);
            textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[7], 1, 7);
            mainForm.displayTable.Controls.Add(icTable, 1, 0);
        }

        private void ApplicationIdentificationDriver()
        {
            // Passes 8 as the second argument, while the other layouts pass 9. This is the only
            // layout that leaves textboxes[7] unassigned.
            icTable = controls.GetTableLayout(2, 8, new float[] { 50, 50 });

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.typeOfTachographCardId, AnchorStyles.Left), 0, 0);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[0], 1, 0);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.cardStructureVersion, AnchorStyles.Left), 0, 1);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[1], 1, 1);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfEventsPerType, AnchorStyles.Left), 0, 2);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[2], 1, 2);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfFaultsPerType, AnchorStyles.Left), 0, 3);
            textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[3], 1, 3);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.activityStructureLength, AnchorStyles.Left), 0, 4);
            textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[4], 1, 4);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfCardVehicleRecords, AnchorStyles.Left), 0, 5);
            textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[5], 1, 5);

            icTable.Controls.Add(controls.GetLabel(cardApplicationIdentification.noOfCardPlaceRecords, AnchorStyles.Left), 0, 6);
            textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            icTable.Controls.Add(textboxes[6], 1, 6);
            mainForm.displayTable.Controls.Add(icTable, 1, 0);
        }

        /// <summary>
        /// Only types 1 and 2 are written. For types 3 and 4 the call does nothing, and any other
        /// type was given no table by Create.
        /// </summary>
        public void WriteApplicationIdentification(DownloadedCardData parentClass)
        {
            switch (cardType)
            {
                case 1:
                    WriteApplicationIdentificationDriver(parentClass);
                    break;
                case 2:
                    WriteApplicationIdentificationWorkshop(parentClass);
                    break;
            }
        }

        /// <summary>
        /// Fills textboxes 0 to 7 from the workshop data in DownloadedCardData. It relies on
        /// ApplicationIdentificationWorkshop having created all eight boxes on this same instance.
        /// </summary>
        private void WriteApplicationIdentificationWorkshop(DownloadedCardData parentClass)
        {
            // The card type id is shown as text produced by Functions.EquipmentType, and the
            // structure version as a hex string from Byte2Hex, rather than as raw numbers.
            textboxes[0].Text = f.EquipmentType(parentClass.applicationIdentificationWorkshop.typeOfTachographCardId);
            textboxes[1].Text = f.Byte2Hex(parentClass.applicationIdentificationWorkshop.cardStructureVersion);
            textboxes[2].Text = (parentClass.applicationIdentificationWorkshop.noOfEventsPerType).ToString();
            textboxes[3].Text = (parentClass.applicationIdentificationWorkshop.noOfFaultsPerType).ToString();
            // Activity structure length and the vehicle record count go through Byte2Int, while
            // the counts on the neighbouring lines are printed directly with ToString. If a
            // field's type changes, the conversion used here must change with it.
            textboxes[4].Text = f.Byte2Int(parentClass.applicationIdentificationWorkshop.activityStructureLength);
            textboxes[5].Text = f.Byte2Int(parentClass.applicationIdentificationWorkshop.noOfCardVehicleRecords);
            textboxes[6].Text = (parentClass.applicationIdentificationWorkshop.noOfCardPlaceRecords).ToString();
            // textboxes[7] exists only in the workshop layout, so this write would fail with any
            // other table built.
            textboxes[7].Text = (parentClass.applicationIdentificationWorkshop.noOfCalibrationRecords).ToString();
        }

        /// <summary>
        /// Writes only slots 0 to 6, matching the seven rows that ApplicationIdentificationDriver
        /// creates. Driver data has no calibration count here.
        /// </summary>
        private void WriteApplicationIdentificationDriver(DownloadedCardData parentClass)
        {
            textboxes[0].Text = f.EquipmentType(parentClass.applicationIdentificationDriver.typeOfTachographCardId);
            textboxes[1].Text = f.Byte2Hex(parentClass.applicationIdentificationDriver.cardStructureVersion);
            textboxes[2].Text = (parentClass.applicationIdentificationDriver.noOfEventsPerType).ToString();
            textboxes[3].Text = (parentClass.applicationIdentificationDriver.noOfFaultsPerType).ToString();
            // The same conversions as the workshop version: Byte2Int for the structure length and
            // vehicle record count, and ToString for the remaining counts.
            textboxes[4].Text = f.Byte2Int(parentClass.applicationIdentificationDriver.activityStructureLength);
            textboxes[5].Text = f.Byte2Int(parentClass.applicationIdentificationDriver.noOfCardVehicleRecords);
            textboxes[6].Text = (parentClass.applicationIdentificationDriver.noOfCardPlaceRecords).ToString();
        }
    }
}
