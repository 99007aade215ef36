/*
 * Draws downloaded vehicle-unit data onto PdfSharp pages: a grid of control activity records (one
 * header row, then one row per record), and, for each stored activity day, separate page runs for
 * CardIW records, daily activity records, place records and specific condition records.
 * WritePDFActivities walks each day's byte array with a running offset, reads a count before each
 * record block, decodes fixed-size records into one reused object per block and passes each to a
 * drawing helper. Page numbers continue from the pages the document already has. The header and
 * data rows share the column x positions 8, 24, 174, 299, 474 and 590, so their vertical lines
 * line up.
 */
using System.Linq;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Data.SQLite;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Windows.Forms.DataVisualization.Charting;

using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {

        /// <summary>
        /// Draws a 40-unit-tall header row with five columns: a narrow index column, control type,
        /// control time, control card (type, issuing member state and number stacked in 10-unit
        /// steps under a divider) and download period (begin and end under a divider).
        /// </summary>
        private void WritePDFControlActivitiesHeader(PdfPage pdfPage, XGraphics gfx,  int startIndexX, int startIndexY)
        {
            XFont normal = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 40);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_controlType, normal, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 174, startIndexY, 174, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_controlTime, normal, XBrushes.Red, new XRect(175, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_controlCardNumber, normal, XBrushes.Red, new XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 300, startIndexY + 10, 474, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_cardType, normal, XBrushes.Red, new XRect(300, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_cardIssuingMemberState, normal, XBrushes.Red, new XRect(300, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_cardNumber, normal, XBrushes.Red, new XRect(300, startIndexY + 30, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 474, startIndexY, 474, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_downloadPeriodTime, normal, XBrushes.Red, new XRect(475, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 474, startIndexY + 10, 590, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_downloadPeriodBegin, normal, XBrushes.Red, new XRect(475, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfOverview.pdfCAD_downloadPeriodEnd, normal, XBrushes.Red, new XRect(475, startIndexY + 25, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 40);

            // startIndexY is a local copy, so this only places the bottom border; the caller must
            // move its own y down by 40 before drawing data rows.
            startIndexY += 40;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws one 30-unit-tall data row under the header columns; number is zero-based and is
        /// printed as number + 1.
        /// </summary>
        private void WritePDFControlActivitiesData(PdfPage pdfPage, XGraphics gfx, VUControlActivity_ controlActivity, int number, int startIndexY)
        {
            string temp = "";
            XFont normal = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 30);
            gfx.DrawString((number + 1).ToString(), normal, XBrushes.Black, new XRect(9, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 30);
            // The flag array is read at indices 0 to 3: the first two flags share the upper text
            // line and the last two share the lower one, so the array needs at least four entries
            // or indexing throws.
            bool[] controlTypes 
                = f.ControlType(controlActivity.controlType);
            temp = (controlTypes[0]) ? Language.pdf.pdfCAD_cardDownloaded : "";
            temp += (controlTypes[1]) ? " " + Language.pdf.pdfCAD_vuDownloaded : "";
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(27, startIndexY + 5, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            temp = (controlTypes[2]) ? " " + Language.pdf.pdfCAD_printing : "";
            temp += (controlTypes[3]) ? " " + Language.pdf.pdfCAD_displaying : "";
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(27, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 174, startIndexY, 174, startIndexY + 30);
            temp = f.TimeReal(controlActivity.controlTime);
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(175, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 30);
            temp = f.EquipmentType(controlActivity.controlCardNumber.cardType);
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            temp = f.NationNumeric(controlActivity.controlCardNumber.cardIssuingMemberState);
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(300, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // Card number formatting also takes the card type, so one stored number can print
            // differently depending on that type.
            temp = f.CardNumber(controlActivity.controlCardNumber.cardNumber, controlActivity.controlCardNumber.cardType);
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(300, startIndexY + 20, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 474, startIndexY, 474, startIndexY + 30);
            temp = f.TimeReal(controlActivity.downloadPeriodBegin);
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(475, startIndexY + 5, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            temp = f.TimeReal(controlActivity.downloadPeriodEnd);
            gfx.DrawString(temp, normal, XBrushes.Black, new XRect(475, startIndexY + 15, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 30);

            // As in the header, this only places the bottom border; callers advance their own y by
            // 30 per row.
            startIndexY += 30;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Appends pages for every day in activityDays; each non-empty section starts on a fresh
        /// page because record index 0 always triggers a page break, and a section with a count of
        /// zero adds no page.
        /// </summary>
        private void WritePDFActivities(PdfDocument pdfDoc)
        {
            PdfPage pdfPage = null;
            XGraphics gfx = null;
            // Starting from the current count makes the pre-incremented value passed to
            // WritePDFHeader the new page's one-based number: with 3 pages already present, the
            // first page added here is numbered 4.
            int numberOfPages = pdfDoc.PageCount;

            for (int i = 0; i < activityDays.Count; i++)
            {
                byte[] day = activityDays[i];
                // The first four bytes are the day's date, which is formatted into every page
                // title for that day; bytes 4 to 6 are not read here.
                byte[] validDate = day.Take(4).ToArray();
                // The count is big-endian across bytes 7 and 8: bytes 0x01, 0x02 give 1 * 256 + 2
                // = 258 records.
                int cardIW_numberOfRecords = day[7] * 256 + day[8];
                if (cardIW_numberOfRecords != 0)
                {
                    // One object is refilled for every record, so each record must be drawn before
                    // the next fill overwrites it.
                    VUCardIWData_ cardIW = new VUCardIWData_();
                    for (int recordIndex = 0; recordIndex < cardIW_numberOfRecords; recordIndex++)
                    {
                        // Records are 129 bytes each, starting at offset 9: record 2 starts at 9 +
                        // 2 * 129 = 267. Skip/Take return fewer bytes if the array is too short.
                        cardIW.FillCardIWData(day.Skip(9 + recordIndex * 129).Take(129).ToArray());
                        // Six records fit on a page, so pages are added at indices 0, 6, 12 and so
                        // on; pdfPage and gfx carry over between iterations, so later records draw
                        // on the last page added.
                        if (recordIndex % 6 == 0)
                        {
                            pdfPage = pdfDoc.AddPage();
                            gfx = XGraphics.FromPdfPage(pdfPage);
                            WritePDFHeader(pdfPage, gfx, ++numberOfPages, LanguagePDF.pdfActivities.pdfCardIW + " - " + f.TimeReal(validDate, "dd mm yyyy"));
                        }
                        // Records go in two columns (x 10 or 300) and three rows 220 apart from y
                        // 70: index 3 gives x 300 and y (3 % 6 / 2) * 220 + 70 = 290, and index 4
                        // gives x 10 and y 510.
                        WritePDFCardIWData(pdfPage, gfx, cardIW, recordIndex, recordIndex % 2 == 0 ? 10 : 300, (recordIndex % 6 / 2) * 220 + 70);
                    }
                }

                // The daily activity count is the big-endian pair right after the CardIW block:
                // with 2 CardIW records it is read from bytes 267 and 268. A day array shorter
                // than these offsets throws IndexOutOfRangeException here.
                int activityDaily_numberOfRecords = day[9 + (cardIW_numberOfRecords) * 129] * 256 + day[9 + (cardIW_numberOfRecords) * 129 + 1];
                if (activityDaily_numberOfRecords != 0)
                {
                    VUActivityDailyData_ dailyActivity = new VUActivityDailyData_();
                    for (int recordIndex = 0; recordIndex < activityDaily_numberOfRecords; recordIndex++)
                    {
                        // Daily records are 2 bytes each and start 2 bytes past their count.
                        dailyActivity.FillActivityDailyData(day.Skip(9 + (cardIW_numberOfRecords) * 129 + 2 + recordIndex * 2).Take(2).ToArray());
                        // Seventy-five rows fit on a page at 10 units each from y 80, so index 74
                        // lands at 74 * 10 + 80 = 820.
                        if (recordIndex % 75 == 0)
                        {
                            pdfPage = pdfDoc.AddPage();
                            gfx = XGraphics.FromPdfPage(pdfPage);
                            WritePDFHeader(pdfPage, gfx, ++numberOfPages, LanguagePDF.pdfActivities.pdfADD + " - " + f.TimeReal(validDate, "dd mm yyyy"));
                            WritePDFDailyActivitiesHeader(pdfPage, gfx, 10, 70);
                        }
                        WritePDFDailyActivitiesData(pdfPage, gfx, dailyActivity, recordIndex, (recordIndex % 75) * 10 + 80);
                    }
                }

                // Unlike the other counts, the place count is a single byte, so cursorIndex starts
                // one byte past it.
                int vuPlaceDailyWorkPeriod_numberOfRecords 
                    = day[9 + (cardIW_numberOfRecords) * 129 + 2+ (activityDaily_numberOfRecords) * 2];
                int cursorIndex = 9 + (cardIW_numberOfRecords) * 129 + 2 + (activityDaily_numberOfRecords) * 2 + 1;
                if (vuPlaceDailyWorkPeriod_numberOfRecords != 0)
                {
                    VUPlaceDailyWorkPeriodData_ place = new VUPlaceDailyWorkPeriodData_();
                    for (int recordIndex = 0; recordIndex < vuPlaceDailyWorkPeriod_numberOfRecords; recordIndex++)
                    {
                        // Place records are 28 bytes each and are read relative to cursorIndex.
                        place.FillPlaces(day.Skip(cursorIndex + recordIndex * 28).Take(28).ToArray());
                        // Twenty-two place rows fit on a page, 30 units apart from y 110, so index
                        // 21 lands at 21 * 30 + 110 = 740.
                        if (recordIndex % 22 == 0)
                        {
                            pdfPage = pdfDoc.AddPage();
                            gfx = XGraphics.FromPdfPage(pdfPage);
                            WritePDFHeader(pdfPage, gfx, ++numberOfPages, LanguagePDF.pdfActivities.pdfP + " - " + f.TimeReal(validDate, "dd mm yyyy"));
                            WritePDFPlaceDailyWorkPeriodsHeader(pdfPage, gfx, 10, 70);
                        }
                        WritePDFPlaceDailyWorkPeriodsData(pdfPage, gfx, place, recordIndex, (recordIndex % 22) * 30 + 110);
                    }
                }

                // The cursor moves past the place block even when the count is zero, in which case
                // it adds nothing, so the next count is read right after the place count byte.
                cursorIndex = cursorIndex + (vuPlaceDailyWorkPeriod_numberOfRecords)*28;
                // A big-endian two-byte count follows, and cursorIndex then points at the first
                // 5-byte specific condition record.
                int activitySpecificCondition_numberOfRecords = day[cursorIndex] * 256 + day[cursorIndex + 1];
                cursorIndex += 2;
                if (activitySpecificCondition_numberOfRecords != 0)
                {
                    SpecificConditions_ specificCondition = new SpecificConditions_();
                    for (int recordIndex = 0; recordIndex < activitySpecificCondition_numberOfRecords; recordIndex++)
                    {
                        specificCondition.FillspecificConditions(day.Skip(cursorIndex + recordIndex * 5).Take(5).ToArray());
                        // Like daily activities, specific conditions use 75 rows per page at 10
                        // units from y 80.
                        if (recordIndex % 75 == 0)
                        {
                            pdfPage = pdfDoc.AddPage();
                            gfx = XGraphics.FromPdfPage(pdfPage); 
                            WritePDFHeader(pdfPage, gfx, ++numberOfPages, LanguagePDF.pdfActivities.pdfSC + " - " + f.TimeReal(validDate, "dd mm yyyy"));
                            WritePDFSpecificConditionsHeader(pdfPage, gfx, 10, 70);
                        }
                        WritePDFSpecificConditionsData(pdfPage, gfx, specificCondition, recordIndex, (recordIndex % 75) * 10 + 80);
                    }
                }
            }
        }
    }
}
