/*
 * Builds the technical data screen for a downloaded vehicle unit, then fills it from the
 * DownloadedVUData given to the constructor. CreateTechnicalDataScreen replaces the control at
 * index 1 of the main form's displayTable. If vuIdentification is present, it lays out seventeen
 * textboxes in three groups: unit identification, sensor identification, and a VU-versus-sensor
 * extended serial number grid. Otherwise it shows only a not-found label. WriteTechnicalData then
 * writes formatted values into the textboxes by fixed index, so it depends on the first branch
 * having run; the textbox array and parentClass are the state the two methods share.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.Language;


namespace SmartCardCleaner.DisplayVU
{
    class DisplayTechnicalData
    {
        Form1 mainForm;
        /// <summary>
        /// Supplies both the null check that picks the layout and every value WriteTechnicalData
        /// shows.
        /// </summary>
        DownloadedVUData parentClass;
        GetControls controls = new GetControls();
        Functions f = new Functions();
        TableLayoutPanel technicalDataTable;
        /// <summary>
        /// Index map: 0–6 are unit identification (name, address, part number, software version,
        /// software installation date, manufacturing date, approval number). 7–8 are the sensor
        /// approval number and first pairing date. 9–12 are the VU serial number parts and 13–16
        /// the sensor serial number parts.
        /// </summary>
        TextBox[] textboxes = new TextBox[17];
        Color vuColor;

        public DisplayTechnicalData(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }

        public void CreateTechnicalDataScreen()
        {
            // Disposing detaches the previous screen from displayTable. When nothing is at index
            // 1, the exception is ignored.
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            // This check decides the whole layout. When vuIdentification is null, no textboxes are
            // created and WriteTechnicalData must not be called.
            if (parentClass.vuIdentification != null)
            {

                technicalDataTable = controls.GetTableLayout(1, 15, new float[] { 100 });

                // Holds the unit identification group in its left cell and the sensor group in its
                // right cell, side by side in row 0 of the outer table.
                TableLayoutPanel mainInfoTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });

                //vuIdentification
                GroupBox vuIdentificationGrp = new GroupBox();
                    vuIdentificationGrp.Text = vuTechnicalData.vuIdentification;
                    vuIdentificationGrp.AutoSize = true;
                    vuIdentificationGrp.Dock = DockStyle.Fill;
                    TableLayoutPanel vuIdentificationTable = controls.GetTableLayout(2, 5, new float[] { 50, 50 });
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.manufacturingName, AnchorStyles.Left), 0, 0);
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.manufacturingAddress, AnchorStyles.Left), 0, 1);
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.partNumber, AnchorStyles.Left), 0, 2);
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.softwareVersion, AnchorStyles.Left), 0, 3);
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.softwareInstallationDate, AnchorStyles.Left), 0, 4);
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.manufacturingDate, AnchorStyles.Left), 0, 5);
                        vuIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.approvalNumber, AnchorStyles.Left), 0, 6);
                        
                        // The manufacturer name and address boxes come from GetMultilineTextBox
                        // with Height 50 to give longer text room; the rest use GetTextBox.
                        textboxes[0] = controls.GetMultilineTextBox("", AnchorStyles.Left, DockStyle.Fill, false, vuColor); textboxes[0].Height = 50;
                        textboxes[1] = controls.GetMultilineTextBox("", AnchorStyles.Left, DockStyle.Fill, false, vuColor); textboxes[1].Height = 50;
                        textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                        vuIdentificationTable.Controls.Add(textboxes[0], 1, 0);
                        vuIdentificationTable.Controls.Add(textboxes[1], 1, 1);
                        vuIdentificationTable.Controls.Add(textboxes[2], 1, 2);
                        vuIdentificationTable.Controls.Add(textboxes[3], 1, 3);
                        vuIdentificationTable.Controls.Add(textboxes[4], 1, 4);
                        vuIdentificationTable.Controls.Add(textboxes[5], 1, 5);
                        vuIdentificationTable.Controls.Add(textboxes[6], 1, 6);
                    vuIdentificationGrp.Controls.Add(vuIdentificationTable);
                mainInfoTable.Controls.Add(vuIdentificationGrp, 0, 0);

                //sensorIdentification
                GroupBox sensorIdentificationGrp = new GroupBox();
                    sensorIdentificationGrp.Text = vuTechnicalData.sensorIdentification;
                    sensorIdentificationGrp.AutoSize = true;
                    sensorIdentificationGrp.Dock = DockStyle.Fill;
                    TableLayoutPanel sensorIdentificationTable = controls.GetTableLayout(2, 5, new float[] { 50, 50 });
                        // The approval number caption is reused here. This row shows the same
                        // label as row 6 of the unit group but is filled from the sensor's
                        // approval number.
                        sensorIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.approvalNumber, AnchorStyles.Left), 0, 0);
                        sensorIdentificationTable.Controls.Add(controls.GetLabel(vuTechnicalData.pairingDateFirst, AnchorStyles.Left), 0, 1);
                        
                        textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        sensorIdentificationTable.Controls.Add(textboxes[7], 1, 0);
                        sensorIdentificationTable.Controls.Add(textboxes[8], 1, 1);
                    sensorIdentificationGrp.Controls.Add(sensorIdentificationTable);
                mainInfoTable.Controls.Add(sensorIdentificationGrp, 1, 0);

                //vuSerialNumber
                GroupBox vuSerialNumberGrp = new GroupBox();
                    vuSerialNumberGrp.Text = vuTechnicalData.vuAndSensorExtendedSerialNumber;
                    vuSerialNumberGrp.AutoSize = true;
                    vuSerialNumberGrp.Dock = DockStyle.Fill;
                    // Column 0 holds the row captions, column 1 the VU values and column 2 the
                    // sensor values; row 0 is the VU and sensor header.
                    TableLayoutPanel vuSerialNumberTable = controls.GetTableLayout(3, 6, new float[] { 20, 40, 40 });
                        vuSerialNumberTable.Controls.Add(controls.GetLabel(vuTechnicalData.vu, AnchorStyles.None), 1, 0);
                        vuSerialNumberTable.Controls.Add(controls.GetLabel(vuTechnicalData.sensor, AnchorStyles.None), 2, 0);

                        vuSerialNumberTable.Controls.Add(controls.GetLabel(vuTechnicalData.serialNumber, AnchorStyles.Left), 0, 1);
                        vuSerialNumberTable.Controls.Add(controls.GetLabel(vuTechnicalData.monthYear, AnchorStyles.Left), 0, 2);
                        vuSerialNumberTable.Controls.Add(controls.GetLabel(vuTechnicalData.type, AnchorStyles.Left), 0, 3);
                        vuSerialNumberTable.Controls.Add(controls.GetLabel(vuTechnicalData.manufacturerCode, AnchorStyles.Left), 0, 4);

                        textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[12] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                        textboxes[13] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[14] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[15] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                        textboxes[16] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                        // Rows 1–4 must match the element order of f.ExtendedSerialNumber's
                        // result, because WriteTechnicalData writes s[0] to s[3] into these rows
                        // from top to bottom.
                        vuSerialNumberTable.Controls.Add(textboxes[9], 1, 1);
                        vuSerialNumberTable.Controls.Add(textboxes[10], 1, 2);
                        vuSerialNumberTable.Controls.Add(textboxes[11], 1, 3);
                        vuSerialNumberTable.Controls.Add(textboxes[12], 1, 4);

                        vuSerialNumberTable.Controls.Add(textboxes[13], 2, 1);
                        vuSerialNumberTable.Controls.Add(textboxes[14], 2, 2);
                        vuSerialNumberTable.Controls.Add(textboxes[15], 2, 3);
                        vuSerialNumberTable.Controls.Add(textboxes[16], 2, 4);
                    vuSerialNumberGrp.Controls.Add(vuSerialNumberTable);

                technicalDataTable.Controls.Add(mainInfoTable, 0, 0);
                // A blank label in row 1 separates the two identification groups from the serial
                // number grid.
                technicalDataTable.Controls.Add(controls.GetLabel(" ", AnchorStyles.None), 0, 1);
                technicalDataTable.Controls.Add(vuSerialNumberGrp, 0, 2);
            }
            else
            {
                // This single-cell table holds only the not-found message.
                technicalDataTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                technicalDataTable.Controls.Add(controls.GetLabel(vuTechnicalData.TechnicalDataCanNotFound, AnchorStyles.None), 0, 0); 
            }

            mainForm.displayTable.Controls.Add(technicalDataTable, 1, 0);
        }

        /// <summary>
        /// Needs the full layout from CreateTechnicalDataScreen, and both vuIdentification and
        /// sensorPaired must be non-null. CreateTechnicalDataScreen checks only vuIdentification.
        /// </summary>
        public void WriteTechnicalData()
        {
            // Only element 1 of each f.Name result is displayed for the manufacturer name and
            // address.
            textboxes[0].Text = f.Name(parentClass.vuIdentification.vuManufacturerName)[1];
            textboxes[1].Text = f.Name(parentClass.vuIdentification.vuManufacturerAddress)[1];
            textboxes[2].Text = f.VUPartNumber(parentClass.vuIdentification.vuPartNumber);
            textboxes[3].Text = f.VUSoftwareVersion(parentClass.vuIdentification.vuSoftwareIdentification.vuSoftwareVersion);
            textboxes[4].Text = f.TimeReal(parentClass.vuIdentification.vuSoftwareIdentification.vuSoftInstallationDate);
            textboxes[5].Text = f.TimeReal(parentClass.vuIdentification.vuManufacturingDate);
            textboxes[6].Text = f.ApprovalNumber(parentClass.vuIdentification.vuApprovalNumber);
            
            textboxes[7].Text = f.ApprovalNumber(parentClass.sensorPaired.sensorApprovalNumber);
            textboxes[8].Text =  f.TimeReal(parentClass.sensorPaired.sensorPairingDateFirst);

            // The same formatter splits both the VU and the sensor serial numbers into four parts.
            // Each result needs at least four entries, written in order to the serial number,
            // month/year, type and manufacturer code rows.
            string[] s = f.ExtendedSerialNumber(parentClass.vuIdentification.vuSerialNumber);
            textboxes[9].Text = s[0];
            textboxes[10].Text = s[1];
            textboxes[11].Text = s[2];
            textboxes[12].Text = s[3];

            // s is reassigned only after the VU parts have been written to textboxes 9–12, so the
            // sensor result does not overwrite them.
            s = f.ExtendedSerialNumber(parentClass.sensorPaired.sensorSerialNumber);
            textboxes[13].Text = s[0];
            textboxes[14].Text = s[1];
            textboxes[15].Text = s[2];
            textboxes[16].Text = s[3];
        }
    }
}
