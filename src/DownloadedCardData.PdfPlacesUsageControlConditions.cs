/*
 * Draws parts of a tachograph card report onto a PdfSharp page: numbered table rows for places and
 * specific conditions, a header row for the specific-conditions table, and two indented
 * label/value blocks for the current usage and control activity records. Every method draws at a
 * caller-supplied Y with fixed X positions in page units and returns nothing, so the caller must
 * advance its own Y by the height each call uses. Row methods draw only their side separators and
 * bottom border, so they rely on a header or the previous row for the top edge. Values come from
 * the `currentUsage` and `controlActivity` fields, or from the record passed in, and go through
 * `f` before drawing.
 */
namespace SmartCardCleaner
{
    using System;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;
    using SmartCardCleaner.DataTypes_;

    internal partial class DownloadedCardData
    {
        /// <summary>
        /// Draws one 10-unit-high row of the places table at `startIndexY`, with column separators
        /// at X = 8, 24, 124, 299, 399, 499 and 590. `startIndexY` is passed by value, so its
        /// increment below only places this row's bottom border. For example, a row at Y = 200
        /// draws separators from 200 to 210 and a border at 210, so the caller's next row goes at
        /// 210.
        /// </summary>
        private void WritePDFPlacesData(PdfPage pdfPage, XGraphics gfx, Places_ places, Int32 number, Int32 startIndexY)
        {
            String formatedText = "";

            // The left border and the first separator enclose a narrow column holding the
            // one-based row number. `number` is the zero-based index, so index 0 prints as "1".
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            // Each `XRect` is only the top-left anchor for the text. Its size is set to the whole
            // page, which is large enough that the text is never clipped; nothing checks whether
            // the text overflows the next separator.
            gfx.DrawString((number + 1).ToString(), font3, XBrushes.Black, new XRect(9, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);

            // Each value is drawn a few units to the right of the separator before it, so the text
            // does not touch the line.
            formatedText = f.TimeReal(places.entryTime);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(27, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 10);

            formatedText = f.EntryTypeDailyWorkPeriod(places.entryTypeDailyWorkPeriod);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 10);

            formatedText = f.NationNumeric(places.dailyWorkPeriodCountry);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 399, startIndexY, 399, startIndexY + 10);

            formatedText = f.RegionNumeric(places.dailyWorkPeriodRegion);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 499, startIndexY, 499, startIndexY + 10);

            formatedText = f.OdometerShort(places.vehicleOdometerValue);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(500, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);
            // Moving to the bottom of the row lets the closing horizontal line span the full table
            // width, from X = 8 to X = 590.
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws the current usage block, a header followed by a two-level tree of labels in bold
        /// red at the left and values in black at `startIndexX + 200`. Each entry takes 10 units.
        /// For a header at Y = 100, the tree starts at 115 and the main vertical line runs to 151.
        /// Ticks are at 121 and 131, and the nested line runs from 135 to 151, with ticks at 141
        /// and 151.
        /// </summary>
        private void WritePDFCurrentUsage(PdfPage pdfPage, XGraphics gfx, Int32 startIndexX, Int32 startIndexY)
        {
            String formatedText = "";

            // The fonts are built on every call rather than reused across calls.
            XFont fontHeader = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontTitle = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontText = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfCU, fontHeader, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY += 15;
            // The trunk is 36 units long so that it reaches down to the last nested tick, 36 units
            // below the tree start.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY, startIndexX + 4, startIndexY + 36);

            // Each tick sits 6 units below the top of its text line so it lines up with the middle
            // of the 10-unit label.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            formatedText = ": " + f.TimeReal(currentUsage.sessionOpenTime);
            gfx.DrawString(Language.pdf.pdfCU_sessionOpenTime, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            // This entry is only a label with no value. Its two child rows are indented 10 units
            // and hang from a second vertical line at `startIndexX + 14`.
            gfx.DrawString(Language.pdf.pdfCU_sessionOpenVehicle, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
            // The nested line is 16 units long, reaching from this row's top to the tick of the
            // second child row.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 16);

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);

            formatedText = ": " + f.NationNumeric(currentUsage.sessionOpenVehicle.nation);
            gfx.DrawString(Language.pdf.pdfCU_sessionRegistrationNation, fontTitle, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);

            // Only element 1 of the array returned by `f.VehicleRgistrationNumber` is printed.
            formatedText = ": " + f.VehicleRgistrationNumber(currentUsage.sessionOpenVehicle.number)[1];
            gfx.DrawString(Language.pdf.pdfCU_sessionRegistrationNumber, fontTitle, XBrushes.Red, new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;
        }

        /// <summary>
        /// Draws the control activity block in the same layout as the current usage block, but with
        /// nine single-level entries. These are control type, control time, card type, issuing
        /// state, card number, registration nation, registration number, and the download period
        /// begin and end. Entries are 10 units apart, so ticks fall at 6, 16, …, 86 units below the
        /// tree start.
        /// </summary>
        private void WritePDFControlActivityData(PdfPage pdfPage, XGraphics gfx, Int32 startIndexX, Int32 startIndexY)
        {
            String formatedText = "";

            XFont fontHeader = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontTitle = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontText = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfCAD, fontHeader, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY += 15;
            // The vertical line is 86 units long, matching the tick of the ninth entry (6 + 8 ×
            // 10).
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY, startIndexX + 4, startIndexY + 86);

            // Indices 0 to 3 of the flag array are read, so `f.ControlType` must return at least
            // four entries. For each true flag its label is appended, with a leading space on
            // every label after index 0. For example, flags [true, false, true, false] give the
            // card-downloaded label, a space, and the printing label. If no flag is set, the value
            // drawn is just ": ".
            Boolean[] controlType = f.ControlType(controlActivity.controlType);
            String controlTypeTxt = controlType[0] ? Language.pdf.pdfCAD_cardDownloaded : "";
            controlTypeTxt += controlType[1] ? " " + Language.pdf.pdfCAD_vuDownloaded : "";
            controlTypeTxt += controlType[2] ? " " + Language.pdf.pdfCAD_printing : "";
            controlTypeTxt += controlType[3] ? " " + Language.pdf.pdfCAD_displaying : "";

            // These ticks run from `startIndexX + 5` to `startIndexX + 9`, one unit right of the
            // vertical line at `startIndexX + 4`.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + controlTypeTxt;
            gfx.DrawString(Language.pdf.pdfCAD_controlType, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.TimeReal(controlActivity.controlTime);
            gfx.DrawString(Language.pdf.pdfCAD_controlTime, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.EquipmentType(controlActivity.controlCardNumber.cardType);
            gfx.DrawString(Language.pdf.pdfCAD_cardType, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.NationNumeric(controlActivity.controlCardNumber.cardIssuingMemberState);
            gfx.DrawString(Language.pdf.pdfCAD_cardIssuingMemberState, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            // The card type is passed along with the number, so the printed card number depends on
            // both fields of `controlCardNumber`.
            formatedText = ": " + f.CardNumber(controlActivity.controlCardNumber.cardNumber, controlActivity.controlCardNumber.cardType);
            gfx.DrawString(Language.pdf.pdfCAD_cardNumber, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.NationNumeric(controlActivity.controlVehicleRegistration.nation);
            gfx.DrawString(Language.pdf.pdfCAD_registrationNation, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.VehicleRgistrationNumber(controlActivity.controlVehicleRegistration.number)[1];
            gfx.DrawString(Language.pdf.pdfCAD_registrationNumber, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.TimeReal(controlActivity.controlDownloadPeriodBegin);
            gfx.DrawString(Language.pdf.pdfCAD_controlDownloadPeriodBegin, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 5, startIndexY + 6, startIndexX + 9, startIndexY + 6);

            formatedText = ": " + f.TimeReal(controlActivity.controlDownloadPeriodEnd);
            gfx.DrawString(Language.pdf.pdfCAD_controlDownloadPeriodEnd, fontTitle, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(formatedText, fontText, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Draws the header row of the specific conditions table with the same grid as
        /// `WritePDFSpecificConditionsData`, with separators at X = 8, 24, 124 and 590. Unlike the
        /// data rows, it also draws the top border, which starts the table. The 8 to 24 column is
        /// left without a title because the data rows put the row number there. The header is 10
        /// units high, so the first data row belongs at `startIndexY + 10`.
        /// </summary>
        private void WritePDFSpecificConditionsHeader(PdfPage pdfPage, XGraphics gfx, Int32 startIndexX, Int32 startIndexY)
        {
            XFont fontTitle = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);
            gfx.DrawString(Language.pdf.pdfSC_entryTime, fontTitle, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 10);
            gfx.DrawString(Language.pdf.pdfSC_specificConditionType, fontTitle, XBrushes.Red, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws one 10-unit row of the specific conditions table under the header's column layout.
        /// It shows the one-based row number, the entry time and the condition type. As in the
        /// places rows, only the side separators and the bottom border are drawn, and the caller
        /// must advance its Y by 10 for each row.
        /// </summary>
        private void WritePDFSpecificConditionsData(PdfPage pdfPage, XGraphics gfx, SpecificConditions_ specificCondition, Int32 number, Int32 startIndexY)
        {
            String formatedText = "";

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            gfx.DrawString((number + 1).ToString(), font3, XBrushes.Black, new XRect(10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);

            formatedText = f.TimeReal(specificCondition.entryTime);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 10);

            formatedText = f.SpecificConditionType(specificCondition.specificConditionType);
            gfx.DrawString(formatedText, font3, XBrushes.Black, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // The local Y moves to the row bottom so the full-width border closes this row, and
            // that border is the top edge for the next row.
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
    }
}
