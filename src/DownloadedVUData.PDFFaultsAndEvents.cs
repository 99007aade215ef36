/*
 * Draws the rows of a PDF table of fault and event records, plus the red label block that heads
 * the event table. Each method receives the page, an XGraphics bound to it and a top y value. It
 * draws vertical cell borders, then text values in 10-unit bands, then a bottom border, and it
 * does not return the height it used. All three methods share the column edges at x 8, 24, 199,
 * 299, 399, 499 and 590, so the header and the rows line up. A caller stacks them by advancing its
 * own y by 60 after the header, by 40 after a fault row and by 50 after an event row.
 */
using System.Windows.Forms;
using System.Data.SQLite;



using SmartCardCleaner.DataTypes_;
using PdfSharp.Drawing;

namespace SmartCardCleaner {
    partial class DownloadedVUData {

        //    Gráfico

        private void WritePDFFaultsData (PdfSharp.Pdf.PdfPage pdfPage, XGraphics gfx, VUFaultData_ faultData, int number, int startIndexY) {
            // One buffer is reused for every field; each assignment overwrites it just before the
            // DrawString that prints it.
            string data = "";
            // A new 6-point regular font is built on every call. Unicode encoding lets the
            // formatted strings hold characters beyond a single-byte code page.
            XFont font = new XFont ("Palatino LinoType", 6, XFontStyleEx.Regular, new XPdfFontOptions (PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default));

            //    Structure

            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 8, startIndexY + 40);
            // number is zero-based and printed plus one, so the record at index 0 shows as "1".
            // The text sits at x 9, one unit inside the 16-unit index column. The rectangle starts
            // at the cell corner and spans a page-sized area, so with TopLeft alignment only its
            // top-left corner positions the text.
            gfx.DrawString ((number + 1).ToString (), font, XBrushes.Black, new XRect (9, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // This border opens the 175-unit column that stacks type, purpose, begin time and end
            // time at offsets 0, 10, 20 and 30, which fills the 40-unit fault row.
            gfx.DrawLine (XPens.DarkGray, 24, startIndexY, 24, startIndexY + 40);
            // The fault type code becomes text through f.EventFaultType, the same call that
            // WritePDFEventsData uses for eventType, so both tables render codes alike.
            data = f.EventFaultType (faultData.faultType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The record purpose goes in the second band, 10 units below the type.
            data = f.EventFaultRecordPurpose (faultData.faultRecordPurpose);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The begin time goes in the third band. For startIndexY 100, the four values here
            // land at y 100, 110, 120 and 130, and the row's bottom border at 140.
            data = f.TimeReal (faultData.faultBeginTime);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The end time takes the last band of the 40-unit row.
            data = f.TimeReal (faultData.faultEndTime);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // This border opens the driver-slot-begin column (199 to 299) with three bands: card
            // type, issuing member state and card number. Its fourth band stays empty in a fault
            // row.
            gfx.DrawLine (XPens.DarkGray, 199, startIndexY, 199, startIndexY + 40);
            // The same cardType field is read here and again as the second argument of
            // f.CardNumber below.
            data = f.EquipmentType (faultData.cardNumberDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (200, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The issuing member state value is formatted by f.NationNumeric into the second band.
            data = f.NationNumeric (faultData.cardNumberDriverSlotBegin.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (200, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // f.CardNumber receives both the number and the card type, so the text it returns can
            // vary with the type as well as with the number.
            data = f.CardNumber (faultData.cardNumberDriverSlotBegin.cardNumber, faultData.cardNumberDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (200, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // This border opens the driver-slot-end column, 299 to 399, filled in the same
            // three-band pattern with text at x 300.
            gfx.DrawLine (XPens.DarkGray, 299, startIndexY, 299, startIndexY + 40);
            data = f.EquipmentType (faultData.cardNumberDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (300, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (faultData.cardNumberDriverSlotEnd.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (300, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.CardNumber (faultData.cardNumberDriverSlotEnd.cardNumber, faultData.cardNumberDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (300, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // This border opens the co-driver-slot-begin column, 399 to 499, with text at x 400.
            gfx.DrawLine (XPens.DarkGray, 399, startIndexY, 399, startIndexY + 40);
            data = f.EquipmentType (faultData.cardNumberCoDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (400, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (faultData.cardNumberCoDriverSlotBegin.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (400, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.CardNumber (faultData.cardNumberCoDriverSlotBegin.cardNumber, faultData.cardNumberCoDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (400, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // This border opens the co-driver-slot-end column. It runs from 499 to the right edge
            // at 590, so it is 91 units wide rather than 100.
            gfx.DrawLine (XPens.DarkGray, 499, startIndexY, 499, startIndexY + 40);
            data = f.EquipmentType (faultData.cardNumberCoDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (500, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (faultData.cardNumberCoDriverSlotEnd.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (500, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.CardNumber (faultData.cardNumberCoDriverSlotEnd.cardNumber, faultData.cardNumberCoDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (500, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The right border closes the row at x 590, the same edge used by the header and by
            // event rows.
            gfx.DrawLine (XPens.DarkGray, 590, startIndexY, 590, startIndexY + 40);

            // startIndexY is passed by value, so this only moves the local copy to the row's
            // bottom. The caller's y is unchanged, and the caller must add 40 itself before
            // drawing the next row.
            startIndexY = startIndexY + 40;
            // No data row draws a top border. This full-width bottom line is the only edge between
            // this row and the row drawn directly beneath it.
            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws a 60-unit label block whose columns match the data rows. Each column's top band
        /// holds a title, so the label in band k+1 names the value a data row prints in band k.
        /// </summary>
        private void WritePDFEventsHeader (PdfSharp.Pdf.PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY) {
            // Labels use an 8-point bold font, larger than the 6-point data font, and are drawn in
            // red.
            XFont font = new XFont ("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions (PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default));

            //    Structure

            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            // The index column's border spans the full 60 units, and the header leaves that column
            // without a label.
            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 8, startIndexY + 60);

            gfx.DrawLine (XPens.DarkGray, 24, startIndexY, 24, startIndexY + 60);
            // This rule at +10 runs from x 24 to 590 and separates the title band from the field
            // labels. It stops at the index column, which stays one tall empty cell.
            gfx.DrawLine (XPens.DarkGray, 24, startIndexY + 10, 590, startIndexY + 10);
            // The first column's title sits at x 25, while data values in that column start at x
            // 27.
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE, font, XBrushes.Red, new XRect (25, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The labels at +10 through +50 name what an event row prints at +0 through +40: type,
            // record purpose, begin time, end time and similar-events count. Fault rows print the
            // first four at the same offsets.
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_eventType, font, XBrushes.Red, new XRect (25, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_eventRecordPurpose, font, XBrushes.Red, new XRect (25, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_eventBeginTime, font, XBrushes.Red, new XRect (25, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_eventEndTime, font, XBrushes.Red, new XRect (25, startIndexY + 40, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // This fifth label matches the only band that exists in event rows and not in fault
            // rows, which is why event rows are 50 units tall.
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_similarEventsNumber, font, XBrushes.Red, new XRect (25, startIndexY + 50, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The card column title sits in band 0. Card type, issuing state and card number
            // labels follow at +10, +20 and +30, matching data values at +0, +10 and +20, and the
            // last two bands stay empty.
            gfx.DrawLine (XPens.DarkGray, 199, startIndexY, 199, startIndexY + 60);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumberDriverSlotBegin, font, XBrushes.Red, new XRect (200, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The same three label strings are reused in all four card columns; only each column's
            // title differs.
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardType, font, XBrushes.Red, new XRect (200, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardIssuingMemberState, font, XBrushes.Red, new XRect (200, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumber, font, XBrushes.Red, new XRect (200, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The driver-slot-end column repeats the pattern at x 299 to 399.
            gfx.DrawLine (XPens.DarkGray, 299, startIndexY, 299, startIndexY + 60);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumberDriverSlotEnd, font, XBrushes.Red, new XRect (300, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardType, font, XBrushes.Red, new XRect (300, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardIssuingMemberState, font, XBrushes.Red, new XRect (300, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumber, font, XBrushes.Red, new XRect (300, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The co-driver-slot-begin column repeats the pattern at x 399 to 499.
            gfx.DrawLine (XPens.DarkGray, 399, startIndexY, 399, startIndexY + 60);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumberCoDriverSlotBegin, font, XBrushes.Red, new XRect (400, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardType, font, XBrushes.Red, new XRect (400, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardIssuingMemberState, font, XBrushes.Red, new XRect (400, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumber, font, XBrushes.Red, new XRect (400, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The co-driver-slot-end column repeats the pattern, ending at the right edge.
            gfx.DrawLine (XPens.DarkGray, 499, startIndexY, 499, startIndexY + 60);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumberCoDriverSlotEnd, font, XBrushes.Red, new XRect (500, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardType, font, XBrushes.Red, new XRect (500, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardIssuingMemberState, font, XBrushes.Red, new XRect (500, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            gfx.DrawString (LanguagePDF.pdfEventsAndFaults.pdfE_cardNumber, font, XBrushes.Red, new XRect (500, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The right border at 590 matches the right edge drawn by both data-row methods.
            gfx.DrawLine (XPens.DarkGray, 590, startIndexY, 590, startIndexY + 60);

            // This changes only the local copy of startIndexY. The caller must add 60 so that the
            // first data row starts on this bottom line.
            startIndexY = startIndexY + 60;
            // This bottom line is also the top border of the first data row, because data rows
            // draw no top line of their own.
            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        /// <summary>
        /// Draws one event row, 50 units tall, in the same columns as a fault row, with an extra
        /// band for the similar-events count.
        /// </summary>
        private void WritePDFEventsData (PdfSharp.Pdf.PdfPage pdfPage, XGraphics gfx, VUEventData_ eventData, int number, int startIndexY) {
            string data = "";
            // This is the same 6-point regular font that fault rows use, so values in both tables
            // look alike.
            XFont font = new XFont ("Palatino LinoType", 6, XFontStyleEx.Regular, new XPdfFontOptions (PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default));

            //    Structure

            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 8, startIndexY + 50);
            // The zero-based index is printed plus one, so index 4 shows as "5".
            gfx.DrawString ((number + 1).ToString (), font, XBrushes.Black, new XRect (9, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The type column stacks five values at +0 to +40. For startIndexY 200, the
            // similar-events count lands at y 240 and the bottom border at 250.
            gfx.DrawLine (XPens.DarkGray, 24, startIndexY, 24, startIndexY + 50);
            // The same formatter that fault rows use for faultType turns the event type code into
            // text.
            data = f.EventFaultType (eventData.eventType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.EventFaultRecordPurpose (eventData.eventRecordPurpose);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // Begin and end times go through f.TimeReal, as they do in fault rows.
            data = f.TimeReal (eventData.eventBeginTime);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.TimeReal (eventData.eventEndTime);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 30, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The similar-events count is converted with its own ToString rather than through f,
            // so it prints as a plain number.
            data = eventData.similarEventsNumber.ToString ();
            // The fifth band at +40 sits just inside the 50-unit row height.
            gfx.DrawString (data, font, XBrushes.Black, new XRect (27, startIndexY + 40, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The driver-slot-begin column fills only bands +0 to +20, leaving +30 and +40 empty.
            gfx.DrawLine (XPens.DarkGray, 199, startIndexY, 199, startIndexY + 50);
            data = f.EquipmentType (eventData.cardNumberDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (200, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (eventData.cardNumberDriverSlotBegin.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (200, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            // The card number is formatted together with its card type, as in fault rows.
            data = f.CardNumber (eventData.cardNumberDriverSlotBegin.cardNumber, eventData.cardNumberDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (200, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The driver-slot-end column uses x 299 to 399 with text at x 300.
            gfx.DrawLine (XPens.DarkGray, 299, startIndexY, 299, startIndexY + 50);
            data = f.EquipmentType (eventData.cardNumberDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (300, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (eventData.cardNumberDriverSlotEnd.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (300, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.CardNumber (eventData.cardNumberDriverSlotEnd.cardNumber, eventData.cardNumberDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (300, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The co-driver-slot-begin column uses x 399 to 499 with text at x 400.
            gfx.DrawLine (XPens.DarkGray, 399, startIndexY, 399, startIndexY + 50);
            data = f.EquipmentType (eventData.cardNumberCoDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (400, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (eventData.cardNumberCoDriverSlotBegin.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (400, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.CardNumber (eventData.cardNumberCoDriverSlotBegin.cardNumber, eventData.cardNumberCoDriverSlotBegin.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (400, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The co-driver-slot-end column runs from 499 to 590 with text at x 500.
            gfx.DrawLine (XPens.DarkGray, 499, startIndexY, 499, startIndexY + 50);
            data = f.EquipmentType (eventData.cardNumberCoDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (500, startIndexY, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.NationNumeric (eventData.cardNumberCoDriverSlotEnd.cardIssuingMemberState);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (500, startIndexY + 10, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);
            data = f.CardNumber (eventData.cardNumberCoDriverSlotEnd.cardNumber, eventData.cardNumberCoDriverSlotEnd.cardType);
            gfx.DrawString (data, font, XBrushes.Black, new XRect (500, startIndexY + 20, PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Width.Millimeter), PdfSharp.Drawing.XUnit.FromMillimeter (pdfPage.Height.Millimeter)), XStringFormats.TopLeft);

            // The right border closes the row at 590.
            gfx.DrawLine (XPens.DarkGray, 590, startIndexY, 590, startIndexY + 50);

            // This changes only the local copy of startIndexY. The caller must advance its own y
            // by 50 to place the next event row.
            startIndexY = startIndexY + 50;
            // This full-width bottom border is the top edge of whichever row the caller draws next
            // at this y.
            gfx.DrawLine (XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }
    }
}
