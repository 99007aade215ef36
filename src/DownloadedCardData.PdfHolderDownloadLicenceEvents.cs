/*
 * Draws parts of a card-download report onto a PdfSharp page: the card holder's identification
 * (driver or workshop), the card download record (driver or workshop), driving licence details,
 * and a ruled table of events. Each section method gets the page, an XGraphics already bound to it
 * and a top-left position. It draws a CadetBlue title, then one label/value row per item, with a
 * thin vertical rule and short horizontal ticks joining the rows. Values come from fields of this
 * DownloadedCardData object and are turned into text by the f helper before drawing. All methods
 * return void, so callers must know each section's height to place whatever follows it.
 */
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace SmartCardCleaner
{
    /// <summary>
    /// Represents the complete data of a driver or workshop card download.
    /// </summary>
    /// <remarks>Class represents a data object depending on the VU download (card type and present data).</remarks>
    partial class DownloadedCardData
    {
        /// <summary>
        /// Writes the data of the driver card holder identification data to the PDFDocument.
        /// </summary>
        private void WritePDFDriverCardHolderIdentification(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Each section method here uses the same layout. The 10 pt title sits at startIndexY
            // and the first row starts 15 points lower. Each row is 10 points tall, with the bold
            // red label at startIndexX + 10 and the black value at startIndexX + 200, so a label
            // must fit in about 190 points to stay clear of its value.
            string strBuffer = "";

            // Three fonts are used: 10 pt regular for the section title, 8 pt bold for labels and
            // 8 pt regular for values. Unicode encoding lets holder names and addresses with
            // characters outside the standard single-byte set be drawn.
            XFont font_1_2 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_title = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_value = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            // The XRect spans a full page size from the given corner; with TopLeft alignment only
            // its top-left corner decides where the text starts.
            gfx.DrawString(Language.pdf.pdfId_driverCardHolderIdentification, font_1_2, XBrushes.CadetBlue,
                new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            // A 15-point gap separates the title from the first row, leaving room for the 10 pt
            // title text.
            startIndexY += 15;

            // The vertical rule runs from the first row's top down to the last row's tick. Four
            // rows 10 points apart put the ticks at +6, +16, +26 and +36, so the length 36 must
            // change whenever a row is added or removed.
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY),
                (startIndexX + 4), (startIndexY + 36));
            // Each row starts with a tick from x+4 to x+8, 6 points below the row's top, which
            // links the vertical rule to that row's label.
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // Only the element at index 1 of what f.Name returns is shown. It is prefixed with ":
            // " so that every value reads as a continuation of its label.
            strBuffer = ": " + f.Name(driverCardHolder.cardHolderName.surname)[1];
            gfx.DrawString(Language.pdf.pdfId_holderSurname, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            // Moves to the next row; the following tick, label and value all use the updated Y.
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // First names follow the same f.Name index-1 pattern as the surname, read from the
            // same cardHolderName.
            strBuffer = ": " + f.Name(driverCardHolder.cardHolderName.firstNames)[1];
            gfx.DrawString(Language.pdf.pdfId_holderFirstNames, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The birth date is formatted by f.Datef and used whole, with no indexing.
            strBuffer = ": " + f.Datef(driverCardHolder.cardHolderBirthDate);
            gfx.DrawString(Language.pdf.pdfId_cardHolderBirthDate, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The preferred language text comes from f.Language and is used whole.
            strBuffer = ": " + f.Language(driverCardHolder.cardHolderPreferredLanguage);
            gfx.DrawString(Language.pdf.pdfId_cardHolderPreferredLanguage, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            // The section ends 55 points below the starting Y (15 for the title plus four 10-point
            // rows). Changes to the startIndexY parameter are not passed back, so the caller keeps
            // its own Y position.
            startIndexY += 10;
        }

        /// <summary>
        /// Writes the data of the workshop card holder identification data to the PDFDocument.
        /// </summary>
        private void WritePDFWorkshopCardHolderIdentification(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Uses the same layout as the driver version but with five rows: workshop name,
            // workshop address, holder surname, holder first names and preferred language.
            string strBuffer = "";

            XFont font_1_2 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_title = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_value = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfId_workshopCardHolderIdentification, font_1_2, XBrushes.CadetBlue,
                new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 15;

            // Five rows put the ticks at +6, +16, +26, +36 and +46, which sets the rule length to
            // 46. The total section height is 15 + 5 × 10 = 65 points.
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY),
                (startIndexX + 4), (startIndexY + 46));
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The workshop name and address both go through f.Name and show only index 1, like the
            // holder names below.
            strBuffer = ": " + f.Name(workshopCardHolder.workshopName)[1];
            gfx.DrawString(Language.pdf.pdfId_workshopName, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            strBuffer = ": " + f.Name(workshopCardHolder.workshopAddress)[1];
            gfx.DrawString(Language.pdf.pdfId_workshopAddress, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The holder's name is read from cardHolderName inside workshopCardHolder, in the same
            // way the driver version reads it from driverCardHolder.
            strBuffer = ": " + f.Name(workshopCardHolder.cardHolderName.surname)[1];
            gfx.DrawString(Language.pdf.pdfId_holderSurname, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            strBuffer = ": " + f.Name(workshopCardHolder.cardHolderName.firstNames)[1];
            gfx.DrawString(Language.pdf.pdfId_holderFirstNames, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The preferred language uses the same f.Language call as the driver section, so both
            // holder types print it identically.
            strBuffer = ": " + f.Language(workshopCardHolder.cardHolderPreferredLanguage);
            gfx.DrawString(Language.pdf.pdfId_cardHolderPreferredLanguage, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;
        }

        /// <summary>
        /// Writes the card download data of a driver card to the PDFDocument.
        /// </summary>
        private void WritePDFCardDownloadDriver(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // This is a single-row section that shows the last card download time from
            // cardDownload; its total height is 25 points.
            string strBuffer = "";

            XFont font_1_2 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_title = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_value = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfCD, font_1_2, XBrushes.CadetBlue,
                new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 15;

            // With only one row, the vertical rule reaches just the single tick at +6, and the two
            // lines together form an L shape.
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY),
                (startIndexX + 4), (startIndexY + 6));
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // f.TimeReal formats lastCardDownload. The same helper formats the begin and end times
            // in the event table, so the time text looks the same across the report.
            strBuffer = ": " + f.TimeReal(cardDownload.lastCardDownload);
            gfx.DrawString(Language.pdf.pdfCD_lastCardDownload, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 10;
        }

        /// <summary>
        /// Writes the card download data of a workshop card to the PDFDocument.
        /// </summary>
        private void WritePDFCardDownloadWorkshop(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // The workshop variant reuses the title Language.pdf.pdfCD but shows a calibration
            // count from cardDownloadWorkshop instead of a time.
            string strBuffer = "";

            XFont font_1_2 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_title = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_value = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfCD, font_1_2, XBrushes.CadetBlue,
                new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            startIndexY += 15;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY),
                (startIndexX + 4), (startIndexY + 6));
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The count is passed through f.Byte2Int and concatenated after ": ". The section is
            // one row, 25 points in total, and Y is not advanced after it.
            strBuffer = ": " + f.Byte2Int(cardDownloadWorkshop.noOfCalibrationSinceDownload);
            gfx.DrawString(Language.pdf.pdfCD_noOfCalibrationsSinceDownload, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
        }

        ///<summary>
        ///Writes the driving licence info to the PDFDocument
        ///</summary>
        private void WritePDFDrivingLicenceInfo(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Three rows follow the title: issuing authority name, issuing nation and licence
            // number.
            string strBuffer = "";

            XFont font_1_2 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_title = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font_2_2_value = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfDLI, font_1_2, XBrushes.CadetBlue,
                new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            startIndexY += 15;

            // Three rows put the ticks at +6, +16 and +26, so the rule is 26 long and the section
            // is 15 + 3 × 10 = 45 points tall.
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY),
                (startIndexX + 4), (startIndexY + 26));
            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The authority name follows the same f.Name index-1 pattern as the holder and
            // workshop names.
            strBuffer = ": " + f.Name(drivingLicenceInfo.drivingLicenceIssuingAuthorityName)[1];
            gfx.DrawString(Language.pdf.pdfDLI_drivingLicenceIssuingAuthorityName, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The issuing nation goes through f.NationNumeric, the same helper used for the
            // registration nation column of the event table.
            strBuffer = ": " + f.NationNumeric(drivingLicenceInfo.drivingLicenceIssuingNation);
            gfx.DrawString(Language.pdf.pdfDLI_drivingLicenceIssuingNation, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            startIndexY += 10;

            gfx.DrawLine(
                XPens.CadetBlue,
                (startIndexX + 4), (startIndexY + 6),
                (startIndexX + 8), (startIndexY + 6));
            // The licence number text comes from f.DrivingLicenceNumber and is used whole, unlike
            // the name fields.
            strBuffer = ": " + f.DrivingLicenceNumber(drivingLicenceInfo.drivingLicenceNumber);
            gfx.DrawString(Language.pdf.pdfDLI_drivingLicenceNumber, font_2_2_title, XBrushes.Red,
                new XRect((startIndexX + 10), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((startIndexX + 200), startIndexY, pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
        }

        /// <summary>
        /// Writes a header row to the event list part
        /// </summary>
        private void WritePDFEventsHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Column edges are fixed page x values, not offsets from startIndexX: number 8–24,
            // event type 24–224, begin time 224–299, end time 299–374, registration nation 374–499
            // and registration number 499–590. WritePDFEventsData draws the same edges, so any
            // column change must be made in both methods.
            var font_2_2_title = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            // The number column from 8 to 24 gets its borders but no title text; each data row
            // fills it with the row number.
            gfx.DrawLine(XPens.DarkGray, (8), (startIndexY), (8), (startIndexY + 10));
            gfx.DrawLine(XPens.DarkGray, (24), (startIndexY), (24), (startIndexY + 10));
            // Each column title starts 1 point to the right of its left border, at 25, 225, 300,
            // 375 and 500.
            gfx.DrawString(Language.pdf.pdfED_eventType, font_2_2_title, XBrushes.Red,
                new XRect((25), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, (224), (startIndexY), (224), (startIndexY + 10));
            gfx.DrawString(Language.pdf.pdfED_eventBeginTime, font_2_2_title, XBrushes.Red,
                new XRect((225), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, (299), (startIndexY), (299), (startIndexY + 10));
            gfx.DrawString(Language.pdf.pdfED_eventEndTime, font_2_2_title, XBrushes.Red,
                new XRect((300), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, (374), (startIndexY), (374), (startIndexY + 10));
            gfx.DrawString(Language.pdf.pdfED_registrationNation, font_2_2_title, XBrushes.Red,
                new XRect((375), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, (499), (startIndexY), (499), (startIndexY + 10));
            gfx.DrawString(Language.pdf.pdfED_registrationNumber, font_2_2_title, XBrushes.Red,
                new XRect((500), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            // The right border at 590 closes the last column; it matches the end x of the
            // horizontal lines below.
            gfx.DrawLine(XPens.DarkGray, (590), (startIndexY), (590), (startIndexY + 10));

            // The top border and bottom border span the full table width. The bottom border at
            // startIndexY + 10 also serves as the top edge of the first data row.
            gfx.DrawLine(XPens.DarkGray, (8), (startIndexY), (590), (startIndexY));
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, (8), (startIndexY), (590), (startIndexY));
        }

        /// <summary>
        /// Writes a row of data to the event list
        /// </summary>
        private void WritePDFEventsData(PdfPage pdfPage, XGraphics gfx, DataTypes_.EventData_ eventData, int number, int startIndexY)
        {
            // Draws one 10-point row at startIndexY with its vertical borders and only a bottom
            // border. It relies on the line above, either the header's bottom or the previous
            // row's bottom, as its top edge. The caller must therefore place the first row at the
            // header's Y + 10 and each later row 10 points lower; any gap leaves a row without a
            // top border.
            string strBuffer = "";

            var font_2_2_value = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, (8), (startIndexY), (8), (startIndexY + 10));
            // number is zero-based, so number 0 prints "1". The text starts at x = 10, 2 points
            // inside the left border at 8.
            gfx.DrawString(((number + 1).ToString()), font_2_2_value, XBrushes.Black,
                new XRect((10), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, (24), (startIndexY), (24), (startIndexY + 10));
            // The event type text from f.EventFaultType goes in the widest column, which is 200
            // points from 24 to 224.
            strBuffer = f.EventFaultType(eventData.eventType);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((25), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, (224), (startIndexY), (224), (startIndexY + 10));
            // The begin and end times each get a 75-point column and are formatted by f.TimeReal.
            strBuffer = f.TimeReal(eventData.eventBeginTime);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((225), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, (299), (startIndexY), (299), (startIndexY + 10));
            strBuffer = f.TimeReal(eventData.eventEndTime);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((300), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, (374), (startIndexY), (374), (startIndexY + 10));
            // The registration nation uses f.NationNumeric on the nation field of
            // eventVehicleRegistration.
            strBuffer = f.NationNumeric(eventData.eventVehicleRegistration.nation);
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((375), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, (499), (startIndexY), (499), (startIndexY + 10));
            // Only the element at index 1 of what f.VehicleRgistrationNumber returns is shown. Its
            // column is 91 points wide, from 499 to 590.
            strBuffer = f.VehicleRgistrationNumber(eventData.eventVehicleRegistration.number)[1];
            gfx.DrawString(strBuffer, font_2_2_value, XBrushes.Black,
                new XRect((500), (startIndexY), pdfPage.Width, pdfPage.Height),
                XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, (590), (startIndexY), (590), (startIndexY + 10));

            // The bottom border drawn here at startIndexY + 10 becomes the top edge of the next
            // row placed 10 points lower.
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, (8), (startIndexY), (590), (startIndexY));
        }
    }
}
