/*
 * Draws parts of a PDF report for downloaded vehicle-unit data with PdfSharp's XGraphics: an
 * overview block laid out as an indented tree of label/value rows, the header of a company-lock
 * table, and one row of that table per call. Field values come from the class's overview data or a
 * CompanyLock_ record and are turned into text by the f helper before drawing. The lock header and
 * the lock rows use the same absolute column borders at x 8, 24, 149, 399 and 590, so they line up
 * into one grid. Each method takes its start row by value and returns nothing, so the caller
 * positions each block: the header is 40 units tall and each data row is 30.
 */
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {
        /// <summary>
        /// Rows are 10 units apart, and their indent shows tree depth: labels start at X+10, X+20
        /// or X+30, and vertical trunks at X+4, X+14 or X+24 join them through 4-unit ticks. Every
        /// value is drawn at X+200 so all values share one column. Each trunk's length is 10 ×
        /// (rows it spans − 1) + 6, so it ends exactly at the tick of the last row it serves.
        /// </summary>
        private void WritePDFOverview(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Reused for the ": "-prefixed value text of each row in turn.
            string s = "";

            // Every font embeds with WinAnsi encoding, so characters outside that code page will
            // not print as written.
            XFont _font_10_r = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi, PdfFontEmbedding.Always));
            // Bold 8-point font for the red labels; the regular 8-point font below is for the
            // black values.
            XFont _font_08 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.WinAnsi, PdfFontEmbedding.Always));
            XFont _font_08_0 = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi, PdfFontEmbedding.Always));
            // The layout rectangle only fixes the top-left anchor; it is sized to the whole page
            // so the text is never clipped.
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO, _font_10_r, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // A 15-unit gap separates the title from the first row, and all later rows step by 10.
            startIndexY += 15;
            // The top-level trunk spans 96 units. With the first row at Y0, the top-level rows
            // fall at Y0, +10, +40, +50, +80 and +90, and the last tick is at Y0+96, so the line
            // stops exactly there.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY, startIndexX + 4, startIndexY + 96);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // This is the pattern for every row: a tick at row top + 6 joins the nearest trunk,
            // then a red label, then the black value.
            s = ": " + f.VehicleIdentificationNumber(overview.vehicleIdentificationNumber);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_vehicleIdentificationNumber, _font_08, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // A group row has a label but no value; its children follow on a trunk one indent
            // deeper.
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_vehicleRegistrationIdentification, _font_08, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // The length of 16 covers two children: the ticks at Y+6 and Y+16.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            s = ": " + f.NationNumeric(overview.vehicleRegistrationIndetification.nation);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_registrationNation, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // Only element 1 of the returned result is printed; the same indexing is used for
            // f.Name below.
            s = ": " + f.VehicleRgistrationNumber(overview.vehicleRegistrationIndetification.number)[1];
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_registrationNumber, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Top-level row again, so the tick returns to the X+4 trunk.
            s = ": " + f.TimeReal(overview.currentDateTime);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_currentDateTime, _font_08, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_vuDownloadablePeriod, _font_08, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // The length of 16 spans the two children, the minimum and maximum downloadable times.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            s = ": " + f.TimeReal(overview.minDownloadableTime);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_minDownloadableTime, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            s = ": " + f.TimeReal(overview.maxDownloadableTime);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_maxDownloadableTime, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // This is the last row whose tick hangs on the 96-unit top-level trunk, apart from the
            // download-activity group row that follows.
            s = ": " + f.CardSlotsStatus(overview.cardSlotsStatus);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_cardSlotsStatus, _font_08, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_vuDownloadActivityData, _font_08, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // The 56 units run from the downloading-time row through the three nested card rows to
            // the company/workshop-name tick, which is 5 rows × 10 + 6.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 56);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            s = ": " + f.TimeReal(overview.downloadingTime);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_downloadingTime, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // The card-number group adds a third indent level at X+24/X+30 for its three fields.
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_fullCardNumber, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // The length of 26 reaches the third child's tick: 2 × 10 + 6.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 24, startIndexY, startIndexX + 24, startIndexY + 26);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 24, startIndexY + 6, startIndexX + 28, startIndexY + 6);
            s = ": " + f.EquipmentType(overview.fullCardNumber.cardType);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_cardType, _font_08, XBrushes.Red, new XRect(startIndexX + 30, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 24, startIndexY + 6, startIndexX + 28, startIndexY + 6);
            s = ": " + f.NationNumeric(overview.fullCardNumber.cardIssuingMemberState);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_cardIssuingMemberState, _font_08, XBrushes.Red, new XRect(startIndexX + 30, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 24, startIndexY + 6, startIndexX + 28, startIndexY + 6);
            // The card type is passed along with the number, matching how the lock rows format
            // card numbers.
            s = ": " + f.CardNumber(overview.fullCardNumber.cardNumber, overview.fullCardNumber.cardType);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfO_cardNumber, _font_08, XBrushes.Red, new XRect(startIndexX + 30, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // Back to the X+14 trunk: the name is a sibling of the card-number group, not a child
            // of it.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            s = ": " + f.Name(overview.companyOrWorkshopName)[1];
            gfx.DrawString(LanguagePDF.pdfOverview.pdfo_companyOrWorkshopName, _font_08, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(s, _font_08_0, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
        }

        /// <summary>
        /// Draws a 40-unit header band whose columns are the row number, the lock in/out times, the
        /// company name/address, and the company card fields. All x positions are absolute page
        /// coordinates, and the lock rows reuse them.
        /// </summary>
        private void WritePDFCompanyLocksHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Only the bold font is needed, because the header holds labels only.
            XFont _font_08 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.WinAnsi, PdfFontEmbedding.Always));
            // The top border spans the full table width, from x 8 to x 590.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 40);
            // The strip between x 8 and x 24 holds the row number in data rows; the header leaves
            // it empty.
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_lockTime, _font_08, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // This underline separates the group title from its two sub-labels at +15 and +25, and
            // ends at the next column border (149).
            gfx.DrawLine(XPens.DarkGray, 25, startIndexY + 10, 149, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_lockInTime, _font_08, XBrushes.Red, new XRect(25, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_lockOutTime, _font_08, XBrushes.Red, new XRect(25, startIndexY + 25, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 149, startIndexY, 149, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_companyInfo, _font_08, XBrushes.Red, new XRect(150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // The same title/underline/sub-label layout is used for the company column, which runs
            // from 150 to 399.
            gfx.DrawLine(XPens.DarkGray, 150, startIndexY + 10, 399, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_companyName, _font_08, XBrushes.Red, new XRect(150, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_companyAddress, _font_08, XBrushes.Red, new XRect(150, startIndexY + 25, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 399, startIndexY, 399, startIndexY + 40);
            // The card column stacks its three sub-labels at +10, +20 and +30, directly under the
            // underline with no extra gap. Its vertical order matches the three values in each
            // data row.
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_companyCardNumber, _font_08, XBrushes.Red, new XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 400, startIndexY + 10, 590, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_cardType, _font_08, XBrushes.Red, new XRect(400, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_cardIssuingMemberState, _font_08, XBrushes.Red, new XRect(400, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCLD_cardNumber, _font_08, XBrushes.Red, new XRect(400, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // The right border at 590 closes the band that the top border opened.
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 40);
            // Moves down to the band's bottom edge; the closing horizontal line is drawn there.
            startIndexY += 40;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws one 30-unit table row at startIndexY, using the column borders of
        /// WritePDFCompanyLocksHeader. number is zero-based and printed one higher, so number 0
        /// shows "1". To stack rows, the caller advances Y by 30 for each one.
        /// </summary>
        private void WritePDFCompanyLocksData(PdfPage pdfPage, XGraphics gfx, DataTypes_.CompanyLock_ companyLock, int number, int startIndexY)
        {
            string str = "";
            XFont _font_08_0 = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi, PdfFontEmbedding.Always));
            // Vertical borders span only this row's 30 units, so they join up with the borders of
            // adjacent rows.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 30);
            // Placed at +10 to sit near the vertical middle of the 30-unit row.
            gfx.DrawString((number + 1).ToString(), _font_08_0, XBrushes.Black, new XRect(9, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 30);
            // The lock-in time sits at +5 and the lock-out time at +15, starting at x 27 so the
            // text clears the border at 24.
            str = f.TimeReal(companyLock.lockInTime); 
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(27, startIndexY + 5, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            str = f.TimeReal(companyLock.lockOutTime);
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(27, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 149, startIndexY, 149, startIndexY + 30);
            // As in the overview, only element 1 of f.Name's result is drawn, for both the name
            // and the address.
            str = f.Name(companyLock.companyName)[1];
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(150, startIndexY + 5, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            str = f.Name(companyLock.companyAddress)[1];
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(150, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 399, startIndexY, 399, startIndexY + 30);
            // The card type, issuing state and number are stacked at +0, +10 and +20, in the same
            // order as the header's three card sub-labels.
            str = f.EquipmentType(companyLock.companyCardNumber.cardType);
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            str = f.NationNumeric(companyLock.companyCardNumber.cardIssuingMemberState);
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(400, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            str = f.CardNumber(companyLock.companyCardNumber.cardNumber, companyLock.companyCardNumber.cardType);
            gfx.DrawString(str, _font_08_0, XBrushes.Black, new XRect(400, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // The right border closes the row at the table's outer edge, 590.
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 30); 
            startIndexY += 30;
            // This bottom line sits at startIndexY + 30, where the next row's top begins if the
            // caller steps by 30.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
    }
}
