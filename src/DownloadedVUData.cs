/*
 * Builds the screen for a downloaded vehicle unit file. It takes the menu table off the parent
 * form and puts in a tree view and a right-aligned menu whose items turn the decoded records held
 * in the public fields into PDF reports. Each report handler creates a PdfDocument, adds a page
 * whenever its record counter reaches a multiple of that report's per-page count, draws a header
 * and rows through the WritePDF helper methods, and passes the document to SaveFile. The daily
 * activities report is picked per day from a combo box and walks a raw day record byte by byte.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PdfSharp;
using PdfSharp.Pdf;

namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {
        /// <summary>
        /// The form this screen draws into; its size, colour, menu strip and layout tables are
        /// changed in place rather than a new window being opened.
        /// </summary>
        Form1 parentForm;
        /// <summary>
        /// Created in CreateVUDownloadScreen and placed in cell (0,0) of the parent form's display
        /// table.
        /// </summary>
        TreeView treeView;
        /// <summary>
        /// Day picker for the activities report; it stays null when activityDays is null or empty,
        /// and combo_SelectedIndexChanged uses its SelectedIndex to pick the record from
        /// activityDays.
        /// </summary>
        ToolStripComboBox combo;
        GetControls controls = new GetControls();
        /// <summary>
        /// Used here for date text (TimeReal), for adding the PDF extension to a chosen file name
        /// and for opening the saved file.
        /// </summary>
        Functions f = new Functions();


        DisplayVU.DisplayOverview displayOverview;
        DisplayVU.DisplayCompanyLocks displayCompanyLocks;
        DisplayVU.DisplayControlActivities displayControlActivities;
        DisplayVU.DisplayFaultsData displayFaults;
        DisplayVU.DisplayEventsData displayEvents;
        DisplayVU.DisplayOverSpeed displayOverspeed;
        DisplayVU.DisplayTimeAdjustment displayTimeAdjustment;
        DisplayVU.DisplayTechnicalData displayTechnicalData;
        DisplayVU.DisplayCalibrationRecord displayCalibration;
        DisplayVU.DisplayActivities displayActivity;
        DisplayVU.DisplayDetailedSpeed displayDetailedSpeed;


        /// <summary>
        /// Decoded records the report handlers read. A null field hides its report item; a non-null
        /// but empty array still shows the item, and its handler then builds a document with no
        /// pages before calling SaveFile.
        /// </summary>
        public DataTypes_.Overview_ overview;
        public DataTypes_.CompanyLock_[] companyLocks;
        public DataTypes_.VUControlActivity_[] controlActivities;
        public DataTypes_.VUFaultData_[] faults;
        public DataTypes_.VUEventData_[] events;
        public DataTypes_.VUOverSpeedingEventsData_[] overSpeeds;
        public DataTypes_.VUTimeAdjustmentData_[] timeAdjustments;
        public DataTypes_.VUIdentification_ vuIdentification;
        public DataTypes_.SensorPaired_ sensorPaired;
        public DataTypes_.VUCalibrationData_[] calibrations;
        public DataTypes_.VUDetailedSpeed_[] detailesSpeeds;
        byte[] tempVUData;
        public byte numberOfOverSpeedSince;
        /// <summary>
        /// One raw record per day: bytes 0 to 3 are the day's time, bytes 7 and 8 a big-endian
        /// count of 129-byte card records, then a 2-byte count of 2-byte activity changes, a 1-byte
        /// count of 28-byte place records and a 2-byte count of 5-byte specific conditions, packed
        /// one after another.
        /// </summary>
        public List<byte[]> activityDays;

        /// <summary>
        /// The form's background, and a slightly darker blue for the tree view so that the two
        /// stand apart.
        /// </summary>
        Color vuDownloadBackColor = Color.AliceBlue;
        Color vuDownloadColor = Color.FromArgb(213, 235, 255);

        PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Verdana", 20, PdfSharp.Drawing.XFontStyleEx.Bold, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Automatic));
        PdfSharp.Drawing.XFont font3 = new PdfSharp.Drawing.XFont("Palatino LinoType", 6, PdfSharp.Drawing.XFontStyleEx.Regular, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Automatic));

        public byte[] lastOverSpeedControlTime = new byte[4];
        public byte[] firstOverSpeedSince = new byte[4];

        /// <summary>
        /// Resizes the parent form to 1200 by 600 and recolours it as soon as the object is built,
        /// before any controls are swapped in.
        /// </summary>
        public DownloadedVUData(Form1 pF)
        {
            parentForm = pF;
            parentForm.Width = 1200;
            parentForm.Height = 600;
            parentForm.BackColor = vuDownloadBackColor;
        }

        /// <summary>
        /// Swaps the main menu view for the download view. The data fields must already be set,
        /// because the PDF submenu is filled from whichever of them are non-null at the moment this
        /// runs.
        /// </summary>
        public void CreateVUDownloadScreen()
        {
            // A failure while taking the old controls away is swallowed, so the tree view and menu
            // below are still added.
            try
            {
                if (parentForm.tableLayoutPanel1.Controls.Contains(parentForm.mainMenuTable))
                    parentForm.tableLayoutPanel1.Controls.Remove(parentForm.mainMenuTable);
                // Removes whatever item sits third on the strip. When the strip starts with two
                // items, that is where the menu appended at the end of this method lands, so
                // calling the method again does not leave two download menus.
                if (parentForm.menuStrip1.Items.Count > 2)
                    parentForm.menuStrip1.Items.RemoveAt(2);
            }
            catch { }

            // The tree view comes ready-made from GetControls; only its colour and click handler
            // are set here.
            treeView = controls.GetTreeViewForVUDownload();
            treeView.BackColor = vuDownloadColor;
            treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView_NodeMouseClick);

            ToolStripMenuItem toolStripMenu = new ToolStripMenuItem();
            toolStripMenu.Text = LanguageControls.strings.downloadedVUDataMenu;
            toolStripMenu.Alignment = ToolStripItemAlignment.Right;
            toolStripMenu.DropDownDirection = ToolStripDropDownDirection.BelowLeft;


            ToolStripMenuItem toolStripPDF = new ToolStripMenuItem();
            toolStripPDF.Image = Properties.Resources.downloadPDF;
            toolStripPDF.Text = LanguageControls.strings.menuTitleSaveAsPDF;
            toolStripPDF.DropDownDirection = ToolStripDropDownDirection.Left;

            ToolStripMenuItem toolStripPDFAll = new ToolStripMenuItem();
            toolStripPDFAll.Text = LanguageControls.strings.menuTitleSaveAsPDF_all;
            // The "all" item is wired to toolStripPDF_Click. The per-report items get their
            // handlers in AddSelectedPDFMenuItems.
            toolStripPDFAll.Click += new EventHandler(toolStripPDF_Click);

            ToolStripMenuItem toolStripPDFSelected = new ToolStripMenuItem();
            toolStripPDFSelected.Text = LanguageControls.strings.menuTitleSaveAsPDF_selected;

            // Fills the "selected" submenu now, so an item's presence reflects the data at this
            // moment; data assigned later does not add an item.
            AddSelectedPDFMenuItems(toolStripPDFSelected);

            toolStripPDF.DropDownItems.Add(toolStripPDFAll);
            toolStripPDF.DropDownItems.Add(toolStripPDFSelected);


            ToolStripMenuItem toolStripBack = new ToolStripMenuItem();
            toolStripBack.Image = Properties.Resources.back;
            toolStripBack.Text = LanguageControls.strings.menuTitleGoBack;
            toolStripBack.Click += new EventHandler(toolStripGoBack_Click);

            toolStripMenu.DropDownItems.Add(toolStripPDF);
            toolStripMenu.DropDownItems.Add(toolStripBack);

            // The menu is aligned right on the strip and the tree view fills the first cell of the
            // display table.
            parentForm.menuStrip1.Items.Add(toolStripMenu);
            parentForm.displayTable.Controls.Add(treeView, 0, 0);
        }

        /// <summary>
        /// Builds one menu item per report and adds to the submenu only those whose source field is
        /// non-null. This decides which handlers can be reached from the menu.
        /// </summary>
        private void AddSelectedPDFMenuItems(ToolStripMenuItem toolStripPDFSelected)
        {
            ToolStripMenuItem toolStripPDFOverview = new ToolStripMenuItem();
            toolStripPDFOverview.Text = Language.vuFiles.overview;
            toolStripPDFOverview.Image = Properties.Resources.overview;
            toolStripPDFOverview.Click += new EventHandler(overviewStrip_Click);

            ToolStripMenuItem toolStripPDFCLD = new ToolStripMenuItem();
            toolStripPDFCLD.Text = Language.vuFiles.companyLocks;
            toolStripPDFCLD.Image = Properties.Resources.companyLocks;
            toolStripPDFCLD.Click += new EventHandler(companyLocksStrip_Click);

            ToolStripMenuItem toolStripPDFCAD = new ToolStripMenuItem();
            toolStripPDFCAD.Text = Language.vuFiles.controlActivities;
            toolStripPDFCAD.Image = Properties.Resources.controlActivities;
            toolStripPDFCAD.Click += new EventHandler(controlActivitiesStrip_Click);

            // The activities item gets no Click handler; its only action is the day combo added
            // below it, which builds the report when a day is chosen.
            ToolStripMenuItem toolStripPDFADD = new ToolStripMenuItem();
            toolStripPDFADD.Image = Properties.Resources.activities;
            toolStripPDFADD.Text = Language.vuFiles.activities;

            ToolStripMenuItem toolStripPDFFAD = new ToolStripMenuItem();
            toolStripPDFFAD.Image = Properties.Resources.faults;
            toolStripPDFFAD.Text = Language.vuFiles.faults;
            toolStripPDFFAD.Click += new EventHandler(faultsStrip_Click);

            ToolStripMenuItem toolStripPDFEAD = new ToolStripMenuItem();
            toolStripPDFEAD.Image = Properties.Resources.events16;
            toolStripPDFEAD.Text = Language.vuFiles.events;
            toolStripPDFEAD.Click += new EventHandler(eventsStrip_Click);

            ToolStripMenuItem toolStripPDFOSD = new ToolStripMenuItem();
            toolStripPDFOSD.Image = Properties.Resources.overSpeed16;
            toolStripPDFOSD.Text = Language.vuFiles.overspeeds;
            toolStripPDFOSD.Click += new EventHandler(overSpeedsStrip_Click);

            ToolStripMenuItem toolStripPDFTADD = new ToolStripMenuItem();
            toolStripPDFTADD.Image = Properties.Resources.timeAdjustments;
            toolStripPDFTADD.Text = Language.vuFiles.timeAdjustments;
            toolStripPDFTADD.Click += new EventHandler(timeAdjustmentsStrip_Click);

            ToolStripMenuItem toolStripPDFDSD = new ToolStripMenuItem();
            toolStripPDFDSD.Image = Properties.Resources.detailedSpeed;
            toolStripPDFDSD.Text = Language.vuFiles.detailedSpeed;
            toolStripPDFDSD.Click += new EventHandler(detailedSpeedsStrip_Click);

            ToolStripMenuItem toolStripPDFTDD = new ToolStripMenuItem();
            toolStripPDFTDD.Image = Properties.Resources.technicalData;
            toolStripPDFTDD.Text = Language.vuFiles.technicalData;
            toolStripPDFTDD.Click += new EventHandler(technicalDataStrip_Click);

            ToolStripMenuItem toolStripPDFCDD = new ToolStripMenuItem();
            toolStripPDFCDD.Image = Properties.Resources.calibrations;
            toolStripPDFCDD.Text = Language.vuFiles.calibrations;
            toolStripPDFCDD.Click += new EventHandler(calibrationsStrip_Click);

            // Each report item is offered only when its data is present, and the click handlers
            // index the arrays without checking for null, so these fields must be set before
            // CreateVUDownloadScreen runs.
            if (overview != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFOverview);
            if (companyLocks != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFCLD);
            if (controlActivities != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFCAD);
            // An empty day list adds no activities item at all, because the combo would hold no
            // day to pick.
            if (activityDays != null && activityDays.Count != 0)
            {
                // DropDownList style keeps the user from typing a date, so SelectedIndex always
                // points into activityDays.
                combo = new ToolStripComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                for (int i = 0; i < activityDays.Count; i++)
                {
                    // Items are added in the same order as activityDays, so combo index i names
                    // day record i. Only the first four bytes, the day's time, are formatted.
                    combo.Items.Add(f.TimeReal(activityDays[i].Take(4).ToArray(), "dd mm yyyy"));
                }
                // No day is selected before the handler is attached, so building the menu does
                // not produce a PDF, and picking any day, the first one too, is a change.
                combo.SelectedIndex = -1;
                combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
                toolStripPDFADD.DropDownDirection = ToolStripDropDownDirection.Left;

                toolStripPDFADD.DropDownItems.Add(combo);

                toolStripPDFSelected.DropDownItems.Add(toolStripPDFADD);
            }
            if (events != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFEAD);
            if (faults != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFFAD);
            if (overSpeeds != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFOSD);
            if (timeAdjustments != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFTADD);
            if (detailesSpeeds != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFDSD);
            if (vuIdentification != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFTDD);
            if (calibrations != null)
                toolStripPDFSelected.DropDownItems.Add(toolStripPDFCDD);

        }

        /// <summary>
        /// Builds the daily report for the chosen day from its raw record. Four sections are parsed
        /// in a fixed order, and each reads its count just after the previous section's records, so
        /// the offsets depend on every earlier count. Each non-empty section starts on a new page,
        /// and page numbers continue across sections.
        /// </summary>
        void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            // SelectedIndex is used directly; the handler is attached only after the index is set
            // to -1, so it runs for a real selection.
            byte[] bytes = activityDays[combo.SelectedIndex];

            byte[] time = bytes.Take(4).ToArray();

            // Big-endian count: bytes 7 and 8 of 0x01 and 0x02 give 1 × 256 + 2 = 258 card
            // records.
            int cardIWData = bytes[7] * 256 + bytes[8];
            if (cardIWData != 0)
            {
                DataTypes_.VUCardIWData_ cardIW = new DataTypes_.VUCardIWData_();

                for (int i = 0; i < cardIWData; i++)
                {
                    // Record i starts at 9 + i × 129, so the second record spans bytes 138 to 266.
                    // The same cardIW object is refilled on each pass before it is drawn.
                    cardIW.FillCardIWData(bytes.Skip(9 + i * 129).Take(129).ToArray());
                    if (i % 6 == 0)
                    {
                        page = document.AddPage();
                        gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfActivities.pdfCardIW + " - " + f.TimeReal(time, "dd mm yyyy"));
                    }
                    // Six records to a page in two columns: i = 0 draws at (10, 70), i = 1 at
                    // (300, 70), i = 2 at (10, 290), i = 5 at (300, 510), and i = 6 opens a new
                    // page.
                    WritePDFCardIWData(page, gfx, cardIW, i, (i % 2) == 0 ? 10 : 300, (i % 6) / 2 * 220 + 70);
                }
            }

            // The activity count follows the card records: with 2 card records, the count sits at
            // bytes 267 and 268 and the first change at 269.
            int startIndex = 9 + cardIWData * 129;
            int vuActivityDailyData = bytes[startIndex] * 256 + bytes[startIndex + 1];
            startIndex += 2;

            if (vuActivityDailyData != 0)
            {
                DataTypes_.VUActivityDailyData_ vuActivity = new DataTypes_.VUActivityDailyData_();
                for (int i = 0; i < vuActivityDailyData; i++)
                {
                    vuActivity.FillActivityDailyData(bytes.Skip(startIndex + i * 2).Take(2).ToArray());
                    // 75 activity changes fit a page at 10 points apart, from y = 80 for i = 0 to
                    // y = 820 for i = 74.
                    if (i % 75 == 0)
                    {
                        page = document.AddPage();
                        gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfActivities.pdfADD + " - " + f.TimeReal(time, "dd mm yyyy"));
                        WritePDFDailyActivitiesHeader(page, gfx, 10, 70);
                    }
                    WritePDFDailyActivitiesData(page, gfx, vuActivity, i, (i % 75) * 10 + 80);
                }
            }

            startIndex += vuActivityDailyData * 2;
            // Unlike the other counts, the place count is a single byte, so at most 255 place
            // records can be read and the index advances by one.
            int vuPlaceDailyWorkPeriodData = bytes[startIndex];
            startIndex++;

            if (vuPlaceDailyWorkPeriodData != 0)
            {
                DataTypes_.VUPlaceDailyWorkPeriodData_ places = new DataTypes_.VUPlaceDailyWorkPeriodData_();
                for (int i = 0; i < vuPlaceDailyWorkPeriodData; i++)
                {
                    places.FillPlaces(bytes.Skip(startIndex + i * 28).Take(28).ToArray());
                    // 22 place records to a page, 30 points apart from y = 110, so i = 21 lands at
                    // 740.
                    if (i % 22 == 0)
                    {
                        page = document.AddPage();
                        gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfActivities.pdfP + " - " + f.TimeReal(time, "dd mm yyyy"));
                        WritePDFPlaceDailyWorkPeriodsHeader(page, gfx, 10, 70);
                    }
                    WritePDFPlaceDailyWorkPeriodsData(page, gfx, places, i, (i % 22) * 30 + 110);
                }
            }

            startIndex += vuPlaceDailyWorkPeriodData * 28;
            // The specific-conditions count follows the 28-byte place records; its 5-byte records
            // are laid out 75 to a page like the activity changes.
            int vuSpecificConditionsData = bytes[startIndex] * 256 + bytes[startIndex + 1];
            startIndex += 2;

            if (vuSpecificConditionsData != 0)
            {
                DataTypes_.SpecificConditions_ specificCondition = new DataTypes_.SpecificConditions_();
                for (int i = 0; i < vuSpecificConditionsData; i++)
                {
                    specificCondition.FillspecificConditions(bytes.Skip(startIndex + i * 5).Take(5).ToArray());
                    if (i % 75 == 0)
                    {
                        page = document.AddPage();
                        gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                        WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfActivities.pdfSC + " - " + f.TimeReal(time, "dd mm yyyy"));
                        WritePDFSpecificConditionsHeader(page, gfx, 10, 70);
                    }
                    WritePDFSpecificConditionsData(page, gfx, specificCondition, i, ((i % 75) * 10 + 80));
                }
            }

            // Runs even when all four counts are zero, in which case the document has no pages.
            SaveFile(document);
        }

        /// <summary>
        /// Calibration records go four to a page in a 2 × 2 grid: x alternates between 10 and 300,
        /// and y is 90 for i % 4 of 0 or 1 and 350 for 2 or 3.
        /// </summary>
        private void calibrationsStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            for (int i = 0; i < calibrations.Length; i++)
            {
                if (i % 4 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfTechnical.pdfC);
                }
                WritePDFCalibrationsData(page, gfx, calibrations[i], i, (i % 2) == 0 ? 10 : 300, (i % 4) / 2 * 260 + 90);
            }
            SaveFile(document);
        }

        private void technicalDataStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            // The menu item appears when vuIdentification is set, but the report also needs
            // sensorPaired. If that is null, the click does nothing and no save dialog opens.
            if (vuIdentification != null && sensorPaired != null)
            {
                page = document.AddPage();
                gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfTechnical.pdfT);
                WritePDFTechnicalData(page, gfx, pageNumber, 10, 70);
                SaveFile(document);
            }
        }

        /// <summary>
        /// Draws per-second speed as a red line, one page per 720-second window. Blocks are taken
        /// in array order, and each 60-second block is copied into the current window at its offset
        /// from the window start. A block starting more than 660 seconds after the window start
        /// closes the page and opens a new window at that block's time.
        /// </summary>
        private void detailedSpeedsStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;
            page = document.AddPage();
            gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
            // 720 bytes hold twelve minutes of one-byte speeds, one per second. A block placed at
            // offset 660 or less fits, since 660 + 60 = 720.
            byte[] toDisplay = new byte[720];

            // The first block sets the first window's start time and fills offsets 0 to 59.
            long time = NumberOfSeconds(detailesSpeeds[0].speedBlockBeginDate);
            Buffer.BlockCopy(detailesSpeeds[0].speedsPerSecond, 0, toDisplay, 0, 60);
            // The header shows the window as start time to start time + 720 seconds.
            string timeIntervale = f.TimeReal((UInt32)time, "dd mm yyyy") + "  " + f.TimeReal((UInt32)time, "hh:mm:ss") + " - " + f.TimeReal((UInt32)time + 720, "hh:mm:ss");
            WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfDetailedSpeed.pdfD, timeIntervale);
            WritePDFDetailedSpeedHeader(page, gfx, (UInt32)time);

            for (int i = 1; detailesSpeeds.Length > i; i++)
            {

                long time2 = NumberOfSeconds(detailesSpeeds[i].speedBlockBeginDate);

                // With a window starting at T, blocks at T + 60 and T + 600 go to offsets 60 and
                // 600. A block that starts before T falls into neither branch and is left out.
                if (time2 <= time + 660 && time2 >= time)
                {
                    Buffer.BlockCopy(detailesSpeeds[i].speedsPerSecond, 0, toDisplay, (int)(time2 - time), 60);
                }
                else if (time2 > time + 660)
                {
                    // Closes the full window: point j is drawn at y = 780 − j, so time runs upward
                    // from 780, and at x = 540 − 2 × speed, so speed 0 sits at x = 540 and speed
                    // 100 at x = 340.
                    for (int j = 0; j < toDisplay.Length - 1; j++)
                    {
                        gfx.DrawLine(PdfSharp.Drawing.XPens.Red, 540 - toDisplay[j] * 2, 780 - j, 540 - toDisplay[j + 1] * 2, 780 - j - 1);
                    }
                    // Clearing matters because seconds with no block in the new window must draw
                    // as zero rather than keep the previous window's speeds.
                    Array.Clear(toDisplay, 0, toDisplay.Length);
                    time = time2;
                    // time has just been set to time2, so this offset is 0 and the opening block
                    // fills the start of the new window.
                    Buffer.BlockCopy(detailesSpeeds[i].speedsPerSecond, 0, toDisplay, (int)(time2 - time), 60);

                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    timeIntervale = f.TimeReal((UInt32)time, "dd mm yyyy") + "  " + f.TimeReal((UInt32)time, "hh:mm:ss") + " - " + f.TimeReal((UInt32)time + 720, "hh:mm:ss");
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfDetailedSpeed.pdfD, timeIntervale);
                    WritePDFDetailedSpeedHeader(page, gfx, (UInt32)time);
                }
            }
            // The last window is never closed inside the loop, so it is drawn here onto the
            // current page.
            for (int j = 0; j < toDisplay.Length - 1; j++)
            {
                gfx.DrawLine(PdfSharp.Drawing.XPens.Red, 540 - toDisplay[j] * 2, 780 - j, 540 - toDisplay[j + 1] * 2, 780 - j - 1);
            }

            SaveFile(document);
        }

        private void timeAdjustmentsStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            // Time adjustments go 22 to a page at 30 points apart from y = 110.
            for (int i = 0; i < timeAdjustments.Length; i++)
            {
                if (i % 22 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfTA);
                    WritePDFTimeAdjustmentsHeader(page, gfx, 10, 70);
                }
                WritePDFTimeAdjustmentsData(page, gfx, timeAdjustments[i], i, 110 + (i % 22) * 30);
            }
            SaveFile(document);
        }

        /// <summary>
        /// Eleven over-speed records to a page, 50 points apart from y = 180, so i = 10 lands at
        /// 680.
        /// </summary>
        private void overSpeedsStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            for (int i = 0; i < overSpeeds.Length; i++)
            {
                if (i % 11 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfOS);
                    WritePDFOverspeedsHeader(page, gfx, 10, 70);
                }
                WritePDFOverspeedsData(page, gfx, overSpeeds[i], i, 180 + (i % 11) * 50);
            }
            SaveFile(document);
        }

        /// <summary>
        /// Thirteen event records to a page, 50 points apart from y = 130, so i = 12 lands at 730.
        /// </summary>
        private void eventsStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            for (int i = 0; i < events.Length; i++)
            {
                if (i % 13 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfE);
                    WritePDFEventsHeader(page, gfx, 10, 70);
                }
                WritePDFEventsData(page, gfx, events[i], i, 130 + (i % 13) * 50);
            }

            SaveFile(document);
        }

        /// <summary>
        /// Fifteen fault records to a page, 40 points apart from y = 120, so i = 14 lands at 680.
        /// </summary>
        private void faultsStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            for (int i = 0; i < faults.Length; i++)
            {
                if (i % 15 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfEventsAndFaults.pdfF);
                    WritePDFFaultsHeader(page, gfx, 10, 70);
                }
                WritePDFFaultsData(page, gfx, faults[i], i, 120 + (i % 15) * 40);
            }

            SaveFile(document);
        }

        /// <summary>
        /// Twenty-two control activity records to a page, 30 points apart from y = 110, the same
        /// layout as company locks and time adjustments.
        /// </summary>
        private void controlActivitiesStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            for (int i = 0; i < controlActivities.Length; i++)
            {
                if (i % 22 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfOverview.pdfCAD);
                    WritePDFControlActivitiesHeader(page, gfx, 10, 70);
                }
                WritePDFControlActivitiesData(page, gfx, controlActivities[i], i, 110 + (i % 22) * 30);
            }

            SaveFile(document);
        }

        /// <summary>
        /// Same layout as the control activities: 22 rows at 30 points apart from y = 110.
        /// </summary>
        private void companyLocksStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;

            for (int i = 0; i < companyLocks.Length; i++)
            {
                if (i % 22 == 0)
                {
                    page = document.AddPage();
                    gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfOverview.pdfCLD);
                    WritePDFCompanyLocksHeader(page, gfx, 10, 70);
                }
                WritePDFCompanyLocksData(page, gfx, companyLocks[i], i, 110 + (i % 22) * 30);
            }

            SaveFile(document);
        }

        /// <summary>
        /// The overview is a single page. If overview is null, no page is made and no save dialog
        /// is shown.
        /// </summary>
        private void overviewStrip_Click(object sender, EventArgs e)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;

            PdfPage page = null;
            PdfSharp.Drawing.XGraphics gfx = null;
            int pageNumber = 0;
            if (overview != null)
            {
                page = document.AddPage();
                gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                WritePDFHeader(page, gfx, ++pageNumber, LanguagePDF.pdfOverview.pdfO);
                WritePDFOverview(page, gfx, 10, 70);
                SaveFile(document);
            }
        }

        /// <summary>
        /// Reads four bytes as a big-endian unsigned count of seconds; for example {0x00, 0x00,
        /// 0x01, 0x2C} gives 256 + 44 = 300. The first byte is widened to long before it is
        /// multiplied, because 128 × 256³ would overflow an int.
        /// </summary>
        private long NumberOfSeconds(byte[] timeArray)
        {
            long seconds = (long)timeArray[0] * 256 * 256 * 256;
            seconds += timeArray[1] * 256 * 256;
            seconds += timeArray[2] * 256;
            seconds += timeArray[3];
            return seconds;
        }

        /// <summary>
        /// Shows a new save dialog for each report, with no filter or default name set, and writes
        /// the document only when the user confirms.
        /// </summary>
        private void SaveFile(PdfDocument pdfDocument)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // ".pdf" is appended to a chosen name that does not already end in it, and the
                // saved file is then opened with the default program for PDF files. If the dialog
                // is cancelled, nothing is written and the document is dropped.
                string fileName = f.PdfFileName(saveFileDialog1.FileName);
                pdfDocument.Save(fileName);
                f.ShowFile(fileName);
            }
        }
    }
}
