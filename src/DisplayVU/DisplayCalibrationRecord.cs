/*
 * Builds a calibration record page for downloaded unit data and puts it in column 1, row 0 of the
 * main form's display table. It has a record selector, a vehicle group and a workshop card group
 * side by side, and a calibration group below them. CreateCalibrationScreen makes 20 text boxes,
 * the info label and the selector, and stores them in fields. WriteCalibration then fills them
 * from one entry of the calibrations array. It runs when a caller invokes it or when the
 * selector's value changes, so the screen must be built first. When the calibrations array is
 * null, a single warning label is shown instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayCalibrationRecord
    {
        private Form1 mainForm;
        /// <summary>
        /// Downloaded unit data whose calibrations array supplies every value shown.
        /// </summary>
        private DownloadedVUData parentClass;

        private Color vuColor;

        /// <summary>
        /// Root layout added to the display table; it holds either the record view or the warning.
        /// </summary>
        private TableLayoutPanel calibrationTable;

        /// <summary>
        /// Shows the current record number and the total; written by WriteCalibration.
        /// </summary>
        private Label info;
        /// <summary>
        /// Record selector that counts from 1; changes to its value refill the text boxes.
        /// </summary>
        private NumericUpDown recordNo;

        private GetControls controls = new GetControls();

        private Functions f = new Functions();

        //All possible textboxes in that record page
        private TextBox[] textboxes = new TextBox[20];


        /// <summary>
        /// Open record display page
        /// </summary>
        /// <param name="mf">Parent form class</param>
        /// <param name="pF">Parent downloaded file</param>
        /// <param name="downloadColor">Color of all components</param>
        public DisplayCalibrationRecord(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            this.mainForm = mf;
            this.parentClass = pF;
            this.vuColor = downloadColor;
        }
        /// <summary>
        /// Builds the page and adds it to the display table. It creates every control that
        /// WriteCalibration writes to, so it must run first. It sets no record text itself, so the
        /// boxes stay empty until WriteCalibration runs.
        /// </summary>
        public void CreateCalibrationScreen()
        {

            try
            {
                // Disposing the control at index 1 also removes it from the table; the empty catch
                // covers a table with fewer than two controls.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {
               
            }

            
            //Table layout which stores all components
            if (parentClass.calibrations != null)
            {
                // Only a null array leads to the warning branch; an empty array still builds the
                // full view. The outer stack gets the selector, the two side-by-side groups and
                // the calibration group at rows 0, 1 and 2.
                calibrationTable = controls.GetTableLayout(1, 15, new float[] { 100f });



                //Table layout for two parts on the top
                TableLayoutPanel topTableTemp = controls.GetTableLayout(2, 1, new float[] { 50f, 50f });


                //Vehicle registration info
                GroupBox vehicleInfo = new GroupBox();
                vehicleInfo.Text = SmartCardCleaner.Language.vuCalibration.vuInfo;
                vehicleInfo.AutoSize = true;
                vehicleInfo.Dock = DockStyle.Fill;


                //Table for vehicle components
                TableLayoutPanel vehicleTable = controls.GetTableLayout(2, 5, new float[] { 50f, 50f });

                vehicleTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.vuIdentificationNumber, AnchorStyles.Left), 0, 0);
                vehicleTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.registrationNation, AnchorStyles.Left), 0, 1);
                vehicleTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.registrationNumber, AnchorStyles.Left), 0, 2);

                // Boxes 0 to 2 hold the vehicle identification number, the registration nation and
                // the registration number.
                textboxes[0] =  controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                

                vehicleTable.Controls.Add(textboxes[0], 1, 0);
                vehicleTable.Controls.Add(textboxes[1], 1, 1);
                vehicleTable.Controls.Add(textboxes[2], 1, 2);

                 vehicleInfo.Controls.Add(vehicleTable);
                 topTableTemp.Controls.Add(vehicleInfo, 0, 0);




                 //Workshop card info
                 GroupBox workshopInfo = new GroupBox();
                 workshopInfo.Text = SmartCardCleaner.Language.vuCalibration.cardInfo;
                 workshopInfo.AutoSize = true;
                 workshopInfo.Dock = DockStyle.Fill;

                 //Table for workshop card components
                 TableLayoutPanel workshopTable = controls.GetTableLayout(2, 6, new float[] { 50f, 50f });
                 workshopTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.cardType, AnchorStyles.Left), 0, 0);
                 workshopTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.cardIssuingMemberState, AnchorStyles.Left), 0, 1);
                 workshopTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.cardNumber, AnchorStyles.Left), 0, 2);
                 workshopTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.expiryDate, AnchorStyles.Left), 0, 3);

                 // Boxes 3 to 6 hold the card type, the issuing state, the card number and the
                 // expiry date.
                 textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                 textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                 textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                 textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                 workshopTable.Controls.Add(textboxes[3], 1, 0);
                 workshopTable.Controls.Add(textboxes[4], 1, 1);
                 workshopTable.Controls.Add(textboxes[5], 1, 2);
                 workshopTable.Controls.Add(textboxes[6], 1, 3);
                
                 workshopInfo.Controls.Add(workshopTable);
                 topTableTemp.Controls.Add(workshopInfo, 1, 0);


                //Calibration info component
                GroupBox calibrationInfo = new GroupBox();
                calibrationInfo.Text = SmartCardCleaner.Language.vuCalibration.calibrationInfo;
                calibrationInfo.AutoSize = true;
                calibrationInfo.Dock = DockStyle.Fill;

                //Calibration component table
                TableLayoutPanel calibrationTableTemp = controls.GetTableLayout(2, 6, new float[] { 50f, 50f });
                // The nine labels go in rows 0 to 8, and each row's value control is added later
                // at the same row in column 1.
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.calibrationPurpose, AnchorStyles.Left), 0, 0);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.workshopName, AnchorStyles.Left), 0, 1);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.workshopAddress, AnchorStyles.Left), 0, 2);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.wkl, AnchorStyles.Left), 0, 3);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.tyreSize, AnchorStyles.Left), 0, 4);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.authorisedSpeed, AnchorStyles.Left), 0, 5);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.odometerOldNewValue, AnchorStyles.Left), 0, 6);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.oldNewTime, AnchorStyles.Left), 0, 7);
                calibrationTableTemp.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.nextCalibrationDate, AnchorStyles.Left), 0, 8);



                // Boxes 7 to 9 hold the calibration purpose, the workshop name and the workshop
                // address.
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);


                // One cell holds three boxes, 10, 11 and 12, which WriteCalibration fills with the
                // w, k and l values. A zero margin stops the nested table from adding space around
                // them.
                TableLayoutPanel wkl = controls.GetTableLayout(3, 1, new float[] { 33f, 34f, 33f });
                wkl.Margin = new Padding(0);

                    textboxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    textboxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor); 
                    textboxes[12] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                    wkl.Controls.Add(textboxes[10], 0, 0);
                    wkl.Controls.Add(textboxes[11], 1, 0);
                    wkl.Controls.Add(textboxes[12], 2, 0);

                    // Boxes 13 and 14 hold the tyre size and the authorised speed, each in its own
                    // row.
                    textboxes[13] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    textboxes[14] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);


                // The old and new odometer values sit side by side in one cell, in boxes 15 and
                // 16.
                TableLayoutPanel odometerOldNewTable = controls.GetTableLayout(2, 1, new float[] { 50f, 50f });
                odometerOldNewTable.Margin = new Padding(0);

                    textboxes[15] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    textboxes[16] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                    odometerOldNewTable.Controls.Add(textboxes[15], 0, 0);
                    odometerOldNewTable.Controls.Add(textboxes[16], 1, 0);


                // The old and new time values sit side by side in boxes 17 and 18.
                TableLayoutPanel timeOldNewTable = controls.GetTableLayout(2, 1, new float[] { 50f, 50f });
                timeOldNewTable.Margin = new Padding(0);

                textboxes[17] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[18] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);

                timeOldNewTable.Controls.Add(textboxes[17], 0, 0);
                timeOldNewTable.Controls.Add(textboxes[18], 1, 0);



                // Box 19 holds the next calibration date.
                textboxes[19] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);



                // Each value control lines up with its label row; for example, the odometer table
                // goes in row 6 next to the odometer label.
                calibrationTableTemp.Controls.Add(textboxes[7], 1, 0);
                calibrationTableTemp.Controls.Add(textboxes[8], 1, 1);
                calibrationTableTemp.Controls.Add(textboxes[9], 1, 2);
                calibrationTableTemp.Controls.Add(wkl, 1, 3);
                calibrationTableTemp.Controls.Add(textboxes[13], 1, 4);
                calibrationTableTemp.Controls.Add(textboxes[14], 1, 5);
                calibrationTableTemp.Controls.Add(odometerOldNewTable, 1, 6);
                calibrationTableTemp.Controls.Add(timeOldNewTable, 1, 7);
                calibrationTableTemp.Controls.Add(textboxes[19], 1, 8);

                calibrationInfo.Controls.Add(calibrationTableTemp);


                //Record selection component
                TableLayoutPanel recordSelection = controls.GetTableLayout(2, 1, new float[] { 50f, 50f });
                recordSelection.Margin = new Padding(0);

                // The info label starts blank and gets its text from WriteCalibration.
                info = controls.GetLabel("", AnchorStyles.Left);
                recordNo = controls.GetNumericUpDown("1", parentClass.calibrations.Length, 1, AnchorStyles.Right);
                // The handler is attached after the control is created, so any value set while
                // creating it does not call WriteCalibration.
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);

                recordSelection.Controls.Add(info, 0, 0);
                recordSelection.Controls.Add(recordNo, 1, 0);


                calibrationTable.Controls.Add(recordSelection, 0, 0);
                calibrationTable.Controls.Add(topTableTemp, 0, 1);
                calibrationTable.Controls.Add(calibrationInfo, 0, 2);
                
                






            }
            else
            {

                //No results can be tooked! Display warning
                calibrationTable = controls.GetTableLayout(1, 1, new float[] { 100f });
                // A one-cell layout holding the warning label takes the place of the record view.
                calibrationTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuCalibration.calibrationRecordCanNotFound, AnchorStyles.None), 0, 0);
                

            }

            // Whichever layout was built goes into column 1, row 0.
            mainForm.displayTable.Controls.Add(calibrationTable, 1, 0);
        }

        //Event for changing record number with arrows
        private void recordNo_ValueChanged(object sender, EventArgs e)
        {
            // The selector counts from 1 and the array from 0, so a value of 3 shows
            // calibrations[2].
            WriteCalibration((int)recordNo.Value - 1);
        }
        
        /// <summary>
        /// Fills the info label and all 20 boxes from calibrations[calibrationIndex]. The index
        /// must be from 0 to Length - 1 or the array access throws, and the controls must already
        /// exist from CreateCalibrationScreen.
        /// </summary>
        public void WriteCalibration(int calibrationIndex)
        {
            // Example: index 2 with 5 records gives the label prefix followed by "3(5)".
            info.Text = SmartCardCleaner.Language.vuCalibration.calibrationRecordNumber + (calibrationIndex + 1).ToString() + "(" + parentClass.calibrations.Length.ToString() + ")";

            textboxes[0].Text = f.VehicleIdentificationNumber(parentClass.calibrations[calibrationIndex].vehicleIdentificationNumber);
            textboxes[1].Text = f.NationNumeric(parentClass.calibrations[calibrationIndex].vehicleRegistrationIdentification.nation);
            // Shows element 1 of the array the formatter returns; the workshop name and address
            // below do the same.
            textboxes[2].Text = f.VehicleRgistrationNumber(parentClass.calibrations[calibrationIndex].vehicleRegistrationIdentification.number)[1];

            textboxes[3].Text = f.EquipmentType(parentClass.calibrations[calibrationIndex].workshopCardNumber.cardType);
            textboxes[4].Text = f.NationNumeric(parentClass.calibrations[calibrationIndex].workshopCardNumber.cardIssuingMemberState);
            textboxes[5].Text = f.CardNumber(parentClass.calibrations[calibrationIndex].workshopCardNumber.cardNumber, parentClass.calibrations[calibrationIndex].workshopCardNumber.cardType);
            textboxes[6].Text = f.TimeReal(parentClass.calibrations[calibrationIndex].workshopCardExpiryDate);

            textboxes[7].Text = f.CalibrationPurpose(parentClass.calibrations[calibrationIndex].calibrationPurpose);
            textboxes[8].Text = f.Name(parentClass.calibrations[calibrationIndex].workshopName)[1];
            textboxes[9].Text = f.Name(parentClass.calibrations[calibrationIndex].workshopAddress)[1];
            textboxes[10].Text = f.WVehicleCharacteristicConstant(parentClass.calibrations[calibrationIndex].wVehicleCharacteristicConstant);
            textboxes[11].Text = f.KConstantofRecordingEquipment(parentClass.calibrations[calibrationIndex].kConstantOfRecordingEquipment);
            textboxes[12].Text = f.LTyreCircumference(parentClass.calibrations[calibrationIndex].lTyreCircumference);
            textboxes[13].Text = f.TyreSize(parentClass.calibrations[calibrationIndex].tyreSize);
            // The authorised speed is shown as its raw number, without a formatter.
            textboxes[14].Text = parentClass.calibrations[calibrationIndex].authorisedSpeed.ToString();
            textboxes[15].Text = f.OdometerShort(parentClass.calibrations[calibrationIndex].oldOdometerValue);
            textboxes[16].Text = f.OdometerShort(parentClass.calibrations[calibrationIndex].newOdometerValue);
            textboxes[17].Text = f.TimeReal(parentClass.calibrations[calibrationIndex].oldTimeValue);
            textboxes[18].Text = f.TimeReal(parentClass.calibrations[calibrationIndex].newTimeValue);
            textboxes[19].Text = f.TimeReal(parentClass.calibrations[calibrationIndex].nextCalibrationDate);



        }


    }
}
