/*
 * Draws the VU identification and paired-sensor details held by this DownloadedVUData onto a PDF
 * page as two titled blocks, using PDFsharp drawing calls on the supplied XGraphics. Each row
 * pairs a localized label from LanguagePDF.pdfTechnical, drawn in red, with a value that the
 * helper f formats from the vuIdentification or sensorPaired fields, drawn in black after a colon.
 * A running Y coordinate, advanced by fixed steps, places every row. CadetBlue tree lines join the
 * rows to their block titles, and their lengths are fixed numbers that match the current row count
 * and spacing.
 */
namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {
        /// <summary>
        /// Lays out every row relative to startIndexX and startIndexY: block titles sit at the X
        /// origin, first-level labels at X+10, nested labels at X+20, and all values line up in one
        /// column at X+200. startIndexY is reused as the moving row cursor.
        /// </summary>
        void WritePDFTechnicalData(
                                    PdfSharp.Pdf.PdfPage pdfPage,
                                    PdfSharp.Drawing.XGraphics gfx,
                                    int number, int startIndexX, int startIndexY
                                    )
        {
            // Holds the formatted value of the current row; each row overwrites it before drawing.
            string str = "";

            //General
            #region GENERAL
            PdfSharp.Drawing.XFont XFont_Title = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Bold, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default));
            // Titles and contents share the same face and 8-point size and differ only in weight.
            // Unicode encoding lets translated labels and decoded card strings use characters
            // outside a single-byte code page.
            PdfSharp.Drawing.XFont XFont_Content = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Regular, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default));




            // Block title in CadetBlue at the unchanged origin. Each rectangle passed to
            // DrawString only anchors the text's top-left corner at its X and Y; the page-sized
            // width and height just leave room for the text.
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuIdentification, XFont_Title, PdfSharp.Drawing.XBrushes.CadetBlue,
                new PdfSharp.Drawing.XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Vertical trunk of the identification tree, drawn before the rows exist, so its end
            // is computed ahead of time. With title Y = T, the rows land at T+15, T+25 and so on
            // up to the approval row at T+135. That row's tick sits at T+135+6 = T+141, which is
            // where the trunk ends. Adding, removing or respacing rows without changing 141 leaves
            // the trunk short or overhanging.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 10, startIndexX + 4, startIndexY + 141);
            // The title row takes 15 units, while every later row takes 10.
            startIndexY += 15;
            // Short horizontal tick from the trunk at X+4 to X+8, six units below the row top so
            // it meets the middle of the 8-point text line.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Only element [1] of the array returned by f.Name is printed; element [0] is not
            // drawn here.
            str = ": " + f.Name(vuIdentification.vuManufacturerName)[1];
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuManufacturerName, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Every value goes in the column at X+200 whatever the label length, so labels longer
            // than about 190 units would run into their values.
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Each row advances the cursor by 10 units, slightly more than the 8-point font
            // height.
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.Name(vuIdentification.vuManufacturerAddress)[1];
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuManufacturerAddress, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The part number goes through its own formatter, f.VUPartNumber, not f.Name.
            str = ": " + f.VUPartNumber(vuIdentification.vuPartNumber);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuPartNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Serial-number heading with no value of its own; its four parts follow as nested
            // rows.
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuSerialNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // The nested branch starts at the row below the heading.
            startIndexY += 10;
            // Secondary trunk at X+14 for the four nested serial rows. Starting at row Y = S, the
            // nested rows sit at S, S+10, S+20 and S+30, and the last tick is at S+36, which is
            // the line's end point.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 36);
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // f.ExtendedSerialNumber must return at least four strings, because indices 0 to 3 are
            // read below; a shorter array throws IndexOutOfRangeException. The same variable is
            // reused later for the sensor's serial number.
            string[] extSerial = f.ExtendedSerialNumber(vuIdentification.vuSerialNumber);
            // Nested labels move 10 units right to X+20, under the secondary trunk.
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_serialNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Element [0] is the value shown against the serial-number label.
            gfx.DrawString(": " + extSerial[0], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_monthYear, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Element [1] fills the month/year row.
            gfx.DrawString(": " + extSerial[1], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_type, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Element [2] fills the type row.
            gfx.DrawString(": " + extSerial[2], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_manufacturerCode, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Element [3] fills the manufacturer-code row, the last of the four parts.
            gfx.DrawString(": " + extSerial[3], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            // Back at the first level: the tick returns to the main trunk at X+4.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Software heading with two nested rows below it and no value of its own.
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuSoftwareIndetification, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            // Secondary trunk for the two software rows. It runs 16 units, from the version row at
            // Y to the installation-date tick at Y+10+6.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 16);
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // The software version is read from the nested vuSoftwareIdentification structure, so
            // that member must be populated.
            str = ": " + f.VUSoftwareVersion(vuIdentification.vuSoftwareIdentification.vuSoftwareVersion);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuSoftwareVersion, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // Dates pass through f.TimeReal, the formatter also used for the manufacturing date
            // and the sensor pairing date.
            str = ": " + f.TimeReal(vuIdentification.vuSoftwareIdentification.vuSoftInstallationDate);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuSoftInstallationDate, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // First-level row again after the nested software rows.
            str = ": " + f.TimeReal(vuIdentification.vuManufacturingDate);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuManufacturingDate, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // f.ApprovalNumber also formats the sensor approval number further down, so both
            // approval values share one format.
            str = ": " + f.ApprovalNumber(vuIdentification.vuApprovalNumber);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_vuApprovalNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);

            // The 30-unit step leaves a gap between the identification block and the paired-sensor
            // block. From the approval row at T+135, the sensor title lands at T+165.
            startIndexY += 30;
            // Trunk of the sensor tree, computed the same way as the first one. With title Y = P,
            // the seven rows sit at P+15 through P+75, and the last tick is at P+75+6 = P+81.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 10, startIndexX + 4, startIndexY + 81);
            // Second block title, in CadetBlue like the first, marking the start of the
            // sensorPaired data.
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_sensorPaired, XFont_Title, PdfSharp.Drawing.XBrushes.CadetBlue,
                new PdfSharp.Drawing.XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // The same 15-unit title step as the first block.
            startIndexY += 15;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_sensorSerialNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            // Secondary trunk for the four nested sensor serial rows, with the same 36-unit span
            // as the VU serial branch because the row count and spacing are the same.
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 36);
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // Overwrites the VU serial parts. The VU rows are already drawn, so their values are
            // not needed any more, and the same four-element requirement applies.
            extSerial = f.ExtendedSerialNumber(sensorPaired.sensorSerialNumber);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_serialNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // The sensor serial parts use the same label order and indices as the VU serial rows
            // above.
            gfx.DrawString(": " + extSerial[0], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_monthYear, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(": " + extSerial[1], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_type, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(": " + extSerial[2], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_manufacturerCode, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(": " + extSerial[3], XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Back to first-level rows for the sensor's approval number and first pairing date.
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Uses the same approval formatter as the VU approval number.
            str = ": " + f.ApprovalNumber(sensorPaired.sensorApprovalNumber);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_sensorApprovalNumber, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(PdfSharp.Drawing.XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The first pairing date is the last row of the block; its tick at +6 is the end point
            // of the sensor trunk.
            str = ": " + f.TimeReal(sensorPaired.sensorPairingDateFirst);
            gfx.DrawString(LanguagePDF.pdfTechnical.pdfT_sensorPairingDateFirst, XFont_Title, PdfSharp.Drawing.XBrushes.Red,
                new PdfSharp.Drawing.XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(str, XFont_Content, PdfSharp.Drawing.XBrushes.Black,
                new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height),
                PdfSharp.Drawing.XStringFormats.TopLeft);
            // Moves the cursor one row past the last line drawn. startIndexY is a by-value int
            // parameter, so this new position stays inside the method.
            startIndexY += 10;
            #endregion
        }
    }
}
