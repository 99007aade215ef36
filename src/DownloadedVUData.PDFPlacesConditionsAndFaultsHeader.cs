/*
 * Draws ruled tables onto a PdfSharp page: a header and a data row for place entries tied to a
 * card, a header and a data row for timed condition entries, and a header for fault records. Each
 * method rules its block with dark gray lines at fixed x positions between 8 and 590 points.
 * Header labels are bold red and row values are regular black, all in 8-point text. No method
 * returns the next y, so the caller must advance its own y by the block height: 40 or 30 for the
 * place table, 10 for either condition block, and 50 for the fault header. Headers rule their own
 * top edge but data rows rule only their bottom edge, so each row relies on the header or the row
 * above it for its top border.
 */
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using SmartCardCleaner.DataTypes_;
using SmartCardCleaner.LanguagePDF;

namespace SmartCardCleaner
{
    internal partial class DownloadedVUData
    {
    #region PDF
        #region Additional Functions
        /// <summary>
        /// Draws the 40-point header of the place table: a blank number column from 8 to 24, then
        /// dividers at 124, 199, 374, 449, 524 and 590, with the first data column holding a stack
        /// of four labels.
        /// </summary>
        private void WritePDFPlaceDailyWorkPeriodsHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            XFont xFontPageHeader = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 40);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 40);

            // Labels sit one point right of their divider, at 25 after 24. The rectangle is
            // page-sized and anchored at its top-left, so it only places the text and does not
            // confine it to the column.
            gfx.DrawString(pdfActivities.pdfP_fullCardNumber, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // A short rule under the first label, spanning only this column from 24 to 124, sets
            // it apart as the title over the three labels below it. Those three labels match the
            // three lines the data row prints in this column.
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY + 10, 124, startIndexY + 10);
            gfx.DrawString(pdfActivities.pdfP_cardType, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfActivities.pdfP_cardIssuingMemberState, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfActivities.pdfP_cardNumber, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 40);
            gfx.DrawString(pdfActivities.pdfP_entryTime, xFontPageHeader, XBrushes.Red, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 199, startIndexY, 199, startIndexY + 40);
            gfx.DrawString(pdfActivities.pdfP_entryTypeDailyWorkPeriod, xFontPageHeader, XBrushes.Red, new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 374, startIndexY, 374, startIndexY + 40);
            gfx.DrawString(pdfActivities.pdfP_dailyWorkPeriodCountry, xFontPageHeader, XBrushes.Red, new XRect(375, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 449, startIndexY, 449, startIndexY + 40);
            gfx.DrawString(pdfActivities.pdfP_dailyWorkPeriodRegion, xFontPageHeader, XBrushes.Red, new XRect(450, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 524, startIndexY, 524, startIndexY + 40);
            gfx.DrawString(pdfActivities.pdfP_vehicleOdometerValue, xFontPageHeader, XBrushes.Red, new XRect(525, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 40);

            // Only the local copy moves; the caller's y is unchanged, so the caller must add 40
            // itself before drawing the first row.
            startIndexY += 40;

            // Bottom rule of the header, which also serves as the top border of the first data
            // row.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
        /// <summary>
        /// Draws one 30-point row of the place table on the same dividers as its header. The card
        /// column takes three lines at offsets 0, 10 and 20, while every other column prints one
        /// line at offset 10, level with the row number.
        /// </summary>
        private void WritePDFPlaceDailyWorkPeriodsData(PdfPage pdfPage, XGraphics gfx, VUPlaceDailyWorkPeriodData_ place, int number, int startIndexY)
        {
            string tempString = "";
            XFont xFontData = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 30);
            // number is zero-based and is printed plus one, so index 0 shows as 1. At offset 10 it
            // sits on the middle of the row's three text lines.
            gfx.DrawString((number + 1).ToString(), xFontData, XBrushes.Black, new XRect(9, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 30);
            // The card column's three lines are card type, issuing state and card number, and the
            // card number call also receives the card type.
            tempString = f.EquipmentType(place.fullCardNumber.cardType);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            tempString = f.NationNumeric(place.fullCardNumber.cardIssuingMemberState);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(25, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            tempString = f.CardNumber(place.fullCardNumber.cardNumber, place.fullCardNumber.cardType);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(25, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 30);
            // Each value is turned into text by its call on f and drawn one point past the divider
            // to its left, e.g. the entry time at 125 after the divider at 124.
            tempString = f.TimeReal(place.entryTime);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(125, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 199, startIndexY, 199, startIndexY + 30);
            tempString = f.EntryTypeDailyWorkPeriod(place.entryTypeDailyWorkPeriod);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(200, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 374, startIndexY, 374, startIndexY + 30);
            tempString = f.NationNumeric(place.dailyWorkPeriodCountry);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(375, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 449, startIndexY, 449, startIndexY + 30);
            tempString = f.RegionNumeric(place.dailyWorkPeriodRegion);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(450, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 524, startIndexY, 524, startIndexY + 30);
            tempString = f.OdometerShort(place.vehicleOdometerValue);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(525, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 30);


            // Moves only the local y, so the caller must step its own y by 30 per row. The rule
            // drawn next is this row's bottom border and the next row's top border.
            startIndexY += 30;

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
        /// <summary>
        /// Draws the 10-point header of the condition table. After the blank number column from 8
        /// to 24, it has just two data columns: 24 to 124 and 124 to 590.
        /// </summary>
        private void WritePDFSpecificConditionsHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            XFont xFontPageHeader = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);

            // Both labels sit at the top of the block with no extra offset, since this header is a
            // single text line tall.
            gfx.DrawString(pdfActivities.pdfSC_entryTime, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 10);
            gfx.DrawString(pdfActivities.pdfSC_specificConditionType, xFontPageHeader, XBrushes.Red, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);
           
            // Local only; the caller must add 10 to reach the first row.
            startIndexY += 10;

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

        }
        /// <summary>
        /// Draws one 10-point condition row on the dividers of its header: the row number, the
        /// entry time and the condition type, all on a single line.
        /// </summary>
        private void WritePDFSpecificConditionsData(PdfPage pdfPage, XGraphics gfx, SpecificConditions_ specificCondition, int number, int startIndexY)
        {
            string tempString = "";
            XFont xFontData = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            // Shown as number plus one, so zero-based index 0 prints as 1. Unlike the place row,
            // it needs no vertical offset because the row is one line tall.
            gfx.DrawString((number + 1).ToString(), xFontData, XBrushes.Black, new XRect(9, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);
            tempString = f.TimeReal(specificCondition.entryTime);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 10);
            tempString = f.SpecificConditionType(specificCondition.specificConditionType);
            gfx.DrawString(tempString, xFontData, XBrushes.Black, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // As with the place row, the caller must advance its own y by 10. The bottom rule
            // drawn next doubles as the next row's top border.
            startIndexY += 10;

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
        /// <summary>
        /// Draws the 50-point header of the fault table. After the blank number column from 8 to
        /// 24, one column from 24 to 199 describes the fault, and four 100-point columns with
        /// dividers at 199, 299, 399 and 499 up to 590 describe a card each.
        /// </summary>
        private void WritePDFFaultsHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            XFont xFontPageHeader = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 50);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 50);
            // A rule 10 points down, running from 24 to 590, splits off the top line, where each
            // column's title sits, from the lines of sub-labels below it.
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY+10 , 590, startIndexY + 10);

            // The first column stacks its title and four sub-labels at offsets 0 to 40, filling
            // all five lines of the 50-point block.
            gfx.DrawString(pdfEventsAndFaults.pdfF, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_faultType, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_faultRecordPurpose, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_faultBeginTime, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_faultEndTime, xFontPageHeader, XBrushes.Red, new XRect(25, startIndexY + 40, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 199, startIndexY, 199, startIndexY + 50);
            // The four card columns repeat the same three sub-labels under different titles, so
            // only the title on the top line tells them apart. The fifth line of each card column
            // stays empty.
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumberDriverSlotBegin, xFontPageHeader, XBrushes.Red, new XRect(200, startIndexY , pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardType, xFontPageHeader, XBrushes.Red, new XRect(200, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardIssuingMemberState, xFontPageHeader, XBrushes.Red, new XRect(200, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumber, xFontPageHeader, XBrushes.Red, new XRect(200, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 50);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumberDriverSlotEnd, xFontPageHeader, XBrushes.Red, new XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardType, xFontPageHeader, XBrushes.Red, new XRect(300, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardIssuingMemberState, xFontPageHeader, XBrushes.Red, new XRect(300, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumber, xFontPageHeader, XBrushes.Red, new XRect(300, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 399, startIndexY, 399, startIndexY + 50);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumberCoDriverSlotBegin, xFontPageHeader, XBrushes.Red, new XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardType, xFontPageHeader, XBrushes.Red, new XRect(400, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardIssuingMemberState, xFontPageHeader, XBrushes.Red, new XRect(400, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumber, xFontPageHeader, XBrushes.Red, new XRect(400, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 499, startIndexY, 499, startIndexY + 50);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumberCoDriverSlotEnd, xFontPageHeader, XBrushes.Red, new XRect(500, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardType, xFontPageHeader, XBrushes.Red, new XRect(500, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardIssuingMemberState, xFontPageHeader, XBrushes.Red, new XRect(500, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(pdfEventsAndFaults.pdfF_cardNumber, xFontPageHeader, XBrushes.Red, new XRect(500, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 50);

            // Only the local y moves, so the caller must add 50 itself. The rule drawn next is the
            // header's bottom border.
            startIndexY += 50;

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
        #endregion
    #endregion
    }
}
