/*
 * Draws three blocks of identification data from a downloaded card onto a PDF page as labelled
 * rows: the driver card application identification, the workshop card application identification,
 * and the card identification. Each method takes the page, its XGraphics and a top-left point. It
 * draws a heading, then one row per field, with a red bold label at x + 10 and a black value at x
 * + 200, each row joined by a short tick to a vertical line on the left. The values come from the
 * applicationIdentificationDriver, applicationIdentificationWorkshop and cardIdentification fields
 * and are formatted through the f helper. The methods return nothing and keep no state, so the
 * caller picks each block's position and must leave room for it.
 */
using System;
using SmartCardCleaner.DataTypes_;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace SmartCardCleaner
{
    partial class DownloadedCardData
    {
        /// <summary>
        /// Draws the driver card application identification block from
        /// applicationIdentificationDriver, which must be non-null because every row reads it. The
        /// block takes 15 points for the heading plus seven rows of 10, which is 85 points below
        /// startIndexY. startIndexY is a by-value int, so the caller never sees how far it advanced
        /// and must reserve that height itself.
        /// </summary>
        private void WritePDFApplicationIdentificationDriver(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            String str;
            // The three fonts are built afresh on every call with Unicode encoding, so labels and
            // values from the language resources can hold characters outside a single-byte code
            // page. The heading is 10 points, and the rows use 8 points, bold for labels and
            // regular for values.
            XFont headingFont = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont titleFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont paragraphFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            // The rectangle spans the page size, but with XStringFormats.TopLeft only its top-left
            // corner matters: the text's top-left lands at (startIndexX, startIndexY).
            gfx.DrawString(Language.pdf.pdfAI_driverCardApplicationIdentification, headingFont, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // Moves past the 10-point heading, leaving 5 points of gap before the first row.
            startIndexY = startIndexY + 15;

            // The vertical spine runs from the first row's top to the last row's tick. Seven rows
            // 10 points apart put the last tick at 6 * 10 + 6 = 66, so this length must change
            // with the row count.
            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY, startIndexX + 4, startIndexY + 66);
            // Each tick sits 6 points below its row's top, near the vertical middle of the 8-point
            // text. It reaches from the spine at x + 4 to x + 8, just short of the label at x +
            // 10.
            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Values are prefixed with ": " and drawn in a fixed column at x + 200. That leaves
            // 190 points for each label starting at x + 10; a longer 8-point bold label runs into
            // its value.
            str = ": " + f.EquipmentType(applicationIdentificationDriver.typeOfTachographCardId);
            gfx.DrawString(Language.pdf.pdfAI_typeOfTachographCardId, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // Each row advances 10 points, two more than the font size, and the tick offsets and
            // the spine length are all computed from this pitch.
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // cardStructureVersion goes through Byte2Hex, while the count fields below use
            // ToString or Byte2Int. Formatting therefore differs per field, and changing a field's
            // type means checking which helper applies.
            str = ": " + f.Byte2Hex(applicationIdentificationDriver.cardStructureVersion);
            gfx.DrawString(Language.pdf.pdfAI_cardStructureVersion, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + applicationIdentificationDriver.noOfEventsPerType.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfEventsPerType, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + applicationIdentificationDriver.noOfFaultsPerType.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfFaultsPerType, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.Byte2Int(applicationIdentificationDriver.activityStructureLength);
            gfx.DrawString(Language.pdf.pdfAI_activityStructureLength, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.Byte2Int(applicationIdentificationDriver.noOfCardVehicleRecords);
            gfx.DrawString(Language.pdf.pdfAI_noOfCardVehicleRecords, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + applicationIdentificationDriver.noOfCardPlaceRecords.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfCardPlaceRecords, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // This last advance leaves startIndexY at its starting value plus 85, but the change
            // stays local to the method.
            startIndexY = startIndexY + 10;

        }

        /// <summary>
        /// Workshop card version of the application identification block, drawn the same way with
        /// more rows. The height below startIndexY is 15 + 8 * 10 = 95 points, and the caller must
        /// reserve it because the advanced Y is not returned. applicationIdentificationWorkshop
        /// must be non-null.
        /// </summary>
        private void WritePDFApplicationIdentificationWorkshop(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            String str;
            // These are the same fonts as in the driver block, and nothing is shared between
            // calls, so a typeface change has to be made in each of the three methods.
            XFont headingFont = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont titleFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont paragraphFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            // Only the heading text differs from the driver block; the rows below read
            // applicationIdentificationWorkshop instead of applicationIdentificationDriver.
            gfx.DrawString(Language.pdf.pdfAI_workshopCardApplicationIdentification, headingFont, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 15;

            // The spine length must match the number of rows below. Eight rows 10 points apart put
            // the last tick at 7 * 10 + 6 = 76, so a change in row count needs a new length here.
            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY, startIndexX + 4, startIndexY + 76);
            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.EquipmentType(applicationIdentificationWorkshop.typeOfTachographCardId);
            gfx.DrawString(Language.pdf.pdfAI_typeOfTachographCardId, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.Byte2Hex(applicationIdentificationWorkshop.cardStructureVersion);
            gfx.DrawString(Language.pdf.pdfAI_cardStructureVersion, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + applicationIdentificationWorkshop.noOfEventsPerType.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfEventsPerType, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + applicationIdentificationWorkshop.noOfFaultsPerType.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfFaultsPerType, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.Byte2Int(applicationIdentificationWorkshop.activityStructureLength);
            gfx.DrawString(Language.pdf.pdfAI_activityStructureLength, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.Byte2Int(applicationIdentificationWorkshop.noOfCardVehicleRecords);
            gfx.DrawString(Language.pdf.pdfAI_noOfCardVehicleRecords, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + applicationIdentificationWorkshop.noOfCardPlaceRecords.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfCardPlaceRecords, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The driver block has no calibration row, which is why this block is eight rows tall
            // and its spine is 10 points longer.
            str = ": " + applicationIdentificationWorkshop.noOfCalibrationRecords.ToString();
            gfx.DrawString(Language.pdf.pdfAI_noOfCalibrationRecords, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

        }


        /// <summary>
        /// Draws the card identification block from cardIdentification, which must be non-null.
        /// With six rows the block needs 15 + 6 * 10 = 75 points below startIndexY. As with the
        /// other blocks, the caller must reserve that space because the advanced Y is not returned.
        /// </summary>
        private void WritePDFCardIdentification(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            String str;
            XFont headingFont = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont titleFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont paragraphFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));

            gfx.DrawString(Language.pdf.pdfId_cardIdentification, headingFont, XBrushes.CadetBlue, new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 15;

            // Six rows put the last tick at 5 * 10 + 6 = 56, which gives the spine length; adding
            // or removing a row means changing this value.
            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY, startIndexX + 4, startIndexY + 56);
            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The issuing member state goes through f.NationNumeric before display, so the row
            // shows that helper's text rather than the raw field.
            str = ": " + f.NationNumeric(cardIdentification.cardIssuingMemberState);
            gfx.DrawString(Language.pdf.pdfId_cardIssuingMemberState, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The second argument to f.CardNumber depends only on whether
            // applicationIdentificationDriver is null: it is 1 when that field is set and 2
            // otherwise. Whatever fills these fields must therefore leave
            // applicationIdentificationDriver null for any card that should take the 2 path, since
            // nothing else about the card is checked here.
            str = ": " + f.CardNumber(cardIdentification.cardNumber, (applicationIdentificationDriver != null ? (byte) 1 : (byte) 2));
            gfx.DrawString(Language.pdf.pdfId_cardNumber, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // Only the element at index 1 of f.Name's result is printed, so that result must hold
            // an element at that index or the indexing fails.
            str = ": " + f.Name(cardIdentification.cardIssuingAuthorityName)[1];
            gfx.DrawString(Language.pdf.pdfId_cardIssuingAuthorityName, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The issue date, validity start and expiry date all go through f.TimeReal, so the
            // three date rows share one format.
            str = ": " + f.TimeReal(cardIdentification.cardIssueDate);
            gfx.DrawString(Language.pdf.pdfId_cardIssueDate, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.TimeReal(cardIdentification.cardValidityBegin);
            gfx.DrawString(Language.pdf.pdfId_cardValidityBegin, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            startIndexY = startIndexY + 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX+4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            str = ": " + f.TimeReal(cardIdentification.cardExpiryDate);
            gfx.DrawString(Language.pdf.pdfId_cardExpiryDate, titleFont, XBrushes.Red, new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(str, paragraphFont, XBrushes.Black, new XRect(startIndexX + 200, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            // The last advance leaves startIndexY 75 points past its start, and as in the other
            // blocks the change stays local to the method.
            startIndexY = startIndexY + 10;
        }
    }
}
