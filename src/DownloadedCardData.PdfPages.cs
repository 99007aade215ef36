/*
 * Builds a PDF report of the downloaded card data with PdfSharp. CreatePDF fills a first overview
 * page with whichever identification blocks are non-null, stacking them down the page by advancing
 * a y offset by a fixed height per block. It then appends section pages for events, faults, driver
 * activity, vehicles used, places, specific conditions and calibrations. Each section helper takes
 * the last page number used and returns the new last one, so numbering runs on across sections.
 * Every new page gets WritePDFHeader, which reads card holder and card identification fields.
 * WritePDFICC and WritePDFIC draw labelled trees of chip identification fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using SmartCardCleaner.DataTypes_;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace SmartCardCleaner
{
    internal partial class DownloadedCardData
    {
        /// <summary>
        /// Builds the whole report in memory, saves it to fileName and hands it to f.ShowFile.
        /// Blocks are drawn at x 20 and at a y offset that starts at 70. Each block's fixed height
        /// is added after it is drawn. For a driver card with every block present, the blocks start
        /// at y 70, 170, 260, 330, 370, 430 and 500.
        /// </summary>
        private void CreatePDF(string fileName)
        {            // Create a new PDF document
            PdfDocument document = new PdfDocument();

            // Author and title metadata come from the active language strings, so the PDF
            // properties follow the UI language.
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;


            // Create an empty page
            PdfPage page = document.AddPage();

            // Get an XGraphics object for drawing
            XGraphics gfx = XGraphics.FromPdfPage(page);

            // The overview page is page 1. Each section helper increments this before writing a
            // page header, so the first section page is 2.
            int pageNumber = 1;
            // WritePDFHeader reads the card holder and cardIdentification fields, so these must be
            // loaded before any page is started.
            WritePDFHeader(page, gfx, pageNumber, LanguagePDF.pdfOverview.pdfO);
            // index is the y coordinate, in points, of the next block on the overview page.
            int index = 70;
            // Driver and workshop application identification are alternatives. If both were set,
            // only the driver block would be drawn. The workshop block reserves 110 points instead
            // of 100.
            if (applicationIdentificationDriver != null)
            {
                WritePDFApplicationIdentificationDriver(page, gfx, 20, index);
                index += 100;
            }
            else if (applicationIdentificationWorkshop != null)
            {
                WritePDFApplicationIdentificationWorkshop(page, gfx, 20, index);
                index += 110;
            }

            // The card identification block follows the application block and takes 90 points.
            if (cardIdentification != null)
            {
                WritePDFCardIdentification(page, gfx, 20, index);
                index += 90;
            }

            // The holder block uses the same driver-first choice as the application block; a
            // driver holder takes 70 points and a workshop holder 80.
            if (driverCardHolder != null)
            {
                WritePDFDriverCardHolderIdentification(page, gfx, 20, index);
                index += 70;
            }
            else if (workshopCardHolder != null)
            {
                WritePDFWorkshopCardHolderIdentification(page, gfx, 20, index);
                index += 80;
            }

            // The driver and workshop download blocks both take 40 points, so the choice does not
            // change the layout below.
            if (cardDownload != null)
            {
                WritePDFCardDownloadDriver(page, gfx, 20, index);
                index += 40;
            }
            else if (cardDownloadWorkshop != null)
            {
                WritePDFCardDownloadWorkshop(page, gfx, 20, index);
                index += 40;
            }

            // Licence info only exists for driver data here; when it is absent the next block
            // moves up by 60 points.
            if (drivingLicenceInfo != null)
            {
                WritePDFDrivingLicenceInfo(page, gfx, 20, index);
                index += 60;
            }

            // The current usage block takes 70 points.
            if (currentUsage != null)
            {
                WritePDFCurrentUsage(page, gfx, 20, index);
                index += 70;
            }

            // Control activity is the last block on the overview page, so index is not advanced
            // after it.
            if (controlActivity != null)
            {
                WritePDFControlActivityData(page, gfx, 20, index);
            }

            // Sections are appended in this fixed order. A section with no data adds no page and
            // returns pageNumber unchanged, so the numbering has no gaps.
            pageNumber = WritePDFEventsPages(document, pageNumber);
            pageNumber = WritePDFFaultsPages(document, pageNumber);
            pageNumber = WritePDFDriverActivityPages(document, pageNumber);
            pageNumber = WritePDFVehiclesUsedPages(document, pageNumber);
            pageNumber = WritePDFPlacesPages(document, pageNumber);
            pageNumber = WritePDFSpecificConditionsPages(document, pageNumber);
            // The calibrations helper's returned page number is not needed because nothing is
            // written after it.
            WritePDFCalibrationsPages(document, pageNumber);






            // Saving comes before ShowFile because the file must exist before the default PDF
            // viewer opens it.
            document.Save(fileName);
            f.ShowFile(fileName);
        }

        /// <summary>
        /// Writes the events pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFEventsPages(PdfDocument document, int pageNumber)
        {
            // page and gfx stay null until the first item. Because i starts at 0 and 0 % 70 is 0,
            // a page exists before the first row is drawn.
            PdfPage page = null;
            XGraphics gfx = null;
            if (events != null && events.Count != 0)
            {
                for (int i = 0; i < events.Count; i++)
                {
                    // Seventy events fit on a page; a new page with header and column header
                    // starts at every multiple of 70.
                    if (i % 70 == 0)
                    {
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfED);
                        WritePDFEventsHeader(page, gfx, 10, 70);
                    }
                    // The row y is 80 plus 10 points per row within the page. For example, i = 75
                    // is row 5 of the second events page, at y 130. Row 69 sits at y 770, above
                    // the footer line at 790. The overall index i is passed as well as the
                    // position.
                    WritePDFEventsData(page, gfx, events[i], i, 80 + i % 70 * 10);

                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Writes the faults pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFFaultsPages(PdfDocument document, int pageNumber)
        {
            // Faults use the same layout as events: 70 rows per page starting at y 80.
            PdfPage page = null;
            XGraphics gfx = null;
            if (faults != null && faults.Count != 0)
            {
                for (int i = 0; i < faults.Count; i++)
                {
                    if (i % 70 == 0)
                    {
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        // The fault section title from the language strings appears in the footer
                        // of each faults page.
                        WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfFD);
                        WritePDFFaultsHeader(page, gfx, 10, 70);
                    }
                    // For example, fault i = 140 opens the third faults page and is drawn at y 80.
                    WritePDFFaultsData(page, gfx, faults[i], i, 80 + i % 70 * 10);

                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Writes the driver activity pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFDriverActivityPages(PdfDocument document, int pageNumber)
        {
            // page, gfx and index are set only when a page is started. The first inner iteration
            // has activityRow 0, which forces that before any drawing.
            PdfPage page = null;
            XGraphics gfx = null;
            int index;
            if (driverActivity != null)
            {
                // This length is used as the size of the cyclic record area passed to the helpers
                // and for wrap-around below. It leaves out four bytes of the array.
                int driverActivityLength = driverActivity.Length - 4;
                int activityRow = 0;
                // Bytes 2 and 3 are read as a big-endian 16-bit pointer. For example, 0x01 and
                // 0x2C give 1*256 + 44 = 300.
                int dataOfLastRecord = driverActivity[2] * 256 + driverActivity[3];
                // The walk starts at the pointed-to record and moves backwards through earlier
                // records.
                int currPointer = dataOfLastRecord;

                // currDate only holds the formatted date of the day whose first row is being
                // drawn.
                string currDate = "";

                // index is the row position on the activity pages.
                index = 0;
                // The walk continues while the current record length is at least 12; a shorter
                // record ends it.
                while (GetRecordLength(currPointer, driverActivityLength) >= 12)
                {
                    // data holds the day's activity change entries, two bytes each, and each pair
                    // becomes one table row.
                    byte[] data = GetDailyActivities(currPointer, driverActivityLength);



                    // i steps through data in pairs, so i is the byte offset of an entry and i / 2
                    // its position within the day.
                    for (int i = 0; i < data.Length; i += 2)
                    {
                        // activityRow counts activity rows across all days and is never reset per day,
                        // so a page holds 65 rows even when a day's rows span two pages; the date,
                        // presence counter and distance are printed only on a day's first row, not
                        // repeated on the new page.
                        if (activityRow % 65 == 0)
                        {
                            page = document.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfDAD);
                            WritePDFDriverActivityHeader(page, gfx, 10, 70);
                            // Rows restart at y 90 on each new page. With 65 rows, the last one
                            // starts at 90 + 64*10 = 730.
                            index = 90;
                        }

                        // Only a day's first entry fills the left columns: date at x 10, presence
                        // counter at x 85 and distance at x 135.
                        if (i == 0)
                        {
                            // The record's date is formatted by f.TimeReal with the pattern string
                            // passed here.
                            currDate = f.TimeReal(GetActivityDate(currPointer, driverActivityLength), "dd mm yyyy");
                            gfx.DrawLine(XPens.DarkGray, 8, index, 8, index + 10);
                            gfx.DrawString(currDate, font3, XBrushes.Black,
                                                                  new XRect(10, index, page.Width, page.Height),
                                                                  XStringFormats.TopLeft);
                            gfx.DrawLine(XPens.DarkGray, 84, index, 84, index + 10);
                            gfx.DrawString(GetDailyPresenceCounter(currPointer, driverActivityLength), font3, XBrushes.Black,
                                                                  new XRect(85, index, page.Width, page.Height),
                                                                  XStringFormats.TopLeft);
                            gfx.DrawLine(XPens.DarkGray, 134, index, 134, index + 10);

                            gfx.DrawString(GetDayDistance(currPointer, driverActivityLength), font3, XBrushes.Black,
                                                                  new XRect(135, index, page.Width, page.Height),
                                                                  XStringFormats.TopLeft);
                            gfx.DrawLine(XPens.DarkGray, 174, index, 174, index + 10);
                        }

                        // Copies the two bytes at i and i+1 into their own array. The result
                        // supplies the five strings drawn in columns 200, 275, 325, 400 and 525.
                        string[] activityInfo = f.ActivityChangeInfoForCard(data.Skip(i).Take(2).ToArray());




                        // These separators are drawn on every row, so rows without date columns,
                        // including continuation rows on a new page, keep the left column borders.
                        gfx.DrawLine(XPens.DarkGray, 8, index, 8, index + 10);
                        gfx.DrawLine(XPens.DarkGray, 84, index, 84, index + 10);
                        gfx.DrawLine(XPens.DarkGray, 134, index, 134, index + 10);
                        gfx.DrawLine(XPens.DarkGray, 174, index, 174, index + 10);

                       



                        // The entry number within the day is 1-based; for example, i = 4 prints 3.
                        gfx.DrawString((i / 2 + 1).ToString(), font3, XBrushes.Black,
                                                                 new XRect(175, index, page.Width, page.Height),
                                                                 XStringFormats.TopLeft);
                        gfx.DrawLine(XPens.DarkGray, 199, index, 199, index + 10);


                        gfx.DrawString(activityInfo[0], font3, XBrushes.Black,
                                                                  new XRect(200, index, page.Width, page.Height),
                                                                  XStringFormats.TopLeft);
                        gfx.DrawLine(XPens.DarkGray, 274, index, 274, index + 10);

                        gfx.DrawString(activityInfo[1], font3, XBrushes.Black,
                                                                  new XRect(275, index, page.Width, page.Height),
                                                                  XStringFormats.TopLeft);
                        gfx.DrawLine(XPens.DarkGray, 324, index, 324, index + 10);

                        gfx.DrawString(activityInfo[2], font3, XBrushes.Black,
                                                                 new XRect(325, index, page.Width, page.Height),
                                                                 XStringFormats.TopLeft);
                        gfx.DrawLine(XPens.DarkGray, 399, index, 399, index + 10);

                        gfx.DrawString(activityInfo[3], font3, XBrushes.Black,
                                                                 new XRect(400, index, page.Width, page.Height),
                                                                 XStringFormats.TopLeft);
                        gfx.DrawLine(XPens.DarkGray, 524, index, 524, index + 10);

                        gfx.DrawString(activityInfo[4], font3, XBrushes.Black,
                                                                 new XRect(525, index, page.Width, page.Height),
                                                                 XStringFormats.TopLeft);
                        gfx.DrawLine(XPens.DarkGray, 590, index, 590, index + 10);


                        // Moving down 10 points, the underline spans only x 174 to 590. This
                        // leaves the date, presence and distance columns visually merged for the
                        // whole day.
                        index += 10;
                        gfx.DrawLine(XPens.DarkGray, 174, index, 590, index);

                        // After the day's last entry, a full-width line from x 8 closes the day's
                        // block.
                        if (i == data.Length - 2)
                            gfx.DrawLine(XPens.DarkGray, 8, index, 590, index);

                        activityRow++;
                    }

                    // The length of the record before the current one is used to step backwards. A
                    // value of 0 stops the walk even if more bytes remain.
                    int previousRecordLength = GetPreviousRecordLength(currPointer, driverActivityLength);

                    if (previousRecordLength == 0)
                        break;


                    // Steps back by that length and wraps around the cyclic area. For example,
                    // with a length of 1000, pointer 100 and previous length 300, 100 - 300 = -200
                    // becomes 800.
                    currPointer = (currPointer - previousRecordLength) >= 0 ? currPointer - previousRecordLength : (currPointer - previousRecordLength) + driverActivityLength;
                }

            }
            return pageNumber;
        }

        /// <summary>
        /// Writes the vehicles used pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFVehiclesUsedPages(PdfDocument document, int pageNumber)
        {
            // page and gfx are created at i = 0 before the first row, as in the other list
            // sections.
            PdfPage page = null;
            XGraphics gfx = null;
            if (vehiclesUsed != null && vehiclesUsed.Count != 0)
            {
                for (int i = 0; i < vehiclesUsed.Count; i++)
                {
                    // Vehicles used fit 65 per page, because rows start lower than in the 70-row
                    // sections.
                    if (i % 65 == 0)
                    {
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfVU);
                        WritePDFVehiclesUsedHeader(page, gfx, 10, 70);
                    }
                    // Rows start at y 90 here, not 80. Vehicle i = 65 opens the second page at y
                    // 90, and row 64 lands at y 730.
                    WritePDFVehiclesUsedData(page, gfx, vehiclesUsed[i], i, 90 + i % 65 * 10);

                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Writes the places pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFPlacesPages(PdfDocument document, int pageNumber)
        {
            // Places use 65 rows per page but start at y 80, so the last row on a page is at 80 +
            // 64*10 = 720.
            PdfPage page = null;
            XGraphics gfx = null;
            if (places != null && places.Count != 0)
            {
                for (int i = 0; i < places.Count; i++)
                {
                    if (i % 65 == 0)
                    {
                        // Each places page repeats the page header and the places column header at
                        // y 70.
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfP);
                        WritePDFPlacesHeader(page, gfx, 10, 70);
                    }
                    // For example, place i = 130 opens the third places page at y 80.
                    WritePDFPlacesData(page, gfx, places[i], i, 80 + i % 65 * 10);

                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Writes the specific conditions pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFSpecificConditionsPages(PdfDocument document, int pageNumber)
        {
            // Specific conditions use the 70-rows-per-page layout of events and faults.
            PdfPage page = null;
            XGraphics gfx = null;
            if (specificConditions != null && specificConditions.Count != 0)
            {
                for (int i = 0; i < specificConditions.Count; i++)
                {
                    if (i % 70 == 0)
                    {
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfSC);
                        WritePDFSpecificConditionsHeader(page, gfx, 10, 70);
                    }
                    // Condition i = 71 is row 1 of the second page, at y 90.
                    WritePDFSpecificConditionsData(page, gfx, specificConditions[i], i, 80 + i % 70 * 10);

                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Writes the calibrations pages after page pageNumber and returns the last page number;
        /// CreatePDF and the card's "selected" PDF items both use it.
        /// </summary>
        int WritePDFCalibrationsPages(PdfDocument document, int pageNumber)
        {
            // Calibrations are drawn as boxes, six per page, with no column header row.
            PdfPage page = null;
            XGraphics gfx = null;
            if (calibrations != null && calibrations.Count != 0)
            {
                for (int i = 0; i < calibrations.Count; i++)
                {
                    // A new page starts every six calibrations, with only the common header and
                    // footer.
                    if (i % 6 == 0)
                    {
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, Language.pdf.pdfC);

                    }

                    // Boxes alternate between x 10 for even i and x 300 for odd i, in three bands
                    // 200 points high. For example, i = 3 goes at x 300 and y (3/2)*200 + 70 =
                    // 270, and i = 4 at x 10 and y 470.
                    WritePDFCalibrationsData(page, gfx, calibrations[i], i, i % 2 == 0 ? 10 : 300, (i % 6) / 2 * 200 + 70);


                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Draws the frame shared by every page: a timestamp and centred title at the top, and a
        /// rule at y 790. Below it go the holder name, nation and card number, page name, page
        /// number and logo.
        /// </summary>
        void WritePDFHeader(PdfPage pdfPage, XGraphics gfx, int pageNumber, string pageName)
        {
            // font2 is a local 8-point font for the small grey texts; the title uses the class's
            // font field instead.
            XFont font2 = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            // The timestamp is the time the page is drawn, not a value from the card.
            gfx.DrawString(DateTime.Now.ToString("dd/MM/yyyy HH:mm"), font2, XBrushes.Gray,
                                  new XRect(520, 15, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfHeader2, font, XBrushes.Black,
                                  new XRect(0, 30, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopCenter);
            gfx.DrawLine(XPens.Gray, 10, 790, 590, 790);
            // Type 1 means driver data is present, otherwise 2. It chooses which holder record is
            // read and is also passed to f.CardNumber.
            byte cardType = (applicationIdentificationDriver != null) ? (byte)1 : (byte)2;
            string userInfo = "";
            // Element 1 of the array returned by f.Name is used as the name text, for both the
            // first names and the surname.
            string firstNames = (cardType == 1) ? f.Name(driverCardHolder.cardHolderName.firstNames)[1] : f.Name(workshopCardHolder.cardHolderName.firstNames)[1];
            string surname = (cardType == 1) ? f.Name(driverCardHolder.cardHolderName.surname)[1] : f.Name(workshopCardHolder.cardHolderName.surname)[1];
            // These loops find the last non-space character so trailing padding is cut. For
            // example, "ABC  " gives ind 2 and "ABC". An all-space name gives -1 and an empty
            // string.
            int ind = firstNames.Length - 1;
            for (; ind >= 0; ind--)
                if (firstNames[ind] != ' ')
                    break;

            int ind2 = surname.Length - 1;
            for (; ind2 >= 0; ind2--)
                if (surname[ind2] != ' ')
                    break;

            // The trimmed first names and surname are joined by one space at y 800.
            userInfo = firstNames.Substring(0, ind + 1) + " " + surname.Substring(0, ind2 + 1);
            gfx.DrawString(userInfo, font2, XBrushes.Gray,
                                  new XRect(15, 800, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            // The issuing nation and formatted card number go on the next footer line, at y 810.
            userInfo = f.NationNumeric(cardIdentification.cardIssuingMemberState) + " / " + f.CardNumber(cardIdentification.cardNumber, cardType);
            gfx.DrawString(userInfo, font2, XBrushes.Gray,
                                  new XRect(15, 810, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            // The page number is placed at x 300 and y 820, below the page name at y 800.
            gfx.DrawString(pageNumber.ToString(), font2, XBrushes.Gray,
                                  new XRect(300, 820, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(pageName, font2, XBrushes.Gray,
                                  new XRect(300, 800, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);


            // The transparent logo resource is converted to an XImage on every call and drawn at
            // the footer's right edge.
            XImage image = f.XImageFromBitmap(Properties.Resources.transparentLogo);



            gfx.DrawImage(image, 520, 800);

        }

        /// <summary>
        /// Draws the ICC identification block as a tree. The title is in CadetBlue and is followed
        /// by a vertical trunk with a short tick per field. Red bold labels sit beside the ticks.
        /// Values are drawn at x 200 no matter what startIndexX is, and each field takes 10 points.
        /// </summary>
        void WritePDFICC(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            string data = "";

            XFont fontLvl1 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontLvl2 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontLvl3 = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            // The title is drawn in the 10-point font, and the field rows start 15 points below
            // it.
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_cardIccIdentification, fontLvl1, XBrushes.CadetBlue,
    new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
    XStringFormats.TopLeft);
            startIndexY += 15;
            // The trunk length of 96 ends at the last tick. The fields sit at offsets 0 to 90 and
            // each tick is 6 below its row, so the last tick is at 90 + 6.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY, startIndexX + 4, startIndexY + 96);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            data = ": " + f.ClockStop(icc.clockStop);
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_clockStop, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);
            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // This label has no value of its own; its four parts are drawn as an indented
            // sub-branch below.
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_cardExtendedSerialNumber, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);
            startIndexY += 10;
            // The sub-branch at x + 14 runs 36 points, from the first sub-row to its fourth tick:
            // 3 rows * 10 + 6.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY, startIndexX + 14, startIndexY + 36);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            // The four parts are used in order as serial number, month/year, type and manufacturer
            // code.
            string[] serialNumberParts = f.ExtendedSerialNumber(icc.cardExtendedSerialNumber);
            data = ": " + serialNumberParts[0];
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_serialNumber, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            data = ": " + serialNumberParts[1];
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_monthYear, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            data = ": " + serialNumberParts[2];
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_type, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 14, startIndexY + 6, startIndexX + 18, startIndexY + 6);
            data = ": " + serialNumberParts[3];
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_manufacturerCode, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 20, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
            // Back at the outer level, the tick at x + 4 resumes the main trunk.
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            // The card approval number is formatted by f.ApprovalNumber and drawn with the same ":
            // " prefix as the other values.
            data = ": " + f.ApprovalNumber(icc.cardApprovalNumber);
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_cardApprovalNumber, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            data = ": " + f.CardPersonaliserID(icc.cardPersonaliserId);
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_cardPersonaliserId, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            // The embedder ID row sits at offset 80 and the IC identifier follows at 90, the last
            // row the trunk reaches.
            data = ": " + f.EmbedderIcAssemblerId(icc.embedderIcAssemblerId);
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_embedderIcAssemblerId, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;

            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            data = ": " + f.ICIdentifier(icc.icIdentifier);
            gfx.DrawString(LanguagePDF.pdfICC.pdfICC_icIdentifier, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
        }

        /// <summary>
        /// Draws the IC block in the same tree style as WritePDFICC, with two fields. The trunk is
        /// 16 points long so it reaches the second tick at 10 + 6.
        /// </summary>
        void WritePDFIC(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY)
        {
            string data = "";

            XFont fontLvl1 = new XFont("Palatino LinoType", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontLvl2 = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            XFont fontLvl3 = new XFont("Palatino LinoType", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
            gfx.DrawString(LanguagePDF.pdfIC.pdfIC_cardChipIdentification, fontLvl1, XBrushes.CadetBlue,
    new XRect(startIndexX, startIndexY, pdfPage.Width, pdfPage.Height),
    XStringFormats.TopLeft);
            startIndexY += 15;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY, startIndexX + 4, startIndexY + 16);
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);

            // The IC serial number is formatted by f.ICSerialNumber and drawn at x 200 like the
            // ICC values.
            data = ": " + f.ICSerialNumber(ic.icSerialNumber);
            gfx.DrawString(LanguagePDF.pdfIC.pdfIC_icSerialNumber, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);
            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
            gfx.DrawLine(XPens.CadetBlue, startIndexX + 4, startIndexY + 6, startIndexX + 8, startIndexY + 6);
            // The manufacturing references value goes on the second row, 10 points below the
            // serial number.
            data = ": " + f.IcManufacturingRefences(ic.icManufacturingReferences);
            gfx.DrawString(LanguagePDF.pdfIC.pdfIC_icManufacturingReferences, fontLvl2, XBrushes.Red,
                                  new XRect(startIndexX + 10, startIndexY, pdfPage.Width, pdfPage.Height),
                                  XStringFormats.TopLeft);

            gfx.DrawString(data, fontLvl3, XBrushes.Black,
                                                new XRect(200, startIndexY, pdfPage.Width, pdfPage.Height),
                                                XStringFormats.TopLeft);
            startIndexY += 10;
        }
    }
}
