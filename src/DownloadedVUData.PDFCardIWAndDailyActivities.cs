/*
 * Draws part of a PDF report of downloaded vehicle unit data with PdfSharp. One method draws a
 * single card insertion and withdrawal record as an indented, labelled tree. The other two draw a
 * bordered table of daily activity changes: one draws the header row and the other draws one data
 * row per call. Each method starts from a position the caller gives and moves a local y value down
 * in 10-point steps, but it returns nothing, so the caller must advance its own y by the height
 * each block uses. Labels come from LanguagePDF.pdfActivities, and values are formatted by helpers
 * on f.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {

        /// <summary>
        /// Draws one record in a block that is always 210 points tall: nineteen 10-point rows after
        /// the heading, plus a 20-point gap before the closing rule. A caller stacking several
        /// records should therefore advance y by 210 per record. Top-level labels sit at
        /// startIndexX+10, nested labels at +20 and +30, and every value sits at +150, so values
        /// form a single column whatever the nesting depth.
        /// </summary>
        private void WritePDFCardIWData(PdfPage pdfPage, XGraphics gfx, VUCardIWData_ cardIW, int number, int startIndexX, int startIndexY)
        {
            string str = "";
            XFont font1 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont font2 = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            // number is zero-based, so the first record (number 0) is headed "1. ".
            str = (number + 1).ToString() + ". " + LanguagePDF.pdfActivities.pdfCardIW;
            gfx.DrawString(str, font2, XBrushes.Red,
            new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // The main vertical guide runs from y0+10 to y0+196, where y0 is the incoming
            // startIndexY. That end point is exactly the tick of the last top-level row (manual
            // input flag: 190 + 6). Adding or removing a top-level row means changing the 186
            // length here as well.
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY, startIndexX +  5, startIndexY + 186);
            // Each tick is a 4-point horizontal stub at row y+6, which is roughly mid-height of
            // the 8-point text. It joins the label to the vertical guide at x+5; nested levels use
            // guides at x+15 and x+25.
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY +  6, startIndexX + 9, startIndexY + 6);

            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardHolderName, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            // The sub-guide for the two name rows runs from y0+20 to y0+36, ending at the tick of
            // the second child row (y0+30+6).
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  15, startIndexY , startIndexX +  15, startIndexY +  16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY +  6, startIndexX + 19, startIndexY + 6);
            // Name returns an array, and only element 1 is printed. The value is drawn at the same
            // y as the surname label drawn just after it, so both share one row. The draw order
            // within a row does not matter.
            str = ": " + f.Name(cardIW.cardHolderName.surname)[1];
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_surname, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX +  19, startIndexY + 6);
            str = ": " + f.Name(cardIW.cardHolderName.firstNames)[1];
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_firstNames, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_fullCardNumber, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            // This sub-guide spans three child rows: card type, issuing state and card number. It
            // runs from y0+50 to y0+76, and the last tick falls at y0+70+6.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY , startIndexX +  15, startIndexY +  26);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY +  6, startIndexX + 19, startIndexY + 6);
            str = ": " + f.EquipmentType(cardIW.fullCardNumber.cardType);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardType, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX +  19, startIndexY + 6);
            str = ": " + f.NationNumeric(cardIW.fullCardNumber.cardIssuingMemberState);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardIssuingMemberState, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            // CardNumber also receives the card type, so the formatting of the number can depend
            // on the type.
            str = ": " + f.CardNumber(cardIW.fullCardNumber.cardNumber, cardIW.fullCardNumber.cardType);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardNumber, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            str = ": " + f.TimeReal(cardIW.cardExpiryDate);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardExpiryDate, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            str = ": " + f.TimeReal(cardIW.cardInsertionTime);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardInsertionTime, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            str = ": " + f.OdometerShort(cardIW.vehicleOdometerValueAtInsertion);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_vehicleOdometerValueAtInsertion, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            // Only slot value 0 prints "Driver"; every other value prints "Co-Driver". These
            // strings are literal English and do not come from LanguagePDF.
            str = ": " + (cardIW.cardSlotNumber == 0 ? "Driver" : "Co-Driver");
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardSlotNumber, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            str = ": " + f.TimeReal(cardIW.cardWithdrawalTime);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardWithdrawalTime, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            str = ": " + f.OdometerShort(cardIW.vehicleOdometerValueAtWithdrawal);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_vehicleOdometerValueAtWithdrawal, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_previousVehicleInfo, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            // The previous-vehicle sub-guide runs from y0+150 to y0+186. It ends at the tick of
            // the previous withdrawal time row, which is drawn after the nested registration rows.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY , startIndexX +  15, startIndexY +  36);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_vehicleRegistrationIdentification, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY +=  10;
            // This third-level guide covers only the nation and number rows, running from y0+160
            // to y0+176.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 25, startIndexY , startIndexX +  25, startIndexY +  16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 25, startIndexY + 6, startIndexX + 29, startIndexY + 6);
            str = ": " + f.NationNumeric(cardIW.previousVehicleInfo.vehicleRegistrationIdentification.nation);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_vehicleRegistrationNation, font1, XBrushes.Red,
            new XRect(startIndexX + 30, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 25, startIndexY + 6, startIndexX + 29, startIndexY + 6);
            // Like Name, VehicleRgistrationNumber returns an array, and element 1 is printed.
            str = ": " + f.VehicleRgistrationNumber(cardIW.previousVehicleInfo.vehicleRegistrationIdentification.number)[1];
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_vehicleRegistrationNumber, font1, XBrushes.Red,
            new XRect(startIndexX + 30, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 15, startIndexY + 6, startIndexX + 19, startIndexY + 6);
            str = ": " + f.TimeReal(cardIW.previousVehicleInfo.cardWithdrawalTime);
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // The previous vehicle's withdrawal time reuses the same label text as the current
            // withdrawal time. Only the indent (x+20 instead of x+10) tells the two apart.
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_cardWithdrawalTime, font1, XBrushes.Red,
            new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            startIndexY +=  10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX +  5, startIndexY + 6, startIndexX + 9, startIndexY + 6);
            // A flag of 0 prints "No Entry" and any nonzero value prints "Manual Entry", again as
            // literal English.
            str = ": " + (cardIW.manualInputFlag == 0 ? "No Entry" : "Manual Entry");
            gfx.DrawString(str, font2, XBrushes.Black,
            new XRect(startIndexX + 150, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfCardIW_manualInputFlag, font1, XBrushes.Red,
            new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // The extra 20 points leave a gap below the last row. The separator uses absolute x
            // coordinates 8 to 590, so it spans the table width regardless of startIndexX.
            startIndexY +=  20;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws one 10-point header row with borders at x 8, 24, 144, 264, 384, 504 and 590. These
        /// must stay identical to the borders in WritePDFDailyActivitiesData, or the data cells
        /// will not line up under their headings. All coordinates are absolute; startIndexX does
        /// not shift anything.
        /// </summary>
        private void WritePDFDailyActivitiesHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            XFont font1 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            // The top rule is drawn only here. Data rows draw only their bottom rule, so the
            // header supplies the top edge of the table.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            // The narrow column from 8 to 24 has no heading; data rows put their running number in
            // it.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);

            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);
            // Header text starts 1 point right of each border.
            gfx.DrawString(LanguagePDF.pdfActivities.pdfADD_slotStatus, font1, XBrushes.Red,
            new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 144, startIndexY, 144, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfADD_drivingStatus, font1, XBrushes.Red,
            new XRect(145, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 264, startIndexY, 264, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfADD_cardStatus, font1, XBrushes.Red,
            new XRect(265, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 384, startIndexY, 384, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfADD_activity, font1, XBrushes.Red,
            new XRect(385, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 504, startIndexY, 504, startIndexY + 10);
            gfx.DrawString(LanguagePDF.pdfActivities.pdfADD_timeOfChange, font1, XBrushes.Red,
            new XRect(505, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // The bottom rule sits at startIndexY+10. The first data row should therefore be drawn
            // at that y so that this rule serves as its top edge. For example, a header at 100
            // draws rules at 100 and 110; row 0 drawn at 110 then adds a rule at 120.
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

        }

        /// <summary>
        /// Draws one table row under the header's columns and closes it with a bottom rule only,
        /// relying on the row above for its top edge. Calling it with y, y+10, y+20 and so on
        /// builds a continuous grid. font3 is not created here, so it must already be set before
        /// this is called.
        /// </summary>
        private void WritePDFDailyActivitiesData(PdfPage pdfPage, XGraphics gfx, VUActivityDailyData_ dailyActivity, int number, int startIndexY)
        {
            // The five returned strings go, in order, to the slot status, driving status, card
            // status, activity and time-of-change columns, matching the header headings left to
            // right. Indexes 0 to 4 are read, so the array needs at least five elements.
            string[] strA = f.ActivityChangeInfoForVU(dailyActivity.activityChangeInfo);

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            // The first cell shows the zero-based number plus one, drawn 1 point inside the left
            // border.
            gfx.DrawString((number + 1).ToString(), font3, XBrushes.Black,
            new XRect(9, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);
            // Slot status text starts at 27, which is 3 points inside its border rather than the 1
            // point the header and other cells use.
            gfx.DrawString(strA[0], font3, XBrushes.Black,
            new XRect(27, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 144, startIndexY, 144, startIndexY + 10);
            gfx.DrawString(strA[1], font3, XBrushes.Black,
            new XRect(145, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 264, startIndexY, 264, startIndexY + 10);
            gfx.DrawString(strA[2], font3, XBrushes.Black,
            new XRect(265, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 384, startIndexY, 384, startIndexY + 10);
            gfx.DrawString(strA[3], font3, XBrushes.Black,
            new XRect(385, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 504, startIndexY, 504, startIndexY + 10);
            gfx.DrawString(strA[4], font3, XBrushes.Black,
            new XRect(505, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // The advanced y is local only. The caller must add 10 itself before drawing the next
            // row.
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

    }
}
