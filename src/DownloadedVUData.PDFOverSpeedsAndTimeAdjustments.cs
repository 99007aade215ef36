/*
 * Draws the over-speeding and time-adjustment sections of a vehicle unit report onto a PdfSharp
 * page as ruled tables. Each section has a header method, which draws red bold labels and the
 * table frame, and a data method, which draws one record as a row below it. The header and its
 * rows share fixed vertical rules at x 8 and 24 (a narrow row-number column), 590 (the right edge)
 * and one or two section-specific columns between them. startIndexY is passed by value, so the
 * methods never move the caller's cursor: the caller must add each block's height itself before
 * drawing the next one. Values are turned into text by members of f, and labels come from
 * LanguagePDF.pdfEventsAndFaults.
 */
namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {
        /// <summary>
        /// Draws three summary lines followed by the over-speed table header. From startIndexY the
        /// block is 10 + 10 + 30 + 60 = 110 units tall, ending in a horizontal rule at startIndexY
        /// + 110. The first data row should start there.
        /// </summary>
        private void WritePDFOverspeedsHeader(PdfSharp.Pdf.PdfPage pdfPage, PdfSharp.Drawing.XGraphics gfx, int startIndexX, int startIndexY)
        {
            // Both fonts are 8 pt Palatino LinoType with WinAnsi encoding and always embedded; the
            // bold one is for labels and the regular one for values. They are rebuilt on every
            // call.
            PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Bold, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi, PdfSharp.Pdf.PdfFontEmbedding.Always));
            PdfSharp.Drawing.XFont fontText = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Regular, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi, PdfSharp.Pdf.PdfFontEmbedding.Always));
            string textToBeDraw;
            // Every summary line is a red label at fixed x 25 plus a black value at startIndexX +
            // 200, prefixed with ": ". With startIndexX = 0 the values start at x 200, so any
            // label wider than about 175 units runs into its value.
            textToBeDraw = ": " + f.TimeReal(lastOverSpeedControlTime);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_lastOverSpeedControlTime, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(textToBeDraw, fontText, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            textToBeDraw = ": " + f.TimeReal(firstOverSpeedSince);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_firstOverSpeedSince, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(textToBeDraw, fontText, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            startIndexY += 10;
            textToBeDraw = ": " + numberOfOverSpeedSince.ToString();
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_numberOfOverSpeedSince, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(textToBeDraw, fontText, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            // The 30-unit step leaves a gap between the summary lines and the top rule of the
            // table.
            startIndexY += 30;
            // The frame splits the table into columns 8–24 (row number), 24–299 (event), 299–449
            // (speed) and 449–590 (card). Each column border drawn here is 60 units tall, matching
            // the header block height.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 590, startIndexY);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 8, startIndexY + 60);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 24, startIndexY, 24, startIndexY + 60);
            // This rule runs from x 24 to 590, so it separates column titles from sub-labels in
            // every column except the number column.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 24, startIndexY + 10, 590, startIndexY + 10);
            // The event column puts its title at offset 0 and its sub-labels at 10 through 50. A
            // data row draws the same fields at offsets 0 through 40, one line higher because it
            // has no title line.
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_eventType, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_eventRecordPurpose, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_eventBeginTime, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 30, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_eventEndTime, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 40, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_similarEventsNumber, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 50, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            // The speed column's labels sit at offsets 25 and 35, leaving a gap under the title.
            // The data row draws the two values at 15 and 25, again 10 below its own top.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 299, startIndexY, 299, startIndexY + 60);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_speedValues, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_maxSpeedValue, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(300, startIndexY + 25, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_averageSpeedValue, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(300, startIndexY + 35, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            // The card column puts its title at 0 and its sub-labels at 20, 30 and 40. In a data
            // row the values for card type, issuing state and number land at 10, 20 and 30.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 449, startIndexY, 449, startIndexY + 60);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_cardNumberDriverSlotBegin, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(450, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_cardType, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(450, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_cardIssuingMemberState, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(450, startIndexY + 30, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfOS_cardNumber, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(450, startIndexY + 40, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 590, startIndexY, 590, startIndexY + 60);

            // Only the local copy moves, so this bottom rule lands at the original startIndexY +
            // 50 + 60 = startIndexY + 110.
            startIndexY += 60;
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 590, startIndexY);

        }

        /// <summary>
        /// Draws one over-speed record as a 50-unit row whose top edge is at startIndexY. The
        /// caller supplies number as a zero-based index and must step startIndexY by 50 for each
        /// following row. The column borders match those drawn by WritePDFOverspeedsHeader.
        /// </summary>
        private void WritePDFOverspeedsData(PdfSharp.Pdf.PdfPage pdfPage, PdfSharp.Drawing.XGraphics gfx, DataTypes_.VUOverSpeedingEventsData_ overSpeed, int number, int startIndexY)
        {
            string textToBeDraw = "";
            PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Regular, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi, PdfSharp.Pdf.PdfFontEmbedding.Always));
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 8, startIndexY + 50);
            // The index is shown one-based, so number 0 prints "1". It is drawn at offset 20,
            // roughly the vertical middle of the 50-unit row.
            gfx.DrawString((number + 1).ToString(), font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(9, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 24, startIndexY, 24, startIndexY + 50);

            // The five event fields fill offsets 0 to 40 at x 27, just right of the border at 24.
            // A 50-unit row therefore leaves one empty 10-unit line at the bottom.
            textToBeDraw = f.EventFaultType(overSpeed.eventType);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            textToBeDraw = f.EventFaultRecordPurpose(overSpeed.eventRecordPurpose);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            textToBeDraw = f.TimeReal(overSpeed.eventBeginTime);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            textToBeDraw = f.TimeReal(overSpeed.eventEndTime);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY + 30, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            textToBeDraw = overSpeed.similarEventsNumber.ToString();
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY + 40, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 299, startIndexY, 299, startIndexY + 50);
            // Both speed values are printed with plain ToString, with no unit or formatting.
            textToBeDraw = overSpeed.maxSpeedValue.ToString();
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(300, startIndexY + 15, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = overSpeed.averageSpeedValue.ToString();
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(300, startIndexY + 25, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 449, startIndexY, 449, startIndexY + 50);
            // All three card fields read from the same cardNumberDriverSlotBegin record.
            // CardNumber receives the card type together with the raw number.
            textToBeDraw = f.EquipmentType(overSpeed.cardNumberDriverSlotBegin.cardType);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(450, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = f.NationNumeric(overSpeed.cardNumberDriverSlotBegin.cardIssuingMemberState);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(450, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = f.CardNumber(overSpeed.cardNumberDriverSlotBegin.cardNumber, overSpeed.cardNumberDriverSlotBegin.cardType);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(450, startIndexY + 30, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 590, startIndexY, 590, startIndexY + 50);
            // This bottom rule closes the row. Because startIndexY is a value parameter, the
            // caller's cursor does not move.
            startIndexY += 50;
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws the time-adjustment table header as one 40-unit block. Its columns are 8–24
        /// (number), 24–124 (time), 124–399 (workshop) and 399–590 (card). Only the bold font is
        /// needed, because the header draws labels only.
        /// </summary>
        private void WritePDFTimeAdjustmentsHeader(PdfSharp.Pdf.PdfPage pdfPage, PdfSharp.Drawing.XGraphics gfx, int startIndexX, int startIndexY)
        {
            PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Bold, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi, PdfSharp.Pdf.PdfFontEmbedding.Always));
            // The top rule spans the full width. The rule at offset 10 runs from x 24 to 590,
            // separating titles from sub-labels in all three content columns.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 8, startIndexY + 40);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 24, startIndexY, 24, startIndexY + 40);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 24, startIndexY + 10, 590, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_TimeInfo, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_oldTimeValue, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_newTimeValue, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(25, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            // The time column is only 100 units wide, so old and new time values that are longer
            // than that cross this border.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 124, startIndexY, 124, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_workshopInfo, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_workshopName, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(125, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_workshopAddress, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(125, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            // The card column puts its title at offset 0 and its sub-labels at 10, 20 and 30. The
            // data row draws the matching values at 0, 10 and 20.
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 399, startIndexY, 399, startIndexY + 40);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_workshopCardNumber, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_cardType, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(400, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_cardIssuingMemberState, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(400, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfEventsAndFaults.pdfTA_cardNumber, font, PdfSharp.Drawing.XBrushes.Red, new PdfSharp.Drawing.XRect(400, startIndexY + 30, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 590, startIndexY, 590, startIndexY + 40);

            // The block ends at the original startIndexY + 40, which is where the first data row
            // should begin.
            startIndexY += 40;
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 590, startIndexY);

        }

        /// <summary>
        /// Draws one time-adjustment record as a 30-unit row at startIndexY; the caller steps the
        /// cursor by 30 per row. Each field sits 10 units higher than its header label, because the
        /// row has no title line.
        /// </summary>
        private void WritePDFTimeAdjustmentsData(PdfSharp.Pdf.PdfPage pdfPage, PdfSharp.Drawing.XGraphics gfx, DataTypes_.VUTimeAdjustmentData_ timeAdjustment, int number, int startIndexY)
        {
            string textToBeDraw = "";
            PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Palatino LinoType", 8, PdfSharp.Drawing.XFontStyleEx.Regular, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi, PdfSharp.Pdf.PdfFontEmbedding.Always));
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 8, startIndexY + 30);
            // Unlike the over-speed row, the one-based number is drawn at the top of the row,
            // offset 0, rather than centred.
            gfx.DrawString((number + 1).ToString(), font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(9, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 24, startIndexY, 24, startIndexY + 30);
            // The old time goes on the first line and the new time on the second, under the
            // header's labels at 10 and 20.
            textToBeDraw = f.TimeReal(timeAdjustment.oldTimeValue);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = f.TimeReal(timeAdjustment.newTimeValue);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(27, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 124, startIndexY, 124, startIndexY + 30);
            // Only element 1 of each result of f.Name is drawn, so that result must have at least
            // two elements or the indexing throws.
            textToBeDraw = f.Name(timeAdjustment.workshopName)[1];
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = f.Name(timeAdjustment.workshopAddress)[1];
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(125, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);

            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 399, startIndexY, 399, startIndexY + 30);
            // The workshop card's type, issuing state and number fill the three lines of the
            // 30-unit row. CardNumber again receives the card type along with the number.
            textToBeDraw = f.EquipmentType(timeAdjustment.workshopCardNumber.cardType);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = f.NationNumeric(timeAdjustment.workshopCardNumber.cardIssuingMemberState);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(400, startIndexY + 10, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            textToBeDraw = f.CardNumber(timeAdjustment.workshopCardNumber.cardNumber, timeAdjustment.workshopCardNumber.cardType);
            gfx.DrawString(textToBeDraw, font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(400, startIndexY + 20, pdfPage.Width, pdfPage.Height), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 590, startIndexY, 590, startIndexY + 30);
            // This closing rule sits at the original startIndexY + 30 and doubles as the top edge
            // of the next row.
            startIndexY += 30;
            gfx.DrawLine(PdfSharp.Drawing.XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
    }
}
