/*
 * Reads a downloaded vehicle-unit file and draws parts of its PDF report. ReadVUDownloadedData
 * loads the whole file into tempVUData and walks it block by block. The second byte of each block
 * picks a reader, and each reader returns the index where the next block starts. An unknown tag,
 * or a reader returning tempVUData.Length because too few bytes remain, ends the walk. The readers
 * fill class fields such as calibrations, detailesSpeeds, vuIdentification, sensorPaired and
 * activityDays, after which VehicleInfo and Add2Database run. WritePDFCalibrationsData draws one
 * calibration record as a labeled tree, and WritePDFDetailedSpeedHeader draws the axes and grid of
 * a speed chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Drawing;

namespace SmartCardCleaner
{

    partial class DownloadedVUData
    {
        #region PDF Write Header

        /// <summary>
        /// Draws one calibration record as a tree starting at (startIndexX, startIndexY). There is
        /// a title row, then 23 rows spaced 10 units apart, each with a red label at x+10 or x+20
        /// and a black value at x+150. Because startIndexY is a copy, the caller gets no new
        /// position back and must step its own Y. The separator lands 250 units below the start: a
        /// title step of 10, then 22 row steps of 10, then 20.
        /// </summary>
        private void WritePDFCalibrationsData(PdfSharp.Pdf.PdfPage pdfPage, XGraphics gfx, DataTypes_.VUCalibrationData_ calibration, int number, int startIndexX, int startIndexY)
        {
            String text = "";
            XFont f1 = new XFont("Palatino LinoType", 8, XFontStyleEx.BoldItalic, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Always));
            XFont f2 = new XFont("Palatino LinoType", 8, XFontStyleEx.Italic, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Always));

            // number is zero-based and printed one-based, so number 0 gives the title "1. "
            // followed by the calibration label.
            text = (number + 1).ToString() + ". " + LanguagePDF.pdfTechnical.pdfC_calibration;
            gfx.DrawString(text, f1, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // The main trunk runs from s+10 to s+236, where s is the starting Y. The last row
            // (next calibration date) sits at s+230, and its tick is drawn 6 units lower at s+236,
            // so the trunk ends exactly on that tick. Adding or removing a row needs this 226
            // changed by 10 per row.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY, startIndexX + 5, startIndexY + 226);//226
            // Each row gets a short horizontal tick 6 units below its top, joining the label to
            // the trunk at x+5. Nested rows join a second trunk at x+15.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.CalibrationPurpose(calibration.calibrationPurpose);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_calibrationPurpose, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_workshopInfo, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            // The sub-trunk length follows the child count: n children need 10*(n-1)+6 units. Two
            // workshop children give 16, which ends on the address tick.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY, startIndexX + 15, startIndexY + 16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.Name(calibration.workshopName)[1];
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_workshopName, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.Name(calibration.workshopAddress)[1];
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_workshopAddress, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_workshopCardNumber, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            // Four card-number children give 10*3+6 = 36, so this sub-trunk ends on the
            // expiry-date tick.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY, startIndexX + 15, startIndexY + 36);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.EquipmentType(calibration.workshopCardNumber.cardType);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_cardType, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.NationNumeric(calibration.workshopCardNumber.cardIssuingMemberState);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_cardIssuingMemberState, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.CardNumber(calibration.workshopCardNumber.cardNumber, calibration.workshopCardNumber.cardType);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_cardNumber, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.TimeReal(calibration.workshopCardExpiryDate);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_workshopCardExpiryDate, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.VehicleIdentificationNumber(calibration.vehicleIdentificationNumber);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_vehicleIdentificationNumber, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_vehicleRegistrationIdentification, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            // Two registration children, nation and number, give the same 16-unit sub-trunk as the
            // workshop group.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY, startIndexX + 15, startIndexY + 16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.NationNumeric(calibration.vehicleRegistrationIdentification.nation);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_nation, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            text = ": " + f.VehicleRgistrationNumber(calibration.vehicleRegistrationIdentification.number)[1];
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_number, f1, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // The row step for the registration number sits after the blank line but still comes
            // before the W constant row, so the spacing stays at 10.
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.WVehicleCharacteristicConstant(calibration.wVehicleCharacteristicConstant);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_w, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.KConstantofRecordingEquipment(calibration.kConstantOfRecordingEquipment);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_k, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.LTyreCircumference(calibration.lTyreCircumference);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_l, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.TyreSize(calibration.tyreSize);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_tyreSize, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            // The authorised speed is concatenated as its raw value, unlike the other rows, which
            // pass through a formatter on f.
            text = ": " + calibration.authorisedSpeed;
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_authorisedSpeed, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.OdometerShort(calibration.oldOdometerValue);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_oldOdometerValue, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.OdometerShort(calibration.newOdometerValue);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_newOdometerValue, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.TimeReal(calibration.oldTimeValue);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_oldTimeValue, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.TimeReal(calibration.newTimeValue);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_newTimeValue, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            text = ": " + f.TimeReal(calibration.nextCalibrationDate);
            gfx.DrawString(text, f2, XBrushes.Black, new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfC_nextCalibrationDate, f1, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // A double step leaves a gap below the last row before the separator.
            startIndexY += 20;
            // The separator uses fixed page coordinates from x=8 to x=590, independent of
            // startIndexX, so it spans the page width wherever the record is placed.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws the frame of a detailed-speed chart in which time runs up the page from y=780 and
        /// speed grows leftwards from the right edge at x=540. The time parameter is the value
        /// shown at the bottom row. Every labeled row above it adds 30 to that value.
        /// </summary>
        private void WritePDFDetailedSpeedHeader(PdfSharp.Pdf.PdfPage pdfPage, XGraphics gfx, uint time)
        {
            String text = "";
            XFont f1 = new XFont("Palatino LinoType", 6, XFontStyleEx.BoldItalic, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Always));

            //belső vonalak, méret jelzés.

            gfx.DrawLine(XPens.Gray, 30, 780, 540, 780);
            gfx.DrawLine(XPens.Gray, 540, 60, 540, 780);

            // This loop draws 25 vertical grid lines, from x=520 (i=1) to x=40 (i=25), labeled 10
            // to 250 below the axis. For example, i=3 gives a line at x=480 labeled "30".
            for (byte i = 1; i < 26; i++)
            {
                gfx.DrawLine(XPens.LightGray, 540 - i * 20, 65, 540 - i * 20, 781);
                text = (i * 10).ToString();
                gfx.DrawString(text, f1, XBrushes.Red, 540 - i * 20, 785);
            }

            // This loop draws 48 ticks on the right axis, 15 units apart, from y=780 up to y=75
            // (i=47).
            for (byte i = 0; i < 48; i++)
            {
                gfx.DrawLine(XPens.Gray, 539, 780 - i * 15, 541, 780 - i * 15);

                // Only even ticks get a time label and a full-width grid line, giving 24 labeled
                // rows. Tick i is labeled time + (i/2)*30: i=0 shows time, i=4 shows time+60, and
                // i=46 shows time+690.
                if (i % 2 == 0)
                {
                    // i/2 is integer division on the byte loop counter, so odd ticks would share
                    // their even neighbour's value; they are skipped anyway.
                    text = f.TimeReal(time + (uint)(i / 2 * 30), "hh:mm:ss");
                    gfx.DrawString(text, f1, XBrushes.Red, 542, 780 - i * 15);
                    gfx.DrawLine(XPens.LightGray, 35, 780 - i * 15, 541, 780 - i * 15);
                }
            }
        }

        #endregion



        /// <summary>
        /// Reads a file and dispatches on the tag byte at i+1, with 0x01 through 0x05 each mapped
        /// to a reader. The byte at i is not checked. The loop condition guarantees that the tag
        /// byte exists. Each reader returns the start of the next block. Returning
        /// tempVUData.Length, or anything beyond it, ends the loop.
        /// </summary>
        public void ReadVUDownloadedData(String fileName)
        {


            // The whole file is held in tempVUData, which the readers index directly through the
            // shared position.
            tempVUData = System.IO.File.ReadAllBytes(fileName);

            int i = 0;
            // activityDays is recreated on each call, so days from an earlier file are dropped.
            // The other fields are only assigned inside the readers.
            activityDays = new List<byte[]>();
            while (i + 1 < tempVUData.Length)
            {
                if (tempVUData[i + 1] == 0x01)
                {
                    i = ReadOverview(i);
                }
                else if (tempVUData[i + 1] == 0x02)
                {
                    // dayStart skips the two header bytes. The stored day is every byte from there up to
                    // the index returned by ReadActivities.
                    int dayStart = i + 2;
                    i = ReadActivities(i);
                    // The stored day is a copy of the block without its two tag bytes. For
                    // example, a block at i=100 gives dayStart=102, and if ReadActivities returns
                    // 500, 398 bytes are stored.
                    activityDays.Add(tempVUData.Skip(dayStart).Take(i - dayStart).ToArray());
                }
                else if (tempVUData[i + 1] == 0x03)
                {
                    i = ReadEventsAndFaults(i);
                }
                else if (tempVUData[i + 1] == 0x04)
                {
                    i = ReadDetailedSpeed(i);
                }
                else if (tempVUData[i + 1] == 0x05)
                {
                    i = ReadTechnicalData(i);
                }
                else
                {
                    // An unrecognised tag stops parsing, and any bytes after it are ignored. The
                    // steps below still run with whatever was read up to that point.
                    break;
                }
            }

            // VehicleInfo runs before Add2Database, after all blocks are read. It does nothing
            // when no overview block set overview.
            VehicleInfo();
            Add2Database();
        }

        /// <summary>
        /// Builds the status bar text "registration / VIN" from the overview, trimming trailing
        /// spaces from the registration number first.
        /// </summary>
        private void VehicleInfo()
        {
            if (overview != null)
            {
                String s = f.Name(overview.vehicleRegistrationIndetification.number)[1];
                // The loop scans from the end for the last non-space character and cuts just after
                // it, so "ABC123   " becomes "ABC123". If the string is empty or all spaces, the
                // loop finds nothing and s is left as it was.
                for (int i = s.Length - 1; i >= 0; i--)
                    if (s[i] != ' ')
                    {
                        s = s.Substring(0, i + 1);
                        break;
                    }

                s = s + " / " + f.VehicleIdentificationNumber(overview.vehicleIdentificationNumber);

                parentForm.statusBarLabel.Text = s;
            }
        }

        /// <summary>
        /// Expects, after the two tag bytes, 116 bytes of VU identification, 20 bytes of
        /// paired-sensor data, a one-byte calibration count, count × 167 bytes of calibration
        /// records, and then 128 more bytes that are skipped. With two calibrations the block is
        /// 2+116+20+1+334+128 = 601 bytes.
        /// </summary>
        private int ReadTechnicalData(int index)
        {
            int i = index + 2;

            // At least 137 bytes must follow the tag (116+20+1). With fewer, the method returns
            // the buffer length so the caller's loop stops without reading.
            if (tempVUData.Length - i < 116 + 20 + 1)
                return tempVUData.Length;

            //VU identification 116 byte
            vuIdentification = new DataTypes_.VUIdentification_();
            vuIdentification.FillVUIdentification(tempVUData.Skip(i).Take(116).ToArray());
            i += 116;
            //Sensor paired 20 byte
            sensorPaired = new DataTypes_.SensorPaired_();
            sensorPaired.FillSensorPaired(tempVUData.Skip(i).Take(20).ToArray());
            i += 20;
            // The count is a single byte, so there are at most 255 records. 255*167 = 42585 cannot
            // overflow the int comparison below.
            byte calibrationNumbers = tempVUData[i];
            i++;

            if (calibrationNumbers != 0)
            {
                // If the declared records do not fit in the remaining bytes, nothing is stored and
                // parsing stops. The identification and sensor data already filled above stay in
                // place.
                if (calibrationNumbers * 167 > tempVUData.Length - i)
                    return tempVUData.Length;

                // calibrations is replaced only when the count is non-zero. A zero count leaves
                // the field as it was.
                calibrations = new DataTypes_.VUCalibrationData_[calibrationNumbers];

                //1 vagy több kalibráció: kalib.szám + 167byte * db
                for (byte j = 0; j < calibrationNumbers; j++)
                {
                    calibrations[j] = new DataTypes_.VUCalibrationData_();
                    // Record j starts at i + j*167; record 2, for example, starts 334 bytes after
                    // the count byte.
                    calibrations[j].FillVUCalibrationData(tempVUData.Skip(i + j * 167).Take(167).ToArray());
                }
                i += calibrationNumbers * 167;
            }
            // The trailing 128 bytes are not length-checked. If fewer remain, the returned index
            // lies past the end, which also ends the caller's loop.
            i += 128;
            return i;
        }

        /// <summary>
        /// Expects, after the two tag bytes, a big-endian 16-bit block count, count × 64 bytes of
        /// speed blocks, and 128 trailing bytes. It returns the index just past them.
        /// </summary>
        private int ReadDetailedSpeed(int index)
        {
            int i = index + 2;
            if (tempVUData.Length - i < 2)
                return tempVUData.Length;
            // High byte first: bytes 0x01 0x2C give 256 + 44 = 300 blocks, which means 300*64 =
            // 19200 bytes of speed data. The maximum of 65535 blocks times 64 still fits in an
            // int.
            int detailedSpeedBlocks = tempVUData[i] * 256 + tempVUData[i + 1];
            i += 2;
            if (detailedSpeedBlocks != 0)
            {
                // A count larger than the remaining data stops parsing, and detailesSpeeds is not
                // touched.
                if (detailedSpeedBlocks * 64 > tempVUData.Length - i)
                    return tempVUData.Length;
                detailesSpeeds = new DataTypes_.VUDetailedSpeed_[detailedSpeedBlocks];

                for (int j = 0; j < detailedSpeedBlocks; j++)
                {
                    detailesSpeeds[j] = new DataTypes_.VUDetailedSpeed_();
                    detailesSpeeds[j].FillDetailedSpeed(tempVUData.Skip(i + j * 64).Take(64).ToArray());
                }
            }
            // With a zero count this adds nothing, and detailesSpeeds keeps its earlier value. The
            // following 128 bytes are skipped without a length check, like in ReadTechnicalData.
            i += detailedSpeedBlocks * 64;
            i += 128;
            return i;
        }
    }
}
