/*
 * Builds the calibration page inside the main form's display table and shows one calibration
 * record at a time. Either CreateCalibrationScreen overload replaces what sits in cell (1,0) of
 * that table with a new panel. When there are no records the panel is a one-cell message.
 * Otherwise it has a header row with an info label and a record spinner, above the fixed grid that
 * InsertControls lays out. Changing the spinner calls the matching WriteCalibration overload,
 * which reads either the internal calibration list counted by noOfCalibration or the owner's
 * calibrations list. A screen must exist before WriteCalibration runs, because that method writes
 * into info and textBoxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayCalibration
    {
        /// <summary>
        /// Form whose displayTable receives the calibration panel. The panel goes in column 1, row
        /// 0, and the control at index 1 is disposed first.
        /// </summary>
        Form1 mainForm;
        /// <summary>
        /// Factory for the labels, tables, text boxes and spinner built below.
        /// </summary>
        GetControls controls = new GetControls();
        Functions f = new Functions();
        /// <summary>
        /// Colour passed to every text box created in InsertControls.
        /// </summary>
        Color cardTypeColor;
        /// <summary>
        /// Set only when CreateCalibrationScreen(owner) finds records;
        /// recordNo_ValueChangedDownload reads it back.
        /// </summary>
        DownloadedCardData owner;

        /// <summary>
        /// Panel rebuilt on every CreateCalibrationScreen call. Row 0 is the header, and rows 1 to
        /// 15 hold the label column (0) and the value column (1).
        /// </summary>
        TableLayoutPanel calibrationTable;
        /// <summary>
        /// Header text. It starts empty and gets the record number and the total from
        /// WriteCalibration; in the empty case it shows the not-found message.
        /// </summary>
        Label info;
        /// <summary>
        /// Spinner whose 1-based value picks the record shown. A new one is created, and its
        /// handler attached, on each screen build.
        /// </summary>
        NumericUpDown recordNo;
        /// <summary>
        /// Slots in row order: 0 purpose, 1 VIN, 2 and 3 nation and registration number, 4 to 6 the
        /// w, k and l constants, 7 tyre size, 8 authorised speed, 9 and 10 old and new odometer, 11
        /// and 12 old and new time, 13 next calibration date, 14 VU part number. Slots 15 to 22
        /// hold the extended serial numbers: odd slots are the VU column, even slots the sensor
        /// column.
        /// </summary>
        TextBox[] textBoxes = new TextBox[23];

        /// <summary>
        /// Records read by WriteCalibration(int). Its count has to be at least noOfCalibration, or
        /// picking a high record number throws.
        /// </summary>
        List<Calibration_> calibration = new List<Calibration_>();
        /// <summary>
        /// Public so that the caller sets it before CreateCalibrationScreen(). Zero selects the
        /// not-found layout. It also bounds the spinner and is the total shown in the header.
        /// </summary>
        public int noOfCalibration;

        /// <summary>
        /// Only stores the form and colour. No controls are created until a CreateCalibrationScreen
        /// overload runs.
        /// </summary>
        public DisplayCalibration(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateCalibrationScreen()
        {
            // Disposing the control at index 1 also removes it from displayTable, which frees cell
            // (1,0) for the new panel. The empty catch covers the first call, when there is no
            // second control yet and the indexer throws.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            // Any non-zero count, negative included, takes the record layout. Only exactly zero
            // shows the not-found message.
            if(noOfCalibration != 0)
            {
                calibrationTable = controls.GetTableLayout(2, 17, new float[] { 50, 50 });
                info = controls.GetLabel("", AnchorStyles.Left);
                calibrationTable.Controls.Add(info, 0, 0);
                // The spinner starts at "1" and gets the record count. Its value minus one becomes
                // the list index in recordNo_ValueChanged.
                recordNo = controls.GetNumericUpDown("1", noOfCalibration, 1, AnchorStyles.Right);
                recordNo.ValueChanged += recordNo_ValueChanged;
                calibrationTable.Controls.Add(recordNo, 1, 0);
                // Builds only the empty grid. The boxes stay blank until WriteCalibration is
                // called, either directly or through a spinner change.
                this.InsertControls();
            }
            else
            {
                // A single full-width cell. No spinner is created here, so recordNo and textBoxes
                // keep whatever an earlier build left in them.
                calibrationTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                info = controls.GetLabel(LanguageCard.cardCalibration.calibrationRecordCanNotFound, AnchorStyles.None);
                calibrationTable.Controls.Add(info, 0, 0);
            }
            // Added after the old panel was disposed, so the new panel takes the freed cell.
            mainForm.displayTable.Controls.Add(calibrationTable, 1, 0);
        }

        /// <summary>
        /// Same layout as the parameterless overload, but the record count comes from
        /// owner.calibrations instead of noOfCalibration.
        /// </summary>
        public void CreateCalibrationScreen(DownloadedCardData owner)
        {
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            // The null test comes first and short-circuits, so a null list is treated like an
            // empty one and shows the not-found message.
            if (owner.calibrations != null && owner.calibrations.Count != 0)
            {
                // Stored only in this branch. In the empty case a previous owner stays in the
                // field.
                this.owner = owner;
                calibrationTable = controls.GetTableLayout(2, 17, new float[] { 50, 50 });
                info = controls.GetLabel("", AnchorStyles.Left);
                calibrationTable.Controls.Add(info, 0, 0);
                recordNo = controls.GetNumericUpDown("1", owner.calibrations.Count, 1, AnchorStyles.Right);
                // Wired to the download handler, so spinner changes read from the owner's list
                // instead of the internal one.
                recordNo.ValueChanged += recordNo_ValueChangedDownload;
                calibrationTable.Controls.Add(recordNo, 1, 0);
                this.InsertControls();
            }
            else
            {
                calibrationTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                info = controls.GetLabel(LanguageCard.cardCalibration.calibrationRecordCanNotFound, AnchorStyles.None);
                calibrationTable.Controls.Add(info, 0, 0);
            }
            mainForm.displayTable.Controls.Add(calibrationTable, 1, 0);
        }

        /// <summary>
        /// Fills rows 1 to 15 of calibrationTable. Nested zero-margin tables let two or three boxes
        /// share one value cell and line up with the single boxes. Must run after calibrationTable
        /// exists, since it adds to it directly.
        /// </summary>
        private void InsertControls()
        {
            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.calibrationPurpose, AnchorStyles.Left), 0, 1);
            textBoxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable.Controls.Add(textBoxes[0], 1, 1);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.vehicleIdentificationNumber, AnchorStyles.Left), 0, 2);
            textBoxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable.Controls.Add(textBoxes[1], 1, 2);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.vehicleRegistrationNationNumber, AnchorStyles.Left), 0, 3);
            // Nation takes 34% and the registration number 66% of the value cell.
            TableLayoutPanel calibrationTable_0_3 = controls.GetTableLayout(2, 1, new float[] { 34f, 66f });
            calibrationTable_0_3.Margin = new Padding(0);
            textBoxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_0_3.Controls.Add(textBoxes[2], 0, 0);
            calibrationTable_0_3.Controls.Add(textBoxes[3], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_0_3, 1, 3);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.wkl, AnchorStyles.Left), 0, 4);
            // Three boxes for the w, k and l constants, at 34%, 34% and 32%.
            TableLayoutPanel calibrationTable_0_4 = controls.GetTableLayout(3, 1, new float[] { 34f, 34f, 32f });
            calibrationTable_0_4.Margin = new Padding(0);
            textBoxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_0_4.Controls.Add(textBoxes[4], 0, 0);
            calibrationTable_0_4.Controls.Add(textBoxes[5], 1, 0);
            calibrationTable_0_4.Controls.Add(textBoxes[6], 2, 0);
            calibrationTable.Controls.Add(calibrationTable_0_4, 1, 4);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.tyreSize, AnchorStyles.Left), 0, 5);
            textBoxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable.Controls.Add(textBoxes[7], 1, 5);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.authorisedSpeed, AnchorStyles.Left), 0, 6);
            textBoxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable.Controls.Add(textBoxes[8], 1, 6);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.odometerOldNewValue, AnchorStyles.Left), 0, 7);
            TableLayoutPanel calibrationTable_0_7 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_0_7.Margin = new Padding(0);
            textBoxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_0_7.Controls.Add(textBoxes[9], 0, 0);
            calibrationTable_0_7.Controls.Add(textBoxes[10], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_0_7, 1, 7);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.timeOldNewValue, AnchorStyles.Left), 0, 8);
            TableLayoutPanel calibrationTable_0_8 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_0_8.Margin = new Padding(0);
            textBoxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[12] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_0_8.Controls.Add(textBoxes[11], 0, 0);
            calibrationTable_0_8.Controls.Add(textBoxes[12], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_0_8, 1, 8);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.nextCalibrationDate, AnchorStyles.Left), 0, 9);
            textBoxes[13] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable.Controls.Add(textBoxes[13], 1, 9);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.vuPartNumber, AnchorStyles.Left), 0, 10);
            textBoxes[14] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable.Controls.Add(textBoxes[14], 1, 10);

            // Row 11 holds only column headers. "VU" sits over the left boxes and "sensor" over
            // the right boxes of rows 12 to 15.
            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.extendedSerialNumber, AnchorStyles.Left), 0, 11);
            TableLayoutPanel calibrationTable_0_11 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_0_11.Margin = new Padding(0);
            calibrationTable_0_11.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.vu, AnchorStyles.None), 0, 0);
            calibrationTable_0_11.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.sensor, AnchorStyles.None), 1, 0);
            calibrationTable.Controls.Add(calibrationTable_0_11, 1, 11);

            // Labels for rows 12 to 15 are added first. Their paired VU and sensor boxes are built
            // in the block below.
            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.serialNumber, AnchorStyles.Left), 0, 12);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.monthYear, AnchorStyles.Left), 0, 13);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.type, AnchorStyles.Left), 0, 14);

            calibrationTable.Controls.Add(controls.GetLabel(LanguageCard.cardCalibration.manufacturerCode, AnchorStyles.Left), 0, 15);

            // Each of rows 12 to 15 pairs a VU box (slots 15, 17, 19, 21) on the left with a
            // sensor box (slots 16, 18, 20, 22) on the right.
            TableLayoutPanel calibrationTable_1_12 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_1_12.Margin = new Padding(0);
            textBoxes[15] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[16] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_1_12.Controls.Add(textBoxes[15], 0, 0);
            calibrationTable_1_12.Controls.Add(textBoxes[16], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_1_12, 1, 12);
            TableLayoutPanel calibrationTable_1_13 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_1_13.Margin = new Padding(0);
            textBoxes[17] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[18] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_1_13.Controls.Add(textBoxes[17], 0, 0);
            calibrationTable_1_13.Controls.Add(textBoxes[18], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_1_13, 1, 13);
            TableLayoutPanel calibrationTable_1_14 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_1_14.Margin = new Padding(0);
            textBoxes[19] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[20] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_1_14.Controls.Add(textBoxes[19], 0, 0);
            calibrationTable_1_14.Controls.Add(textBoxes[20], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_1_14, 1, 14);
            TableLayoutPanel calibrationTable_1_15 = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            calibrationTable_1_15.Margin = new Padding(0);
            textBoxes[21] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            textBoxes[22] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            calibrationTable_1_15.Controls.Add(textBoxes[21], 0, 0);
            calibrationTable_1_15.Controls.Add(textBoxes[22], 1, 0);
            calibrationTable.Controls.Add(calibrationTable_1_15, 1, 15);
        }

        /// <summary>
        /// Turns the 1-based spinner value into a 0-based index; a value of 3 reads
        /// owner.calibrations[2]. It uses the owner stored when the screen was built.
        /// </summary>
        private void recordNo_ValueChangedDownload(object sender, EventArgs e)
        {
            WriteCalibration((int)recordNo.Value - 1, owner);
        }

        /// <summary>
        /// Same conversion as above, for the internal calibration list.
        /// </summary>
        private void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteCalibration((int)recordNo.Value - 1);
        }

        /// <summary>
        /// Writes record currentCalibrationIndex from the internal list into every slot. An index
        /// outside the list makes the List indexer throw.
        /// </summary>
        public void WriteCalibration(int currentCalibrationIndex)
        {
            // The header shows the 1-based number with the total in brackets; index 2 of 5 records
            // gives the label text followed by "3(5)".
            info.Text = LanguageCard.cardCalibration.calibrationRecordNumber + (currentCalibrationIndex + 1).ToString() + "(" + noOfCalibration.ToString() + ")";
            textBoxes[0].Text = f.CalibrationPurpose(calibration[currentCalibrationIndex].calibrationPurpose);
            textBoxes[1].Text = f.VehicleIdentificationNumber(calibration[currentCalibrationIndex].vehicleIdentificationNumber);
            textBoxes[2].Text = f.NationNumeric(calibration[currentCalibrationIndex].vehicleRegistration.nation);
            // Only element [1] of the returned array is shown in the registration number box.
            textBoxes[3].Text = f.VehicleRgistrationNumber(calibration[currentCalibrationIndex].vehicleRegistration.number)[1];
            textBoxes[4].Text = f.WVehicleCharacteristicConstant(calibration[currentCalibrationIndex].wVehicleCharacteristicConstant);
            textBoxes[5].Text = f.KConstantofRecordingEquipment(calibration[currentCalibrationIndex].kConstantOfRecordingEquipment);
            textBoxes[6].Text = f.LTyreCircumference(calibration[currentCalibrationIndex].lTyreCircumference);
            textBoxes[7].Text = f.TyreSize(calibration[currentCalibrationIndex].tyreSize);
            // Authorised speed is the only value shown as a raw number, without formatting.
            textBoxes[8].Text = calibration[currentCalibrationIndex].authorisedSpeed.ToString();
            textBoxes[9].Text = f.OdometerShort(calibration[currentCalibrationIndex].oldOdometerValue);
            textBoxes[10].Text = f.OdometerShort(calibration[currentCalibrationIndex].newOdometerValue);
            textBoxes[11].Text = f.TimeReal(calibration[currentCalibrationIndex].oldTimeValue);
            textBoxes[12].Text = f.TimeReal(calibration[currentCalibrationIndex].newTimeValue);
            textBoxes[13].Text = f.TimeReal(calibration[currentCalibrationIndex].nextCalibrationDate);
            textBoxes[14].Text = f.VUPartNumber(calibration[currentCalibrationIndex].vuPartNumber);
            // The four parts of the extended serial number go down the VU column: [0] serial
            // number row, [1] month and year row, [2] type row, [3] manufacturer code row.
            string[] extSerNr = f.ExtendedSerialNumber(calibration[currentCalibrationIndex].vuSerialNumber);
            textBoxes[15].Text = extSerNr[0];
            textBoxes[17].Text = extSerNr[1];
            textBoxes[19].Text = extSerNr[2];
            textBoxes[21].Text = extSerNr[3];
            // Same four-part split, written to the sensor column's even slots.
            extSerNr = f.ExtendedSerialNumber(calibration[currentCalibrationIndex].sensorSerialNumber);
            textBoxes[16].Text = extSerNr[0];
            textBoxes[18].Text = extSerNr[1];
            textBoxes[20].Text = extSerNr[2];
            textBoxes[22].Text = extSerNr[3];
        }

        /// <summary>
        /// Mirrors WriteCalibration(int) but reads the owner passed in, including the total shown
        /// in the header. The index must be below owner.calibrations.Count.
        /// </summary>
        public void WriteCalibration(int index, DownloadedCardData owner)
        {
            info.Text = LanguageCard.cardCalibration.calibrationRecordNumber + (index + 1).ToString() + "(" + owner.calibrations.Count.ToString() + ")";
            textBoxes[0].Text = f.CalibrationPurpose(owner.calibrations[index].calibrationPurpose);
            textBoxes[1].Text = f.VehicleIdentificationNumber(owner.calibrations[index].vehicleIdentificationNumber);
            textBoxes[2].Text = f.NationNumeric(owner.calibrations[index].vehicleRegistration.nation);
            textBoxes[3].Text = f.VehicleRgistrationNumber(owner.calibrations[index].vehicleRegistration.number)[1];
            textBoxes[4].Text = f.WVehicleCharacteristicConstant(owner.calibrations[index].wVehicleCharacteristicConstant);
            textBoxes[5].Text = f.KConstantofRecordingEquipment(owner.calibrations[index].kConstantOfRecordingEquipment);
            textBoxes[6].Text = f.LTyreCircumference(owner.calibrations[index].lTyreCircumference);
            textBoxes[7].Text = f.TyreSize(owner.calibrations[index].tyreSize);
            textBoxes[8].Text = owner.calibrations[index].authorisedSpeed.ToString();
            textBoxes[9].Text = f.OdometerShort(owner.calibrations[index].oldOdometerValue);
            textBoxes[10].Text = f.OdometerShort(owner.calibrations[index].newOdometerValue);
            textBoxes[11].Text = f.TimeReal(owner.calibrations[index].oldTimeValue);
            textBoxes[12].Text = f.TimeReal(owner.calibrations[index].newTimeValue);
            textBoxes[13].Text = f.TimeReal(owner.calibrations[index].nextCalibrationDate);
            textBoxes[14].Text = f.VUPartNumber(owner.calibrations[index].vuPartNumber);
            string[] extSerNr = f.ExtendedSerialNumber(owner.calibrations[index].vuSerialNumber);
            textBoxes[15].Text = extSerNr[0];
            textBoxes[17].Text = extSerNr[1];
            textBoxes[19].Text = extSerNr[2];
            textBoxes[21].Text = extSerNr[3];
            extSerNr = f.ExtendedSerialNumber(owner.calibrations[index].sensorSerialNumber);
            textBoxes[16].Text = extSerNr[0];
            textBoxes[18].Text = extSerNr[1];
            textBoxes[20].Text = extSerNr[2];
            textBoxes[22].Text = extSerNr[3];
        }

        /// <summary>
        /// Returns true as soon as any field differs from its empty pattern: zero for numeric and
        /// binary fields, 0x20 (space) for the text fields. It returns false only when every
        /// checked byte is blank. For example, a record of all spaces and zeros except
        /// authorisedSpeed = 90 returns true at the speed check.
        /// </summary>
        private bool CalibrationRecordControl(Calibration_ calibrationData)
        {
            if (calibrationData.calibrationPurpose != 0)
            {
                return true;
            }
            // The 17 VIN bytes count as empty when all are spaces.
            for (int i = 0; i < 17; i++)
            {
                if(calibrationData.vehicleIdentificationNumber[i] != 0x20)
                {
                    return true;
                }
            }
            if (calibrationData.vehicleRegistration.nation != 0)
            {
                return true;
            }
            // Starts at 1, so byte 0 of the registration number is never checked; only bytes 1 to
            // 13 must be spaces.
            for (int i = 1; i < 14; i++)
            {
                if (calibrationData.vehicleRegistration.number[i] != 0x20)
                {
                    return true;
                }
            }
            for (int i = 0; i < 2; i++)
            {
                if (calibrationData.wVehicleCharacteristicConstant[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 2; i++)
            {
                if (calibrationData.kConstantOfRecordingEquipment[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 2; i++)
            {
                if (calibrationData.lTyreCircumference[i] != 0)
                {
                    return true;
                }
            }
            // Tyre size (15 bytes) and VU part number (16 bytes) are also space-filled when empty.
            for (int i = 0; i < 15; i++)
            {
                if (calibrationData.tyreSize[i] != 0x20)
                {
                    return true;
                }
            }
            if (calibrationData.authorisedSpeed != 0)
            {
                return true;
            }
            // Odometer values are checked as three bytes each; the time and date fields below are
            // checked as four bytes each.
            for (int i = 0; i < 3; i++)
            {
                if (calibrationData.oldOdometerValue[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 3; i++)
            {
                if (calibrationData.newOdometerValue[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (calibrationData.oldTimeValue[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (calibrationData.newTimeValue[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (calibrationData.nextCalibrationDate[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 16; i++)
            {
                if (calibrationData.vuPartNumber[i] != 0x20)
                {
                    return true;
                }
            }
            // Both extended serial numbers count as empty only when all eight bytes are zero.
            for (int i = 0; i < 8; i++)
            {
                if (calibrationData.vuSerialNumber[i] != 0)
                {
                    return true;
                }
            }
            for (int i = 0; i < 8; i++)
            {
                if (calibrationData.sensorSerialNumber[i] != 0)
                {
                    return true;
                }
            }
            // Reached only when every checked field matched its empty pattern.
            return false;
        }
    }
}
