/*
 * Part of the form class that shows data read from a tachograph card. The file does four jobs: it
 * draws one calibration record onto a PDF page, it reads fields out of the raw driver activity
 * bytes, and it turns tree node clicks into screens for workshop and driver cards. It also tests
 * whether a parsed record holds any data. Each screen method builds a display object with the
 * shared parent form and colour. That object creates the screen, and record data is written into
 * it only when the matching field on this class is set. The activity readers share one rule for
 * bytes that run past the end of the circular area and wrap back to its start.
 */
using System;
using System.Windows.Forms;
using SmartCardCleaner.DisplayCard;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner
{
    /// <summary>
    /// This class contains display function for displaing data that was downloaded from the tachograph card.
    /// </summary>
    partial class DownloadedCardData
    {
        #region pdf

        /// <summary>
        /// Draws one calibration record as a column of rows, with the red label at startIndexX and
        /// the black value 150 points to its right. Each row moves down 10 points, and the last one
        /// moves down 20 before a dark gray rule is drawn from x 8 to 590. With 18 rows, a block
        /// starting at Y 100 ends with its rule at Y 290. startIndexY is passed by value, so the
        /// caller must move its own Y by 190 before drawing the next record.
        /// </summary>
        private void WritePDFCalibrationsData(PdfPage pdfPage, XGraphics gfx, Calibration_ calibration, int number, int startIndexX, int startIndexY)
        {
            // Every field below overwrites this string before it is drawn, so the empty start
            // value is never printed.
            string stringData = "";

            // Bold 8 point font with Unicode encoding, and the font is always embedded so the PDF
            // shows the same on machines without it; several labels further down are drawn with
            // it.
            XFont font1 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always));

            //nuber
            gfx.DrawString(Language.pdf.pdfC_number, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // The record index is zero-based, so the caller's index 0 is printed as 1. The
            // rectangle is the full page size, but with top-left alignment only its corner sets
            // where the text goes.
            gfx.DrawString((number+1).ToString(), font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //calibration Purpose
            stringData = f.CalibrationPurpose(calibration.calibrationPurpose);

            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_calibrationPurpose, font2, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //vehicle identification number
            stringData = f.VehicleIdentificationNumber(calibration.vehicleIdentificationNumber);

            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_vehicleIdentificationNumber, font2, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //nation
            stringData = f.NationNumeric(calibration.vehicleRegistration.nation);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_registrationNation, font2, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //vehicle registration number
            stringData = f.VehicleRgistrationNumber(calibration.vehicleRegistration.number)[1];
            // Only the element at index 1 of the returned array is printed here.
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_registrationNumber, font2, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //wVehicleCharacteristicConstant
            stringData = f.WVehicleCharacteristicConstant(calibration.wVehicleCharacteristicConstant);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_w, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //kConstantOfRecordingEquipment
            stringData = f.KConstantofRecordingEquipment(calibration.kConstantOfRecordingEquipment);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_k, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //lTyreCircumference
            stringData = f.LTyreCircumference(calibration.lTyreCircumference);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_l, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //tyreSize
            stringData = f.TyreSize(calibration.tyreSize);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_tyreSize, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //authorisedSpeed
            stringData = calibration.authorisedSpeed.ToString();
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_authorisedSpeed, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //oldOdometerValue
            stringData = f.OdometerShort(calibration.oldOdometerValue);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_oldOdometerValue, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //newOdometerValue
            stringData = f.OdometerShort(calibration.newOdometerValue);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_newOdometerValue, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //oldTimeValue
            stringData = f.TimeReal(calibration.oldTimeValue);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_oldTimeValue, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //newTimeValue
            stringData = f.TimeReal(calibration.newTimeValue);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_newTimeValue, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //nextCalibrationDate
            stringData = f.TimeReal(calibration.nextCalibrationDate);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_nextCalibrationDate, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //vuPartNumber
            stringData = f.VUPartNumber(calibration.vuPartNumber);
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_vuPartNumber, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //vuSerialNumber
            stringData = f.ExtendedSerialNumber(calibration.vuSerialNumber)[0];
            // Only the element at index 0 of the returned array is printed, for both the unit and
            // the sensor serial numbers.
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_vuSerialNumber, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            //sensorSerialNumber
            stringData = f.ExtendedSerialNumber(calibration.sensorSerialNumber)[0];
            gfx.DrawString(stringData, font2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(Language.pdf.pdfC_sensorSerialNumber, font1, XBrushes.Red, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // The larger step leaves a gap above the separator line, so the next block does not
            // touch it.
            startIndexY += 20;

            //line
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);


        }

        #endregion

        #region driverActivity

        /// <summary>
        /// Reads the big-endian 16-bit length at offset 2 of the activity record that starts at
        /// pointer. The record bytes sit in a circular area that begins at index 4 of
        /// driverActivity and is structureLength bytes long. Record offset k is read from 4 +
        /// pointer + k, or from 4 + pointer + k - structureLength once pointer + k reaches
        /// structureLength. With structureLength 100 and pointer 98, both bytes wrap to indexes 4
        /// and 5, so bytes 0x01 0x2C give 300.
        /// </summary>
        private int GetRecordLength(int pointer, int structureLength)
        {
            int recordLength = 0;

            // Offset 2 is still inside the area, so the high byte is read without wrapping.
            if (pointer + 2 < structureLength)
            {
                recordLength = driverActivity[6 + pointer] * 256;
            }
            else
            {                
                recordLength = driverActivity[6 + pointer - structureLength] * 256;
            }

            // The low byte is checked on its own, because a record can straddle the end with its
            // high byte before the end and its low byte after it.
            if (pointer + 3 < structureLength)
            {
                recordLength += driverActivity[7 + pointer];
            }
            else
            {
                recordLength += driverActivity[7 + pointer - structureLength];
            }

            return recordLength;
        }

        /// <summary>
        /// Reads the 16-bit value at offsets 0 and 1 of the record, with the high byte first. Only
        /// the low byte goes through the wrap check, using pointer + 1 against structureLength in
        /// the same way as the other readers.
        /// </summary>
        private int GetPreviousRecordLength(int pointer, int structureLength)
        {
            int previousRecord = 0;

            previousRecord =  driverActivity[4 + pointer] * 256;

            if (pointer + 1 < structureLength)
            {
                previousRecord += driverActivity[5 + pointer];
            }
            else
            {
                previousRecord += driverActivity[5 + pointer - structureLength];
            }

            return previousRecord;
        }

        /// <summary>
        /// Returns, as decimal text, the 16-bit big-endian value at record offsets 10 and 11. Bytes
        /// 0x01 0xF4 become "500". Each byte wraps on its own, so a value split across the end of
        /// the circular area is still put back together.
        /// </summary>
        private string GetDayDistance(int pointer, int structureLength)
        {
            int distance = 0;

            if( pointer + 10 < structureLength)
            {
                distance = driverActivity[14 + pointer] * 256;
            }
            else
            {
                distance = driverActivity[14 + pointer - structureLength] * 256;
            }

            if (pointer + 11 < structureLength)
            {
                distance += driverActivity[15 + pointer];
            }
            else
            
            {
                distance += driverActivity[15 + pointer - structureLength];
            }
            

            return distance.ToString();
        }

        /// <summary>
        /// Copies the four bytes at record offsets 4 to 7 in order, unchanged. The check pointer +
        /// 4 + i matches the read index pointer + 8 + i, because the area starts 4 bytes into the
        /// array. Any byte whose offset reaches structureLength is taken from the start of the area
        /// instead.
        /// </summary>
        private byte[] GetActivityDate(int pointer, int structureLength)
        {
            byte[] activityDate = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                if (pointer + 4 + i < structureLength)
                {                    
                    activityDate[i] = driverActivity[pointer + 8 + i];
                }
                else
                {
                    activityDate[i] = driverActivity[pointer + 8 + i - structureLength];
                }
            }

            return activityDate;
        }

        /// <summary>
        /// Builds text from the two bytes at record offsets 8 and 9, each written as two upper-case
        /// hex digits. Stored bytes 0x01 0x23 therefore read as "0123". Leading zeros are kept, so
        /// the result is always four characters long.
        /// </summary>
        private string GetDailyPresenceCounter(int pointer, int structureLength)
        {
            string dailyPresenceCounter = "";

            if (pointer + 8 < structureLength)
            {
                dailyPresenceCounter = driverActivity[12 + pointer].ToString("X2");
            }
            else
            {
                dailyPresenceCounter = driverActivity[12 + pointer - structureLength].ToString("X2");
            }

            if (pointer + 9 < structureLength)
            {
                dailyPresenceCounter += driverActivity[13 + pointer].ToString("X2");
            }
            else
            {
                dailyPresenceCounter += driverActivity[13 + pointer - structureLength].ToString("X2");
            }

            return dailyPresenceCounter;
        }

        /// <summary>
        /// Returns the bytes that follow the record header, from offset 12 to the end of the
        /// record. The record length from GetRecordLength counts the 12 header bytes, so a length
        /// of 12 gives an empty array. The length must be at least 12 for the array size to be
        /// valid. A length of 60 gives 48 bytes, which are copied with the same per-byte wrap as
        /// the other readers.
        /// </summary>
        private byte[] GetDailyActivities(int pointer, int structureLength)
        {
            int recordLength = GetRecordLength(pointer, structureLength) - 12;

            byte[] dailyActivityData = new byte[recordLength];

            for (int i = 0; i < recordLength; i++)
            {
                if (pointer + 12 + i < structureLength)
                {
                    dailyActivityData[i] = driverActivity [pointer + 16 + i];
                }
                else
                {
                    dailyActivityData[i] = driverActivity [pointer + 16 + i - structureLength];
                }
            }

            return dailyActivityData;
        }

        #endregion

        #region clickEvents

        /// <summary>
        /// Clicking the downloaded card tool strip item sends the user back to the main screen with
        /// the argument false, the same as the go-back item.
        /// </summary>
        private void toolStripDownloadedCard_Click(object sender, EventArgs e)
        {
            parentForm.CreateMainScreen(false);
        }

        private void toolStripGoBack_Click(object sender, EventArgs e)
        {
            parentForm.CreateMainScreen(false);
        }

        /// <summary>
        /// Shows the screen that belongs to the clicked node of the workshop card tree. HitTest
        /// finds the node under the mouse. The node is compared by reference with fixed positions,
        /// so these indexes must follow the order in which the tree nodes were built. A click on
        /// empty space gives null and matches nothing.
        /// </summary>
        private void treeView_NodeMouseClickWorkshop(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode nodeAt = treeView.HitTest(e.Location).Node;

            if (nodeAt == treeView.Nodes[0])
            {
                ICCScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[1])
            {
                ICScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[2])
            {
                ApplicationIdentificationScreen();                
                return;
            }

            if (nodeAt == treeView.Nodes[3])
            {
                CardCertificateScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[4])
            {
                CACertificateScreen();
                return;
            }

            // Node 5 is a group: only its two children open screens, and clicking the group node
            // itself opens nothing.
            if (nodeAt == treeView.Nodes[5].Nodes[0])
            {
                CardIdentificationScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[5].Nodes[1])
            {
                HolderIdentificationScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[6])
            {
                CardDownloadScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[7])
            {
                CalibrationScreen();
                return;
            }

            // The workshop tree has no screen for top-level node 8, so a click there does nothing,
            // and the later nodes are shifted by one compared with the driver tree.
            if (nodeAt == treeView.Nodes[9])
            {
                EventsDataScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[10])
            {
                FaultsDataScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[11])
            {
                DriverActivityScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[12])
            {
                VehiclesUsedScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[13])
            {
                PlacesScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[14])
            {
                CurrentUsageScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[15])
            {
                ControlActivityDataScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[16])
            {
                SpecificConditionsScreen();
            }
        }

        /// <summary>
        /// The driver card version of the click handler. Nodes 0 to 6 open the same screens as in
        /// the workshop tree. Node 7 here opens the driving licence screen instead of calibration,
        /// and from events onward every index is one lower than in the workshop handler.
        /// </summary>
        private void treeView_NodeMouseClickDriver(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode nodeAt = treeView.HitTest(e.Location).Node;

            if (nodeAt == treeView.Nodes[0])
            {
                ICCScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[1])
            {
                ICScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[2])
            {
                ApplicationIdentificationScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[3])
            {
                CardCertificateScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[4])
            {
                CACertificateScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[5].Nodes[0])
            {
                CardIdentificationScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[5].Nodes[1])
            {
                HolderIdentificationScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[6])
            {
                CardDownloadScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[7])
            {
                DrivingLicenceInfoScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[8])
            {
                EventsDataScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[9])
            {
                FaultsDataScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[10])
            {
                DriverActivityScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[11])
            {
                VehiclesUsedScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[12])
            {
                PlacesScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[13])
            {
                CurrentUsageScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[14])
            {
                ControlActivityDataScreen();
                return;
            }

            if (nodeAt == treeView.Nodes[15])
            {
                SpecificConditionsScreen();
            }
        }

        #endregion

        #region downloadedScreens

        /// <summary>
        /// Screen with calibration data from card download
        /// </summary>
        private void CalibrationScreen()
        {
            // Every screen method follows the same pattern: it creates a display object with the
            // parent form, and with the download colour where the constructor takes it. It then
            // asks that object to build the screen, and writes data only when the source field
            // exists.
            DisplayCalibration displayCalibrationData = new DisplayCalibration(parentForm, vuDownloadColor);

            displayCalibrationData.CreateCalibrationScreen(this);

            // Only the first calibration record, index 0, is written when the screen opens.
            // Nothing is written when the list is null or empty, so the screen stays blank.
            if (calibrations != null && calibrations.Count != 0)
            {
                displayCalibrationData.WriteCalibration(0, this);
            }
        }

        /// <summary>
        /// Screen that contains data about specific conditions
        /// </summary>
        private void SpecificConditionsScreen()
        {
            DisplaySpecificConditions displaySpecificConditions = new DisplaySpecificConditions(parentForm);
            displaySpecificConditions.CreateSpecificConditionsScreen(this);
        }

        /// <summary>
        /// Screen that displays data from control activity
        /// </summary>
        private void ControlActivityDataScreen()
        {
            DisplayControlActivityData displayControlActivityData = new DisplayControlActivityData(parentForm, vuDownloadColor);
            displayControlActivityData.CreateControlActivityDataScreen(this);
        }

        /// <summary>
        /// Screen that contains data about current usage
        /// </summary>
        private void CurrentUsageScreen()
        {
            DisplayCurrentUsage displayCurrentUsage = new DisplayCurrentUsage(parentForm, vuDownloadColor);

            displayCurrentUsage.CreateCurrentUsageScreen(this);
        }

        /// <summary>
        /// Screen that contains data about places
        /// </summary>
        private void PlacesScreen()
        {
            DisplayPlaces displayPlacesData = new DisplayPlaces(parentForm);

            displayPlacesData.CreatePlacesDataScreen(this);
        }

        /// <summary>
        /// Screen that contains data about used vehicles
        /// </summary>
        private void VehiclesUsedScreen()
        {
            DisplayVehiclesUsed displayVehiclesUsedScreen = new DisplayVehiclesUsed(parentForm);

            displayVehiclesUsedScreen.CreateVehiclesUsedScreen(this);
        }

        /// <summary>
        /// Screen that contsins data about drivers activity
        /// </summary>
        private void DriverActivityScreen()
        {
            DisplayDriverActivityData displayDriverActivityData = new DisplayDriverActivityData(parentForm);

            // The raw driverActivity bytes are handed over for parsing before the screen is
            // created, so the parsing has to run first. Without them the day list stays empty.
            if (driverActivity != null)
            {
                // The method receives the whole raw array, including the bytes before the circular
                // area that the readers above skip over.
                displayDriverActivityData.ReadDriverActivityData(driverActivity);
            }
            displayDriverActivityData.CreateDriverActivitydataScreen();
        }

        /// <summary>
        /// Screen that contains data about faults
        /// </summary>
        private void FaultsDataScreen()
        {
            DisplayFaultsData displayFaultsData = new DisplayFaultsData(parentForm);
            displayFaultsData.CreateFaultsDataScreen(this);
        }

        /// <summary>
        /// Screen that contains events data
        /// </summary>
        private void EventsDataScreen()
        {
            DisplayEventsData displayEventsData = new DisplayEventsData(parentForm);
            displayEventsData.CreateEventsDataScreen(this);

        }

        /// <summary>
        /// Screen that displays data about driver licence
        /// </summary>
        private void DrivingLicenceInfoScreen()
        {
            // The licence screen is always built, but its fields are filled only when licence data
            // was read from the card.
            DisplayDrivingLicenceInfo displayDrivingLicenceInfo = new DisplayDrivingLicenceInfo(parentForm, vuDownloadColor);
            displayDrivingLicenceInfo.CreateDrivingLicenceInfoScreen(this);

            if (drivingLicenceInfo != null)
            {
                displayDrivingLicenceInfo.WriteDrivingLicenceInfo(this);
            }
        }

        /// <summary>
        /// Screen that displays data from card download
        /// </summary>
        private void CardDownloadScreen()
        {
            // The card type id is passed in, so the display can tell which of the driver or
            // workshop download fields applies.
            DisplayCardDownload displayCardDownload = new DisplayCardDownload(parentForm, vuDownloadColor, typeOfTachographCardId);
         
            displayCardDownload.CreateCardDownloadScreen(this);

            // Data is written when either the driver or the workshop download record exists,
            // because only one of them is filled for a given card.
            if (cardDownload != null || cardDownloadWorkshop != null)
            {
                displayCardDownload.WriteCardDownload(this);
            }
        }

        /// <summary>
        /// Screen that contains data about holder identification
        /// </summary>
        private void HolderIdentificationScreen()
        {

            // The holder screen takes the card type id, since driver and workshop cards keep their
            // holder data in separate fields.
            DisplayDriverCardHolderIdentification displayHolderIdentification = new DisplayDriverCardHolderIdentification(parentForm, vuDownloadColor, typeOfTachographCardId);

            displayHolderIdentification.CreateHolderIdentificationScreen();
            // A file that ends before its identification block leaves the screen empty.
            if (driverCardHolder != null || workshopCardHolder != null)
            {
                displayHolderIdentification.WriteHolderIdentification(this);
            }
        }

        /// <summary>
        /// Screen that contains data about card identification
        /// </summary>
        private void CardIdentificationScreen()
        {
            DisplayCardIdentification displayIdentificationData = new DisplayCardIdentification(parentForm, vuDownloadColor, typeOfTachographCardId);

            displayIdentificationData.CreateCardIdentificationScreen();
            // Without card identification data, only the empty layout is shown.
            if (cardIdentification != null)
            {
                displayIdentificationData.WriteCardIdentification(this);
            }
            
        }

        /// <summary>
        /// Screen that contains data about CA certification
        /// </summary>
        private void CACertificateScreen()
        {
            DisplayCaCertificate displayCACertificate = new DisplayCaCertificate(parentForm, vuDownloadColor);

            // The certificate is written right after the screen is built, with no check for null
            // data here.
            displayCACertificate.CreateCertificateScreen();
            displayCACertificate.WriteCertificate(this);
        }

        /// <summary>
        /// Screen that contains data about card certification
        /// </summary>
        private void CardCertificateScreen()
        {
            DisplayCardCertificate displayCardCertificate = new DisplayCardCertificate(parentForm, vuDownloadColor);

            displayCardCertificate.CreateCertificateScreen();
            displayCardCertificate.WriteCertificate(this);
        }

        /// <summary>
        /// Screen that contains application identification data
        /// </summary>
        private void ApplicationIdentificationScreen()
        {
            // Application identification is written without a null check, in the same way as the
            // certificate screens.
            DisplayApplicationIdentification displayApplicationIdentification = new DisplayApplicationIdentification(parentForm, vuDownloadColor, typeOfTachographCardId);
            displayApplicationIdentification.CreateApplicationIdentificationScreen();
            displayApplicationIdentification.WriteApplicationIdentification(this);
        }

        /// <summary>
        /// This screen displays data about IC
        /// </summary>
        private void ICScreen()
        {
            DisplayIC displayIC = new DisplayIC(parentForm, vuDownloadColor);

            // The IC screen gets its data as a method argument, unlike the other screens, which
            // receive this form.
            displayIC.CreateICScreen(ic);
        }

        /// <summary>
        /// This screen displays data about ICC
        /// </summary>
        private void ICCScreen()
        {
            DisplayICC displayICC = new DisplayICC(parentForm, vuDownloadColor);
            displayICC.CreateICCScreen();
            displayICC.WriteICC(this);
        }

        #endregion

        #region controls

        /// <summary>
        /// This function returnes if event record in eventsData is empty or not
        /// </summary>
        /// <param name="eventData">contains data about event</param>
        /// <returns></returns>
        private bool EventRecordControl(EventData_ eventData)
        {
            // Returns true as soon as any field differs from its blank value. A record counts as
            // empty only when the event type, the nation, all four begin and end time bytes are
            // zero, and registration number bytes 1 to 13 are all space characters (32).
            if (eventData.eventType != 0)
            {
                return true;
            }

            if (eventData.eventVehicleRegistration.nation != 0)
            {
                return true;
            }

            for (byte i = 0; i < 4; i++)
            {
                if (eventData.eventBeginTime[i] != 0)
                {
                    return true;
                }

                if (eventData.eventEndTime[i] != 0)
                {
                    return true;
                }
            }

            // Index 0 of the registration number is not tested, so only bytes 1 to 13 have to be
            // spaces for the record to count as empty.
            for (byte i = 1; i < 14; i++)
            {
                if (eventData.eventVehicleRegistration.number[i] != 32)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This function returnes if fault record in faultsData is empty or not
        /// </summary>
        /// <param name="faultData">contains data about fault</param>
        /// <returns></returns>
        private bool FaultRecordControl(FaultData_ faultData)
        {
            // Uses the same rule as EventRecordControl, applied to the fault fields. Type and
            // nation must be zero, the begin and end times must be four zero bytes each, and
            // registration bytes 1 to 13 must be spaces, or the record is treated as filled.
            if (faultData.faultType != 0)
            {
                return true;
            }

            if (faultData.faultVehicleRegistration.nation != 0)
            {
                return true;
            }

            for (byte i = 0; i < 4; i++)
            {
                if (faultData.faultBeginTime[i] != 0)
                {
                    return true;
                }

                if (faultData.faultEndTime[i] != 0)
                {
                    return true;
                }
            }

            for (byte i = 1; i < 14; i++)
            {
                if (faultData.faultVehicleRegistration.number[i] != 32)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This function returnes if vehicle used in vehiclesUsed isn't empty
        /// </summary>
        /// <param name="vehiclesUsedRecord">contains data about used vehicle</param>
        /// <returns></returns>
        private bool VehicleUsedRecordControl(VehiclesUsed_ vehiclesUsedRecord)
        {
            // A used-vehicle record is filled if any of these is set: either three-byte odometer,
            // either four-byte use time, the nation, a registration byte from 1 to 13 that is not
            // a space, or either byte of the two-byte block counter. The first nonzero field found
            // returns true, so the order of the checks does not change the result.
            for (int i = 0; i < 3; i++)
            {
                if (vehiclesUsedRecord.vehicleOdometerBegin[i] != 0)
                {
                    return true;
                }

                if (vehiclesUsedRecord.vehicleOdometerEnd[i] != 0)
                {
                    return true;
                }
            }
            
            for (int i = 0; i < 4; i++)
            {
                if (vehiclesUsedRecord.vehicleFirstUse[i] != 0)
                {
                    return true;
                }

                if (vehiclesUsedRecord.vehicleLastUse[i] != 0)
                {
                    return true;
                }
            }

            if (vehiclesUsedRecord.vehicleRegistration.nation != 0)
            {
                return true;
            }

            for (int i = 1; i < 14; i++)
            {
                if (vehiclesUsedRecord.vehicleRegistration.number[i] != 32)
                {
                    return true;
                }
            }

            for (int i = 0; i < 2; i++)
            {
                if (vehiclesUsedRecord.vuDataBlockCounter[i] != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This function returnes if place in placesData isn't empty
        /// </summary>
        /// <param name="placeData">contains place data</param>
        /// <returns></returns>
        private bool PlaceRecordControl(Places_ placeData)
        {
            // A place record counts as filled if the entry type, country, region, any of the three
            // odometer bytes, or any of the four entry time bytes is nonzero. It has no
            // registration number, so no space test is needed.
            if (placeData.entryTypeDailyWorkPeriod != 0)
            {
                return true;
            }

            if (placeData.dailyWorkPeriodCountry != 0)
            {
                return true;
            }

            if (placeData.dailyWorkPeriodRegion != 0)
            {
                return true;
            }

            for (byte i = 0; i < 3; i++)
            {
                if (placeData.vehicleOdometerValue[i] != 0)
                {
                    return true;
                }
            }

            for (byte i = 0; i < 4; i++)
            {
                if (placeData.entryTime[i] != 0)
                {
                    return true;
                }
            }

            return false;
        }        

        /// <summary>
        /// This function returnes if specific condition record isn't empty
        /// </summary>
        /// <param name="specificConditionRecord">contains data about specific conditionsevent</param>
        /// <returns></returns>
        private bool SpecificConditionRecordControl(SpecificConditions_ specificConditionRecord)
        {
            // A specific condition record is filled when any of its four entry time bytes or its
            // condition type is nonzero. An all-zero record returns false.
            for (byte i = 0; i < 4; i++)
            {
                if (specificConditionRecord.entryTime[i] != 0)
                {
                    return true;
                }
            }

            if (specificConditionRecord.specificConditionType != 0)
            {
                return true;
            }


            return false;
        }

        #endregion


    }
}
