namespace SmartCardCleaner
{
    using System;
    using System.Windows.Forms;
    using SmartCardCleaner.DataTypes_;
    using SmartCardCleaner.Language;
    using SmartCardCleaner.Properties;
    using PdfSharp;
    using PdfSharp.Pdf;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf.IO;
    using System.Linq;

    internal partial class DownloadedVUData
    {
        #region Class/Struct/Enumeration
        //Contains all data that has been gathered from the VU.
        //Can be used for viewing or printing data.
        #endregion
        #region Methods
        //Event for clicking a node on the treeView.
        private void treeView_NodeMouseClick(object sender,
                                             TreeNodeMouseClickEventArgs e)
        {
            // The screen is picked by the clicked node's fixed position in the tree, so adding,
            // removing or reordering tree nodes silently changes which screen each node opens. A
            // click that hits no node gives null, which matches no branch and does nothing.
            TreeNode clickedNode = treeView.HitTest(e.Location).Node;
            //Overview datascreen.
            if (clickedNode == treeView.Nodes[0].Nodes[0]) OverviewScreen();
            //Company locks datascreen.
            else if (clickedNode == treeView.Nodes[0].Nodes[1])
                CompanyLocksDataScreen();
            //Control activity datascreen.
            else if (clickedNode == treeView.Nodes[0].Nodes[2])
                controlActivityDataScreen();
            //Activity.
            else if (clickedNode == treeView.Nodes[1]) ActivityScreen();
            //Fault datascreen.
            else if (clickedNode == treeView.Nodes[2].Nodes[0])
                FaultsDataScreen();
            //Events datascreen.
            else if (clickedNode == treeView.Nodes[2].Nodes[1])
                EventsDataScreen();
            //Overspeeds datascreen.
            else if (clickedNode == treeView.Nodes[2].Nodes[2])
                OverSpeedScreen();
            //Time adjustments.
            else if (clickedNode == treeView.Nodes[2].Nodes[3])
                TimeAdjustmentScreen();
            //Detailed speed graph.
            else if (clickedNode == treeView.Nodes[3]) DetailedSpeedScreen();
            //Technical details.
            else if (clickedNode == treeView.Nodes[4].Nodes[0])
                TechnicalDataScreen();
            //Calibrations.
            else if (clickedNode == treeView.Nodes[4].Nodes[1])
                CalibrationRecordScreen();
        }
        //The user has clicked the 'Go Back' button on the toolStrip.
        //Has to load the main screen.
        private void toolStripGoBack_Click(object sender, EventArgs e)
        {
            parentForm.CreateMainScreen(false);
        }

        //The user has clicked the 'Create PDF' button on the toolStrip.
        private void toolStripPDF_Click(object sender, EventArgs e)
        {
            SaveFile(CreatePDF());
        }
        //Has to make a PDF document with all the data.
        private PdfDocument CreatePDF()
        {
            //Create new pdf document.
            PdfDocument pdfDocument = new PdfDocument();
            //Set information.
            //Authours:
            pdfDocument.Info.Author = Language.pdf.pdfAuthor;
            //Title.
            pdfDocument.Info.Title = Language.pdf.pdfTitle;
            //Add page/pages.
            PdfPage pdfPage = pdfDocument.AddPage();
            //Create XGraphics object for drawing (which I didn't know about
            //untill about aproximetly now while writing this, could have
            //saved myself alot of trouble but oh well; now I know, myself of
            //the past, I strongly disapprove of you).
            XGraphics gfx = XGraphics.FromPdfPage(pdfPage);
            // The first page is numbered 1. Every later page takes ++pageNumber, so the number is
            // raised before its header is drawn.
            int pageNumber = 1;
            //Write page header.
            WritePDFHeader(pdfPage, gfx, pageNumber, LanguagePDF.pdfOverview.pdfO);
            //If we do have serial numbers.
            if (overview != null)
                WritePDFOverview(pdfPage, gfx, 10, 70);
            //Write company locks.
            if (companyLocks != null && companyLocks.Length != 0)
            {
                const int linesOnPage = 22;
                // Rows are placed by i modulo the page size, so each new page starts again at the
                // top row. For example, with 22 rows, item 22 starts page two at y = 110 and item
                // 21 sits at 110 + 21 * 30 = 740. That is above the footer line at 790.
                for (int i = 0; i < companyLocks.Length; i++)
                {
                    // A new page, with both its headers, is opened before item 0 and then every 22
                    // items. This way the first item never draws on the overview page.
                    if (i % linesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfOverview.pdfCLD);
                        //Write the header.
                        WritePDFCompanyLocksHeader(pdfPage, gfx, 10, 70);
                    }
                    //Write company lock.
                    WritePDFCompanyLocksData(pdfPage,
                                             gfx,
                                             companyLocks[i],
                                             i,
                                             110 + (i % linesOnPage) * 30);
                }

            }
            //Control activities.
            if (controlActivities != null && controlActivities.Length != 0)
            {
                //Write control activities header.
                const int linesOnPage = 22;
                //Write control activities.
                for (int i = 0; i < controlActivities.Length; i++)
                {
                    // The same 22-row paging as company locks is used here, so the last row also
                    // lands at y = 740.
                    if (i % linesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfOverview.pdfCAD);
                        //Write the header.
                        WritePDFControlActivitiesHeader(pdfPage, gfx, 10, 70);
                    }
                    //Write control activities.
                    WritePDFControlActivitiesData(pdfPage,
                                                  gfx,
                                                  controlActivities[i], i,
                                                  110 + (i % linesOnPage) * 30);
                }
            }
            //Activities.
            if (activityDays != null && activityDays.Count != 0)
                WritePDFActivities(pdfDocument);
            //Events/faults/overspeeds/time adjustments.
            pageNumber = pdfDocument.PageCount;
            //Faults.
            if (faults != null && faults.Length != 0)
            {
                // Faults use 40-unit rows starting at 120, so 15 per page put the last row at 120
                // + 14 * 40 = 680.
                const int linesOnPage = 15;
                for (int i = 0; i < faults.Length; i++)
                {
                    // Each fault page is numbered from the counter that was resynchronised after
                    // activities.
                    if (i % linesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfF);
                        //Write fault header.
                        WritePDFFaultsHeader(pdfPage, gfx, 10, 70);
                    }
                    //Write faults.
                    WritePDFFaultsData(pdfPage,
                                       gfx,
                                       faults[i],
                                       i,
                                       120 + (i % linesOnPage) * 40);
                }
            }
            //Events.
            if (events != null && events.Length != 0)
            {
                // Events use 50-unit rows starting at 130, so 13 per page put the last row at 130
                // + 12 * 50 = 730.
                const int linesOnPage = 13;
                for (int i = 0; i < events.Length; i++)
                {
                    // Whenever linesOnPage or the row height is changed, check that the last row
                    // still ends above the footer line at 790.
                    if (i % linesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfE);
                        //Write events header.
                        WritePDFEventsHeader(pdfPage, gfx, 10, 70);
                    }
                    //Write events.
                    WritePDFEventsData(pdfPage,
                                       gfx,
                                       events[i],
                                       i,
                                       130 + (i % linesOnPage) * 50);
                }
            }
            //Overspeeds.
            if (overSpeeds != null && overSpeeds.Length != 0)
            {
                // Overspeeds start lower, at 180, with 50-unit rows, so 11 per page put the last
                // row at 180 + 10 * 50 = 680.
                const int linesOnPage = 11;
                for (int i = 0; i < overSpeeds.Length; i++)
                {
                    // The overspeeds header takes the extra space above the first row, which is
                    // why rows begin at 180 here.
                    if (i % linesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfOS);
                        //Write overspeeds header.
                        WritePDFOverspeedsHeader(pdfPage, gfx, 10, 70);
                    }
                    //Draw overspeeds.
                    WritePDFOverspeedsData(pdfPage,
                                           gfx,
                                           overSpeeds[i],
                                           i,
                                           180 + (i % linesOnPage) * 50);
                }
            }
            //Time adjustements.
            if (timeAdjustments != null && timeAdjustments.Length != 0)
            {
                // Rows here are 30 units tall, starting at 110, so the last of 22 sits at 740.
                const int linesOnPage = 22;
                for (int i = 0; i < timeAdjustments.Length; i++)
                {
                    // The time adjustments header is drawn once per page, before that page's first
                    // row.
                    if (i % linesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfTA);
                        //Write time adjustments.
                        WritePDFTimeAdjustmentsHeader(pdfPage, gfx, 10, 70);
                    }
                    //Write time adjustment.
                    WritePDFTimeAdjustmentsData(pdfPage,
                                                gfx,
                                                timeAdjustments[i], i,
                                                110 + (i % linesOnPage) * 30);
                }
            }
            //Detailed speed.
            if (detailesSpeeds != null && detailesSpeeds.Length != 0)
            {
                //New page.
                pdfPage = pdfDocument.AddPage();
                //Create XGraphics object for drawing.
                gfx = XGraphics.FromPdfPage(pdfPage);
                //A speed block is 2 minutes, this means 120 seconds.
                //60 bytes cant hold all that data. But 720 bytes actually can.
                byte[] speedsPerSecond = new byte[720];
                // The first speed block starts the first graph page. Index 0 is only reachable
                // because the enclosing check requires a non-empty array. lastFrameSeconds is the
                // page's start time, and every later block is placed relative to it.
                long lastFrameSeconds = NumberOfSeconds(detailesSpeeds[0].speedBlockBeginDate);
                Buffer.BlockCopy(detailesSpeeds[0].speedsPerSecond, 0, speedsPerSecond, 0, 60);
                //Write page header.
                String dateString = f.TimeReal((uint)lastFrameSeconds, "dd mm yyyy") + "  " + f.TimeReal((uint)lastFrameSeconds, "hh:mm:ss") + " - " + f.TimeReal((uint)lastFrameSeconds + 720, "hh:mm:ss");
                // The page range text is taken from the page start plus 720, the same span the
                // buffer holds.
                WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfDetailedSpeed.pdfD, dateString);
                WritePDFDetailedSpeedHeader(pdfPage, gfx, (uint)lastFrameSeconds);
                //Draw from top to bottom.
                for (int i = 1; i < detailesSpeeds.Length; i++)
                {
                    //Current block.
                    long currentFrameSeconds = NumberOfSeconds(detailesSpeeds[i].speedBlockBeginDate);
                    //If we didn't skipe any part.
                    if (currentFrameSeconds <= lastFrameSeconds + 660 &&
                        currentFrameSeconds >= lastFrameSeconds)
                    {
                        // The range check keeps the offset between 0 and 660, so the 60-byte copy
                        // always ends at or before byte 720 of the page buffer. A block dated
                        // before the page start matches neither this branch nor the next one, and
                        // it is left out of the graph.
                        Buffer.BlockCopy(detailesSpeeds[i].speedsPerSecond, 0, speedsPerSecond, (int)(currentFrameSeconds - lastFrameSeconds), 60);
                    }
                    //If we did skipe, this means our page is full. Let's draw and replace with a new page.
                    else if (currentFrameSeconds > lastFrameSeconds + 660)
                    {
                        //Draw on page.
                        //540 is the center of x axis. So 0 is 540.
                        for (int k = 0; k < 719; k++)
                            gfx.DrawLine(XPens.Red, 540 - speedsPerSecond[k] * 2, 780 - k, 540 - speedsPerSecond[k + 1] * 2, 780 - k - 1);
                        //Reset variabeles.
                        Array.Clear(speedsPerSecond, 0, speedsPerSecond.Length);
                        // The page start must move to the new block before the copy below runs.
                        // The copy's offset then works out to zero, so the block lands at the top
                        // of the fresh buffer.
                        lastFrameSeconds = currentFrameSeconds;
                        // This block belongs to the new page. The current page's buffer has
                        // already been drawn and cleared above, so it is not lost.
                        Buffer.BlockCopy(detailesSpeeds[i].speedsPerSecond, 0, speedsPerSecond, (int)(currentFrameSeconds - lastFrameSeconds), 60);
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        dateString = f.TimeReal((uint)lastFrameSeconds, "dd mm yyyy") + "  " + f.TimeReal((uint)lastFrameSeconds, "hh:mm:ss") + " - " + f.TimeReal((uint)lastFrameSeconds + 720, "hh:mm:ss");
                        // Every new graph page gets its own header with its own start time, so
                        // each page's range is read from its first block.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfDetailedSpeed.pdfD, dateString);
                        // The graph header is drawn after the page header so it uses the same gfx
                        // as the speed line that follows.
                        WritePDFDetailedSpeedHeader(pdfPage, gfx, (uint)lastFrameSeconds);
                    }
                }
                //Draw last frame.
                for (int i = 0; i < 719; i++)
                    gfx.DrawLine(XPens.Red, 540 - speedsPerSecond[i] * 2, 780 - i, 540 - speedsPerSecond[i + 1] * 2, 780 - i - 1);
            }
            //Technical data.
            if (vuIdentification != null && sensorPaired != null)
            {
                //New page, because technical data needs alot of space.
                pdfPage = pdfDocument.AddPage();
                //Create XGraphics object for drawing.
                gfx = XGraphics.FromPdfPage(pdfPage);
                //Write page header.
                WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfTechnical.pdfT);
                //Write technical data.
                WritePDFTechnicalData(pdfPage, gfx, pageNumber, 10, 70);
            }
            //Calibration data.
            if (calibrations != null && calibrations.Length != 0)
            {
                // Calibrations are laid out two per row and two rows per page. An even index goes
                // in the left column (x = 10) and an odd index in the right (x = 300). The row is
                // i % 4 / 2, so index 2 sits at y = 1 * 260 + 90 = 350.
                const int entreesOnPage = 4;
                for (int i = 0; i < calibrations.Length; i++)
                {
                    if (i % entreesOnPage == 0)
                    {
                        //New page.
                        pdfPage = pdfDocument.AddPage();
                        //Create XGraphics object for drawing.
                        gfx = XGraphics.FromPdfPage(pdfPage);
                        //Write page header.
                        WritePDFHeader(pdfPage, gfx, ++pageNumber, LanguagePDF.pdfTechnical.pdfC);
                    }

                    // Every calibration page gets only the page header and no column header, so
                    // entries start at y = 90.
                    WritePDFCalibrationsData(pdfPage,
                                             gfx,
                                             calibrations[i],
                                             i,
                                             (i % 2 == 0) ? 10 : 300,
                                             (i % entreesOnPage / 2) * 260 + 90);
                }
            }

            return pdfDocument;
        }
        //Writes all stiff that needs to be on the header.
        private void WritePDFHeader(PdfPage pdfPage, XGraphics gfx, int pageNumber, String pageName)
        {
            //Drawing the date.
            XFont dateFont = new XFont("Palatino LinoType", 8,
                                       XFontStyleEx.Regular,
                                       new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always));
            // The timestamp is when the report is generated, not when the data was downloaded. It
            // sits at the top right of every page.
            gfx.DrawString(DateTime.Now.ToString("dd/MM/yyyy HH:mm"),
                           dateFont, XBrushes.Gray,
                           new XRect(520, 15, pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw Program name.
            gfx.DrawString(Language.pdf.pdfHeader2, font, XBrushes.Black,
                           new XRect(0, 30,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopCenter);
            // This line separates the page body from the footer. Everything drawn below 790 is
            // footer text, and page content has to stay above it.
            gfx.DrawLine(XPens.Gray, 10, 790, 590, 790);
            //Draw VIN.
            String pdfFooterVIN = overview == null ? "" : f.VehicleIdentificationNumber(overview.vehicleIdentificationNumber);
            // The footer reads overview; a download without one leaves the vehicle lines empty,
            // as every page's header is drawn even when the overview section is skipped.
            gfx.DrawString(pdfFooterVIN,
                           dateFont, XBrushes.Gray,
                           new XRect(15, 800,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw registration and owner.
            pdfFooterVIN = overview == null ? "" : f.NationNumeric(overview.vehicleRegistrationIndetification.nation) + " / " + f.VehicleRgistrationNumber(overview.vehicleRegistrationIndetification.number)[1];
            // Only element [1] of the formatted registration number is shown, after the numeric
            // nation code.
            gfx.DrawString(pdfFooterVIN,
                           dateFont, XBrushes.Gray,
                           new XRect(15, 810,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw page name.
            gfx.DrawString(pageNumber.ToString(),
                           dateFont, XBrushes.Gray,
                           new XRect(300, 820,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            // The page name is drawn above the page number, both at x = 300.
            gfx.DrawString(pageName,
                           dateFont, XBrushes.Gray,
                           new XRect(300, 800,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw logo.
            XImage image = f.XImageFromBitmap(Resources.transparentLogo);
            // The logo is placed in the footer at the bottom right, level with the first footer
            // text line.
            gfx.DrawImage(image, 520, 800);
        }
        //Writes all stiff that needs to be on the header.
        //Also writes page info.
        private void WritePDFHeader(PdfPage pdfPage, XGraphics gfx, int pageNumber, String pageName, string pageInfo)
        {
            //Drawing the date.
            XFont dateFont = new XFont("Palatino LinoType", 8,
                                       XFontStyleEx.Regular,
                                       new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always));
            // This overload matches the one above, except for the extra pageInfo line.
            gfx.DrawString(DateTime.Now.ToString("dd/MM/yyyy HH:mm"),
                           dateFont, XBrushes.Gray,
                           new XRect(520, 15, pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw Program name.
            gfx.DrawString(Language.pdf.pdfHeader2, font, XBrushes.Black,
                           new XRect(0, 30,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopCenter);
            // Keep this footer layout in step with the other overload so that all pages look the
            // same.
            gfx.DrawLine(XPens.Gray, 10, 790, 590, 790);
            //Draw VIN.
            String pdfFooterVIN = overview == null ? "" : f.VehicleIdentificationNumber(overview.vehicleIdentificationNumber);
            // As in the other overload, no overview leaves the vehicle lines empty.
            gfx.DrawString(pdfFooterVIN,
                           dateFont, XBrushes.Gray,
                           new XRect(15, 800,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw registration and owner.
            pdfFooterVIN = overview == null ? "" : f.NationNumeric(overview.vehicleRegistrationIndetification.nation) + " / " + f.VehicleRgistrationNumber(overview.vehicleRegistrationIndetification.number)[1];
            // The same element [1] of the registration number is used as in the other overload.
            gfx.DrawString(pdfFooterVIN,
                           dateFont, XBrushes.Gray,
                           new XRect(15, 810,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw page name.
            gfx.DrawString(pageNumber.ToString(),
                           dateFont, XBrushes.Gray,
                           new XRect(300, 820,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            // The page name goes at y = 800 and pageInfo goes at y = 810, between the page name
            // and the page number.
            gfx.DrawString(pageName,
                           dateFont, XBrushes.Gray,
                           new XRect(300, 800,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            // On detailed speed pages, pageInfo carries the date and time range of the graph.
            gfx.DrawString(pageInfo,
                           dateFont, XBrushes.Gray,
                           new XRect(300, 810,
                                     pdfPage.Width, pdfPage.Height),
                           XStringFormats.TopLeft);
            //Draw logo.
            XImage image = f.XImageFromBitmap(Resources.transparentLogo);
            // The logo is drawn last, so it sits on top of any footer text that overlaps it.
            gfx.DrawImage(image, 520, 800);
        }
        #endregion
    }
}
