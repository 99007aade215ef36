using System;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using SmartCardCleaner.LanguageCard;
using SmartCardCleaner.Properties;

namespace SmartCardCleaner
{
    partial class DownloadedCardData
    {
        /// <summary>
        /// "Save all": the whole card goes through CreatePDF.
        /// </summary>
        private void toolStripPDF_Click(object sender, EventArgs e)
        {
            SavePDF(CreatePDF);
        }

        /// <summary>
        /// Asks for the file name the way the VU's SaveFile does: ".pdf" is appended to a chosen
        /// name that does not already end in it, and a cancelled dialog writes nothing.
        /// </summary>
        private void SavePDF(Action<string> createPDF)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                createPDF(f.PdfFileName(saveFileDialog1.FileName));
        }

        /// <summary>
        /// Writes a document holding only the pages writeSection adds, numbered from 1, then saves
        /// and shows it as CreatePDF does.
        /// </summary>
        private void CreatePDF(string fileName, Func<PdfDocument, int, int> writeSection)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Author = Language.pdf.pdfAuthor;
            document.Info.Title = Language.pdf.pdfTitle;
            writeSection(document, 0);
            document.Save(fileName);
            f.ShowFile(fileName);
        }

        /// <summary>
        /// One item per card section present in the file, with the text and picture of its node
        /// in the card tree. Sections without a PDF writer (the certificates, the sensor
        /// installation data) get no item.
        /// </summary>
        private void AddSelectedPDFMenuItems(ToolStripMenuItem toolStripPDFSelected)
        {
            if (icc != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.icc, Resources.icc_ic16, WritePDFICC);
            if (ic != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.ic, Resources.icc_ic16, WritePDFIC);
            if (applicationIdentificationDriver != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.applicationIdentification, Resources.applicationIdentification16, WritePDFApplicationIdentificationDriver);
            else if (applicationIdentificationWorkshop != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.applicationIdentification, Resources.applicationIdentification16, WritePDFApplicationIdentificationWorkshop);
            if (cardIdentification != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.cardIdentification, Resources.icc_ic16, WritePDFCardIdentification);
            if (driverCardHolder != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.cardHolderIdentification, Resources.icc_ic16, WritePDFDriverCardHolderIdentification);
            else if (workshopCardHolder != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.cardHolderIdentification, Resources.icc_ic16, WritePDFWorkshopCardHolderIdentification);
            if (cardDownload != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.cardDownload, Resources.cardDownload16, WritePDFCardDownloadDriver);
            else if (cardDownloadWorkshop != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.cardDownload, Resources.cardDownload16, WritePDFCardDownloadWorkshop);
            if (drivingLicenceInfo != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.drivingLicenceInfo, Resources.drivingLicenceInfo16, WritePDFDrivingLicenceInfo);
            if (calibrations != null && calibrations.Count != 0)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.calibration, Resources.calibrations, WritePDFCalibrationsPages);
            if (events != null && events.Count != 0)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.eventsData, Resources.events16, WritePDFEventsPages);
            if (faults != null && faults.Count != 0)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.faultsData, Resources.faults, WritePDFFaultsPages);
            if (driverActivity != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.driverActivityData, Resources.activities, WritePDFDriverActivityPages);
            if (vehiclesUsed != null && vehiclesUsed.Count != 0)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.vehiclesUsed, Resources.vehiclesUsed16, WritePDFVehiclesUsedPages);
            if (places != null && places.Count != 0)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.places, Resources.places2, WritePDFPlacesPages);
            if (currentUsage != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.currentUsage, Resources.currentUsage16, WritePDFCurrentUsage);
            if (controlActivity != null)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.controlActivityData, Resources.controlActivities, WritePDFControlActivityData);
            if (specificConditions != null && specificConditions.Count != 0)
                AddSelectedPDFMenuItem(toolStripPDFSelected, cardFiles.specificConditions, Resources.specificCondition16, WritePDFSpecificConditionsPages);
        }

        /// <summary>
        /// A section that fits in one block gets one page, headed with the item's text, with the
        /// block where CreatePDF's overview page starts its first block.
        /// </summary>
        private void AddSelectedPDFMenuItem(ToolStripMenuItem toolStripPDFSelected, string text, Image image, Action<PdfPage, XGraphics, int, int> writeBlock)
        {
            AddSelectedPDFMenuItem(toolStripPDFSelected, text, image, (document, pageNumber) =>
            {
                PdfPage page = document.AddPage();
                XGraphics gfx = XGraphics.FromPdfPage(page);
                WritePDFHeader(page, gfx, ++pageNumber, text);
                writeBlock(page, gfx, 20, 70);
                return pageNumber;
            });
        }

        private void AddSelectedPDFMenuItem(ToolStripMenuItem toolStripPDFSelected, string text, Image image, Func<PdfDocument, int, int> writeSection)
        {
            ToolStripMenuItem toolStripPDFItem = new ToolStripMenuItem();
            toolStripPDFItem.Text = text;
            toolStripPDFItem.Image = image;
            toolStripPDFItem.Click += (sender, e) => SavePDF(fileName => CreatePDF(fileName, writeSection));
            toolStripPDFSelected.DropDownItems.Add(toolStripPDFItem);
        }
    }
}
