using System;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;

using SmartCardCleaner.DataTypes_;

using System.Data.SQLite;
namespace SmartCardCleaner {
    partial class DownloadedCardData {

        #region Write on PDF FaultData header

        /// <summary>
        /// Write on PDF the Header of the FaultData
        /// </summary>
        /// <param name="pdfPage">PDF PAGE Class for get the size co of the page</param>
        /// <param name="gfx">XGraphics PDF</param>
        /// <param name="startIndexX">Xpos to write the Header</param>
        /// <param name="startIndexY">YPos to write the Header</param>
        private void WritePDFFaultsHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY) {

            // Create a new XFonts
            XFont xFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always));


            // Create  lines for the header 
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            //Draw Small lines to separate the HEADER
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            // Column borders here are 8, 24, 224, 299, 374, 499 and 590. WritePDFFaultsData draws
            // its cells against the same x values, so a border moved here must also move there or
            // the columns will not line up. The 8..24 column is left without a heading and holds
            // the row number.
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);

            //Write on PDF the Faults Type
            gfx.DrawString(Language.pdf.pdfFD_faultType, xFont, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // Each text cell starts one point past its left border so the glyphs do not touch the
            // line.
            gfx.DrawLine(XPens.DarkGray, 224, startIndexY, 224, startIndexY + 10);

            //Write on PDF the Faults Begin Data
            gfx.DrawString(Language.pdf.pdfFD_faultBeginTime, xFont, XBrushes.Red, new XRect(224 + 1, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 10);

            //Write on PDF the Faults End Data
            gfx.DrawString(Language.pdf.pdfFD_faultEndTime, xFont, XBrushes.Red, new XRect(299 + 1, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 374, startIndexY, 374, startIndexY + 10);

            //Write on PDF the Nation Data
            gfx.DrawString(Language.pdf.pdfFD_registrationNation, xFont, XBrushes.Red, new XRect(374 + 1, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            
            gfx.DrawLine(XPens.DarkGray, 499, startIndexY, 499, startIndexY + 10);

            //Write on PDF the Faults Vehicle Registration Plate Data
            gfx.DrawString(Language.pdf.pdfFD_registrationNumber, xFont, XBrushes.Red, new XRect(499 + 1, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // startIndexY is passed by value, so this only moves the closing rule below the
            // 10-point header row. The caller never sees the new Y and must add the header height
            // itself before it draws the first fault row.
            startIndexY += 10;

            // This rule closes the header row and doubles as the top edge of the first fault row.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        #endregion


        #region Write on PDF FaultData list

        /// <summary>
        /// Write on PDF a fault
        /// </summary>
        /// <param name="pdfPage">PDF PAGE Class for get the size co of the page</param>
        /// <param name="gfx">XGraphics PDF</param>
        /// <param name="fault">fault to write</param>
        /// <param name="number">index of the fault</param>
        /// <param name="startIndexY">YPos to write the fault</param>
        private void WritePDFFaultsData(PdfPage pdfPage, XGraphics gfx, FaultData_ fault, int number, int startIndexY) {
            string tempExplain = "";

            //line on left
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);


            // Rows are labelled from 1 although number is a zero-based index, so the fault at
            // index 0 prints "1".
            gfx.DrawString((number + 1).ToString(), font3, XBrushes.Black, new XRect(10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);


            // tempExplain is reused for every cell of the row. Each value is formatted just before
            // it is drawn, and the previous text is not needed afterwards.
            tempExplain = f.EventFaultType(fault.faultType);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 224, startIndexY, 224, startIndexY + 10);

            tempExplain = f.TimeReal(fault.faultBeginTime);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(225, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 10);

            tempExplain = f.TimeReal(fault.faultEndTime);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 374, startIndexY, 374, startIndexY + 10);

            //registration field NATION (1 bytes)
            tempExplain = f.NationNumeric(fault.faultVehicleRegistration.nation);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(375, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 499, startIndexY, 499, startIndexY + 10);

            //registration field NUMBER (13 bytes)
            tempExplain = f.VehicleRgistrationNumber(fault.faultVehicleRegistration.number)[1];
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(500, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // Only the local copy advances. The caller has to step its own Y by 10 per fault so
            // consecutive rows touch: rows at Y = 100, 110, 120, ...
            startIndexY += 10;
            // This bottom rule closes the row and becomes the top edge of the next row. No
            // separate top line is drawn for data rows.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        #endregion


        #region Write on PDF DriverActivity list

        /// <summary>
        /// Write on PDF the Header of the Driver Activity
        /// </summary>
        /// <param name="pdfPage">PDF PAGE Class for get the size co of the page</param>
        /// <param name="gfx">XGraphics PDF</param>
        /// <param name="startIndexX">Xpos to write the Header</param>
        /// <param name="startIndexY">YPos to write the Header</param>
        private void WritePDFDriverActivityHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY) {

            // Create  lines for the header 
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            //Draw Small lines to separate the HEADER
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 20);

            //Write on PDF the record date
            gfx.DrawString(Language.pdf.pdfDAD_recordDate, font2, XBrushes.Red, new XRect(10, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // Driver activity headings split across two lines, each drawn 10 points lower at
            // startIndexY + 10, which is why every border here is 20 points tall.
            gfx.DrawLine(XPens.DarkGray, 84, startIndexY, 84, startIndexY + 20);

            //Write on PDF the daily presence counter
            gfx.DrawString(Language.pdf.pdfDAD_dailyPresenceCounter, font2, XBrushes.Red, new XRect(85, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfDAD_dailyPresenceCounter2, font2, XBrushes.Red, new XRect(85, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 134, startIndexY, 134, startIndexY + 20);

            //Write on PDF the day distance
            gfx.DrawString(Language.pdf.pdfDAD_dayDistance, font2, XBrushes.Red, new XRect(135, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfDAD_dayDistance2, font2, XBrushes.Red, new XRect(135, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            // The borders at 174 and 199 frame a narrow column with no heading text.
            gfx.DrawLine(XPens.DarkGray, 174, startIndexY, 174, startIndexY + 20);

            gfx.DrawLine(XPens.DarkGray, 199, startIndexY, 199, startIndexY + 20);

            //Write on PDF the slot status
            gfx.DrawString(Language.pdf.pdfDAD_slotStatus, font2, XBrushes.Red, new XRect(199 + 1, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 274, startIndexY, 274, startIndexY + 20);

            //Write on PDF the driving status
            gfx.DrawString(Language.pdf.pdfDAD_drivingStatus, font2, XBrushes.Red, new XRect(275, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfDAD_drivingStatus2, font2, XBrushes.Red, new XRect(275, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 324, startIndexY, 324, startIndexY + 20);

            //Write on PDF the card status
            gfx.DrawString(Language.pdf.pdfDAD_cardStatus, font2, XBrushes.Red, new XRect(325, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfDAD_cardStatus2, font2, XBrushes.Red, new XRect(325, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 399, startIndexY, 399, startIndexY + 20);


            // Unlike its neighbours, the activity heading has a single line. The second half of
            // its 20-point cell stays empty.
            gfx.DrawString(Language.pdf.pdfDAD_activity, font2, XBrushes.Red, new XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            
            gfx.DrawLine(XPens.DarkGray, 524, startIndexY, 524, startIndexY + 20);
            
            //Write on PDF the time of change
            gfx.DrawString(Language.pdf.pdfDAD_timeOfChange, font2, XBrushes.Red, new XRect(525, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfDAD_timeOfChange2, font2, XBrushes.Red, new XRect(525, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 20);

            // This header is two text lines tall, 20 points, unlike the 10-point fault and places
            // headers. The caller must reserve 20 points before the first activity row.
            startIndexY += 20;

            // This closes the header and forms the top edge of the first activity row.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        #endregion


        #region Write on PDF VehiclesUsed header

        /// <summary>
        /// Write on PDF the Header of the VehiclesUsed
        /// </summary>
        /// <param name="pdfPage">PDF PAGE Class for get the size co of the page</param>
        /// <param name="gfx">XGraphics PDF</param>
        /// <param name="startIndexX">Xpos to write the Header</param>
        /// <param name="startIndexY">YPos to write the Header</param>
        private void WritePDFVehiclesUsedHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY) {
            // A new font object is built on every call, embedded with Unicode encoding so
            // translated heading text renders.
            XFont xFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always));

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 20); //ID
            // The vehicle table uses borders 8, 24, 99, 174, 249, 324, 424, 524 and 590. These
            // must match WritePDFVehiclesUsedData cell for cell. The 8..24 column holds the row
            // number and has no heading.
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 20); //odometer begin

            // The layout rectangle for each heading is page-sized from the column origin. Text is
            // therefore neither wrapped nor clipped at the column border, so a longer translated
            // heading can run into the next column.
            gfx.DrawString(Language.pdf.pdfVU_vehicleOdometerBegin, xFont, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfVU_vehicleOdometerBegin2, xFont, XBrushes.Red, new XRect(25, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 99, startIndexY, 99, startIndexY + 20);

            gfx.DrawString(Language.pdf.pdfVU_vehicleOdometerEnd, xFont, XBrushes.Red, new XRect(100, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfVU_vehicleOdometerEnd2, xFont, XBrushes.Red, new XRect(100, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 174, startIndexY, 174, startIndexY + 20);

            gfx.DrawString(Language.pdf.pdfVU_vehicleFirstUse, xFont, XBrushes.Red, new XRect(175, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfVU_vehicleFirstUse2, xFont, XBrushes.Red, new XRect(175, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 249, startIndexY, 249, startIndexY + 20);

            gfx.DrawString(Language.pdf.pdfVU_vehicleLastUse, xFont, XBrushes.Red, new XRect(250, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            gfx.DrawString(Language.pdf.pdfVU_vehicleLastUse2, xFont, XBrushes.Red, new XRect(250, startIndexY + 10, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            //Write on PDF the Vehicle Registration Nation
            gfx.DrawLine(XPens.DarkGray, 324, startIndexY, 324, startIndexY + 20);

            gfx.DrawString(Language.pdf.pdfVU_registrationNation, xFont, XBrushes.Red, new XRect(325, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 424, startIndexY, 424, startIndexY + 20);

            gfx.DrawString(Language.pdf.pdfVU_registrationNumber, xFont, XBrushes.Red, new XRect(425, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            //Write on PDF the Data Block Counter
            gfx.DrawLine(XPens.DarkGray, 524, startIndexY, 524, startIndexY + 20);

            gfx.DrawString(Language.pdf.pdfVU_dataBlcokCounter, xFont, XBrushes.Red, new XRect(525, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 20);


            // This header is 20 points tall because most headings take two text lines. The vehicle
            // rows under it are only 10 points tall, so the caller steps 20 once and then 10 per
            // row.
            startIndexY += 20;

            // This closing rule also serves as the top border of the first vehicle row.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        #endregion


        #region Write on PDF VehiclesUsed

        /// <summary>
        /// Write on PDF the vehicles used
        /// </summary>
        /// <param name="pdfPage">PDF PAGE Class for get the size co of the page</param>
        /// <param name="gfx">XGraphics PDF</param>
        /// <param name="vehiclesUsed">vehicle used to write</param>
        /// <param name="number">index of the vehicle used</param>
        /// <param name="startIndexY">YPos to write the vehicles used</param>
        private void WritePDFVehiclesUsedData(PdfPage pdfPage, XGraphics gfx, VehiclesUsed_ vehiclesUsed, int number, int startIndexY) {
            string tempExplain = "";

            //line on left
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);


            // The row number is 1-based, (number + 1). It starts at x 9, one point further left
            // than the fault table's index at 10.
            gfx.DrawString((number + 1).ToString(), font3, XBrushes.Black, new XRect(9, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);

            //print VU odometer begin
            tempExplain = f.OdometerShort(vehiclesUsed.vehicleOdometerBegin);
            // The text starts 3 points right of the border at 24. The other cells here start 1
            // point past their border.
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(27, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 99, startIndexY, 99, startIndexY + 10);

            //print VU odometer end
            tempExplain = f.OdometerShort(vehiclesUsed.vehicleOdometerEnd);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(100, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 174, startIndexY, 174, startIndexY + 10);

            //print VU first use
            tempExplain = f.TimeReal(vehiclesUsed.vehicleFirstUse);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(175, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 249, startIndexY, 249, startIndexY + 10);

            //print VU last use
            tempExplain = f.TimeReal(vehiclesUsed.vehicleLastUse);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(250, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 324, startIndexY, 324, startIndexY + 10);

            //registration field NATION (1 bytes)
            tempExplain = f.NationNumeric(vehiclesUsed.vehicleRegistration.nation);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(325, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 424, startIndexY, 424, startIndexY + 10);

            //registration field NUMBER (13 bytes)
            tempExplain = f.VehicleRgistrationNumber(vehiclesUsed.vehicleRegistration.number)[1];
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(425, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 524, startIndexY, 524, startIndexY + 10);

            //data blocks counter
            tempExplain = f.VUDataBlockCounter(vehiclesUsed.vuDataBlockCounter);
            gfx.DrawString(tempExplain, font3, XBrushes.Black, new XRect(525, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            //last line on right
            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);

            // Only the local Y moves. The caller advances its own position by 10 for each vehicle
            // row.
            startIndexY += 10;
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        #endregion


        #region Write on PDF Places header

        /// <summary>
        /// Write on PDF the Header of the Places
        /// </summary>
        /// <param name="pdfPage">PDF PAGE Class for get the size co of the page</param>
        /// <param name="gfx">XGraphics PDF</param>
        /// <param name="startIndexX">Xpos to write the Header</param>
        /// <param name="startIndexY">YPos to write the Header</param>
        private void WritePDFPlacesHeader(PdfPage pdfPage, XGraphics gfx, int startIndexX, int startIndexY) {

            // Create a new XFonts
            XFont xFont = new XFont("Palatino LinoType", 8, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always));


            // Create  lines for the header 
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);

            //Draw Small lines to separate the HEADER
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 8, startIndexY + 10);
            // The places table uses borders 8, 24, 124, 299, 399, 499 and 590. Rows written under
            // this header have to use the same x values to stay in their columns.
            gfx.DrawLine(XPens.DarkGray, 24, startIndexY, 24, startIndexY + 10);

            //Write on PDF the entry time
            gfx.DrawString(Language.pdf.pdfP_entryTime, xFont, XBrushes.Red, new XRect(25, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 124, startIndexY, 124, startIndexY + 10);

            //Write on PDF the entry type of the daily work period
            gfx.DrawString(Language.pdf.pdfP_entryTypeDailyWorkPeriod, xFont, XBrushes.Red, new XRect(125, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 299, startIndexY, 299, startIndexY + 10);

            //Write on PDF the daily work period country
            gfx.DrawString(Language.pdf.pdfP_dailyWorkPeriodCountry, xFont, XBrushes.Red, new XRect(300, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 399, startIndexY, 399, startIndexY + 10);

            //Write on PDF the daily work period region
            gfx.DrawString(Language.pdf.pdfP_dailyWorkPeriodRegion, xFont, XBrushes.Red, new XRect(400, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);
            
            gfx.DrawLine(XPens.DarkGray, 499, startIndexY, 499, startIndexY + 10);

            //Write on PDF the vehicle odometer value
            gfx.DrawString(Language.pdf.pdfP_vehicleOdometerValue, xFont, XBrushes.Red, new XRect(500, startIndexY, pdfPage.Width, pdfPage.Height), XStringFormats.TopLeft);

            gfx.DrawLine(XPens.DarkGray, 590, startIndexY, 590, startIndexY + 10);
            
            // Only the local Y changes. The caller must move down 10 points before writing the
            // first place row.
            startIndexY += 10;

            // This closing rule is the top edge of the first place row.
            gfx.DrawLine(XPens.DarkGray, 8, startIndexY, 590, startIndexY);
        }

        #endregion
    }
}
