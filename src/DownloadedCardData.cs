/*
 * Parses a card download file into typed record objects, then builds the screen that shows them.
 * ReadCardDownloadedData walks the file's tagged blocks, fills the public fields and sets the card
 * kind. It then calls DriverInfo, which writes the holder to the parent form's status bar, and
 * then Add2Database. CreateCardDownloadScreen uses the card kind to pick a driver or workshop tree
 * and its click handler, adds a menu for PDF export and going back, and loads the pictogram list.
 * The card kind and the filled fields are shared state, so the reader has to run before the screen
 * is built, or no tree appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SmartCardCleaner.DataTypes_;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Drawing;
using System.Drawing.Imaging;
using SmartCardCleaner.LanguageControls;
using PdfSharp.Drawing.Layout;


namespace SmartCardCleaner
{
    partial class DownloadedCardData
    {
        


        /// <summary>
        /// The form whose size, colour, status bar, menu strip and tables this class changes
        /// directly.
        /// </summary>
        private Form1 parentForm;
        private TreeView treeView;
        public ImageList imageList;
        /// <summary>
        /// Set only by the application identification block: 1 for a driver card, 2 for a workshop
        /// card, 0 for any other first data byte. The identification block, DriverInfo and
        /// CreateCardDownloadScreen all branch on it. The identification block reads it while
        /// parsing, so the application identification block must come earlier in the file for a
        /// holder to be filled.
        /// </summary>
        private byte typeOfTachographCardId;

        /// <summary>
        /// The whole file as read. Every block's data is sliced out of this array by offset.
        /// </summary>
        private byte[] tempCardData;





        /// <summary>
        /// Each of these is assigned only when its tag is met during the walk. Any block the file
        /// lacks leaves its field as it was. Of each driver/workshop pair, a read sets at most one
        /// and clears the other.
        /// </summary>
        public ICC_ icc;
        public IC_ ic;
        public ApplicationIdentificationDriverCard_ applicationIdentificationDriver;
        public ApplicationIdentificationWorkshop_ applicationIdentificationWorkshop;
        public CardCertificate_ cardCertificate;
        public CACertificate_ caCertificate;
        public CardIdentification_ cardIdentification;
        public DriverCardHolderIdentification_ driverCardHolder;
        public WorkshopCardHolderIdentification_ workshopCardHolder;
        public CardDownload_ cardDownload;
        public CardDownloadWorkshop_ cardDownloadWorkshop;
        public DrivingLicenceInfo_ drivingLicenceInfo;
        public List<EventData_> events;
        public List<FaultData_> faults;
        /// <summary>
        /// Kept as the raw bytes of its block, not split into records like the other lists.
        /// </summary>
        private byte[] driverActivity;
        public List<VehiclesUsed_> vehiclesUsed;
        public List<Places_> places;
        public CurrentUsage_ currentUsage;
        public ControlActivityData_ controlActivity;
        public List<SpecificConditions_> specificConditions;
        public List<Calibration_> calibrations;




        private GetControls controls = new GetControls();

        Functions f = new Functions();


        /// <summary>
        /// The form's back colour is set to this in the constructor, and the tree gets the slightly
        /// darker colour below.
        /// </summary>
        private Color vuDownloadBackColor = Color.AliceBlue;
        private Color vuDownloadColor = Color.FromArgb(213, 235, 255);



        /// <summary>
        /// PdfSharp fonts with Unicode encoding, built once per instance instead of per drawing
        /// call.
        /// </summary>
        XFont font = new XFont("Verdana", 20, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
        XFont font2 = new XFont("Palatino LinoType", 6, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
        XFont font3 = new XFont("Palatino LinoType", 6, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));







        /// <summary>
        /// Only resizes the form to 1200 by 600 and recolours it. No file is read until
        /// ReadCardDownloadedData is called.
        /// </summary>
        public DownloadedCardData(Form1 parentForm)
        {
            this.parentForm = parentForm;

            parentForm.Width = 1200;
            parentForm.Height = 600;
            parentForm.BackColor = vuDownloadBackColor;
        }







        /// <summary>
        /// Walks the file as a chain of blocks, each a 3-byte tag, a 2-byte big-endian length and
        /// then that many data bytes, so the next tag starts at i + 5 + length. A tag that matches
        /// no branch, or a block that the end of the file cuts off, ends the walk, and whatever was
        /// stored up to that point is still shown and saved.
        /// </summary>
        public void ReadCardDownloadedData(string fileName)
        {

            int i;

            // Reads the whole file at once, so a missing or locked file throws here, before any
            // field changes.
            tempCardData = System.IO.File.ReadAllBytes(fileName);


            // A file that starts with these two bytes has them skipped, so the first tag is read
            // at offset 2. Any other file is walked from offset 0.
            if (tempCardData.Length > 1 && tempCardData[0] == 0x76 && tempCardData[1] == 0x06)
            {
                i = 2;
            }
            else
            {
                i = 0;
            }




            // The loop goes on only while the 5-byte header fits and its declared data fits too.
            // For example, at i = 2 with length bytes 0x00 0x19, the length is 25, so the block
            // needs 2 + 5 + 25 = 32 bytes or more in the file.
            while (i + 5 <= tempCardData.Length && i + 5 + tempCardData[i + 3] * 256 + tempCardData[i + 4] <= tempCardData.Length)
            {

                if (tempCardData[i] == 0x00 && tempCardData[i + 1] == 0x02 && tempCardData[i + 2] == 0x00)
                {
                    icc = new ICC_();
                    // The slice size is fixed, not taken from the declared length. If the block is
                    // shorter, Take returns what is left and the next block's bytes are included.
                    icc.FillICC(tempCardData.Skip(i + 5).Take(25).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x00 && tempCardData[i + 1] == 0x05 && tempCardData[i + 2] == 0x00)
                {
                    ic = new IC_();
                    ic.FillIC(tempCardData.Skip(i + 5).Take(8).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x01 && tempCardData[i + 2] == 0x00)
                {
                    // Both are cleared first, so a second application identification block cannot
                    // leave a driver and a workshop object side by side.
                    applicationIdentificationDriver = null;
                    applicationIdentificationWorkshop = null;

                    // The first data byte picks the card kind. The slice passed on starts at that
                    // byte, so the kind byte is part of the 10 or 11 bytes given to the filler.
                    if (tempCardData[i + 5] == 0x01)
                    {
                        typeOfTachographCardId = 1;
                        applicationIdentificationDriver = new ApplicationIdentificationDriverCard_();
                        applicationIdentificationDriver.FillApplicationIdentification(tempCardData.Skip(i + 5).Take(10).ToArray());
                    }
                    else if (tempCardData[i + 5] == 0x02)
                    {
                        typeOfTachographCardId = 2;
                        applicationIdentificationWorkshop = new ApplicationIdentificationWorkshop_();
                        applicationIdentificationWorkshop.FillApplicationIdentification(tempCardData.Skip(i + 5).Take(11).ToArray());
                    }
                    else
                    {
                        typeOfTachographCardId = 0;
                    }

                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x01 && tempCardData[i + 2] == 0x01)
                {
                    // Blocks whose third tag byte is 0x01 are skipped here and below without being
                    // read, and only the offset moves on.
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0xC1 && tempCardData[i + 1] == 0x00 && tempCardData[i + 2] == 0x00)
                {
                    cardCertificate = new CardCertificate_();
                    cardCertificate.FillCardCertificate(tempCardData.Skip(i + 5).Take(194).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0xC1 && tempCardData[i + 1] == 0x00 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0xC1 && tempCardData[i + 1] == 0x01 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0xC1 && tempCardData[i + 1] == 0x08 && tempCardData[i + 2] == 0x00)
                {
                    caCertificate = new CACertificate_();
                    caCertificate.FillCACertificate(tempCardData.Skip(i + 5).Take(194).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0xC1 && tempCardData[i + 1] == 0x08 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x20 && tempCardData[i + 2] == 0x00)
                {
                    cardIdentification = new CardIdentification_();
                    // The identification takes the first 65 data bytes. The holder starts at i +
                    // 70 = i + 5 + 65, so it follows directly inside the same block.
                    cardIdentification.FillCardIdentification(tempCardData.Skip(i + 5).Take(65).ToArray());

                    driverCardHolder = null;
                    workshopCardHolder = null;

                    // If the card kind is still 0, no holder is made, and DriverInfo then leaves
                    // the status bar unchanged.
                    if (typeOfTachographCardId == 1)
                    {
                        driverCardHolder = new DriverCardHolderIdentification_();
                        driverCardHolder.FillDriverCardHolderIdentification(tempCardData.Skip(i + 70).Take(78).ToArray());
                    }
                    else if (typeOfTachographCardId == 2)
                    {
                        workshopCardHolder = new WorkshopCardHolderIdentification_();
                        workshopCardHolder.FillWorkshopCardHolderIdentification(tempCardData.Skip(i + 70).Take(146).ToArray());
                    }


                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x20 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x0E && tempCardData[i + 2] == 0x00)
                {
                    cardDownload = new CardDownload_();
                    cardDownload.FillCardDownload(tempCardData.Skip(i + 5).Take(4).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x0E && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x09 && tempCardData[i + 2] == 0x00)
                {
                    cardDownloadWorkshop = new CardDownloadWorkshop_();
                    cardDownloadWorkshop.FillCardDownload(tempCardData.Skip(i + 5).Take(2).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x09 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x21 && tempCardData[i + 2] == 0x00)
                {
                    drivingLicenceInfo = new DrivingLicenceInfo_();
                    drivingLicenceInfo.FillDrivingLicenceInfo(tempCardData.Skip(i + 5).Take(53).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x21 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x02 && tempCardData[i + 2] == 0x00)
                {
                    // len is the block's own length. Records are read every 24 bytes from i + 5,
                    // so a length of 144 gives 6 records.
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4];
                    events = new List<EventData_>();
                    
                    for (int k = 0; k < len; k = k + 24)
                    {
                        EventData_ tempEvent = new EventData_();
                        // If len is not a multiple of 24, the last slice is shorter than 24 bytes
                        // and is still passed to the filler.
                        tempEvent.FillEventData(tempCardData.Skip(i + 5 + k).Take(24).ToArray());

                        // Only records for which EventRecordControl returns true are kept, so the
                        // list can be shorter than the record count. The fault, vehicle, place,
                        // condition and calibration lists below are filtered in the same way.
                        if(EventRecordControl(tempEvent))
                        {
                            events.Add(tempEvent);
                        }
                    }
                    // The same as the general step: header plus declared length.
                    i = i + len + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x02 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x03 && tempCardData[i + 2] == 0x00)
                {
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4];
                    faults = new List<FaultData_>();

                    for (int k = 0; k < len; k = k + 24)
                    {
                        FaultData_ tempFault = new FaultData_();
                        tempFault.FillFaultData(tempCardData.Skip(i + 5 + k).Take(24).ToArray());

                        if (FaultRecordControl(tempFault))
                        {
                            faults.Add(tempFault);
                        }
                    }

                    i = i + len + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x03 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x04 && tempCardData[i + 2] == 0x00)
                {
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4];
                    // The whole data part is copied as it stands, with no record splitting or
                    // filtering.
                    driverActivity = tempCardData.Skip(i + 5).Take(len).ToArray();

                    i = i + len + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x04 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x05 && tempCardData[i + 2] == 0x00)
                {
                    // The first 2 data bytes are not records, so the record area begins at i + 7
                    // and is 2 bytes shorter than declared. For example, a declared length of 64
                    // gives len 62 and 31-byte records at i + 7 and i + 38.
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4] - 2;
                    vehiclesUsed = new List<VehiclesUsed_>();

                    for (int k = 0; k < len; k = k + 31)
                    {
                        VehiclesUsed_ tempVehicle = new VehiclesUsed_();
                        tempVehicle.FillVehiclesUsed(tempCardData.Skip(i + 7 + k).Take(31).ToArray());

                        if (VehicleUsedRecordControl(tempVehicle))
                        {
                            vehiclesUsed.Add(tempVehicle);
                        }
                    }

                    // len + 7 equals the declared length + 5, so the next tag lands where the
                    // general rule puts it.
                    i = i + len + 7;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x05 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x06 && tempCardData[i + 2] == 0x00)
                {
                    // Here 1 leading data byte is left out: records of 10 bytes start at i + 6,
                    // and len + 6 again equals the declared length + 5.
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4] - 1;
                    places = new List<Places_>();

                    for (int k = 0; k < len; k = k + 10)
                    {
                        Places_ tempPlace = new Places_();
                        tempPlace.FillPlaces(tempCardData.Skip(i + 6 + k).Take(10).ToArray());

                        if(PlaceRecordControl(tempPlace))
                        {
                            places.Add(tempPlace);
                        }
                    }

                    i = i + len + 6;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x06 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x07 && tempCardData[i + 2] == 0x00)
                {
                    currentUsage = new CurrentUsage_();
                    currentUsage.FillCurrentUsage(tempCardData.Skip(i + 5).Take(19).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x07 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x08 && tempCardData[i + 2] == 0x00)
                {
                    controlActivity = new ControlActivityData_();
                    controlActivity.FillControlActivityData(tempCardData.Skip(i + 5).Take(46).ToArray());
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x08 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x22 && tempCardData[i + 2] == 0x00)
                {
                    // Records are 5 bytes each and begin right after the header, with no leading
                    // bytes left out.
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4];
                    specificConditions = new List<SpecificConditions_>();

                    for (int k = 0; k < len; k = k + 5)
                    {
                        SpecificConditions_ tempSpecificCondition = new SpecificConditions_();
                        tempSpecificCondition.FillspecificConditions(tempCardData.Skip(i + 5 + k).Take(5).ToArray());

                        if(SpecificConditionRecordControl(tempSpecificCondition))
                        {
                            specificConditions.Add(tempSpecificCondition);
                        }
                    }

                    i = i + len + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x22 && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x0A && tempCardData[i + 2] == 0x00)
                {
                    // 3 leading data bytes are left out: 105-byte records start at i + 8, and len
                    // + 8 equals the declared length + 5. A declared length of 213 gives len 210
                    // and two records.
                    int len = tempCardData[i + 3] * 256 + tempCardData[i + 4] - 3;
                    calibrations = new List<Calibration_>();

                    for (int k = 0; k < len; k = k + 105)
                    {
                        Calibration_ tempCalibration = new Calibration_();
                        tempCalibration.FillCalibration(tempCardData.Skip(i + 8 + k).Take(105).ToArray());

                        if(CalibrationRecordControl(tempCalibration))
                        {
                            calibrations.Add(tempCalibration);
                        }
                    }

                    i = i + len + 8;
                }
                else if (tempCardData[i] == 0x05 && tempCardData[i + 1] == 0x0A && tempCardData[i + 2] == 0x01)
                {
                    i = i + tempCardData[i + 3] * 256 + tempCardData[i + 4] + 5;
                }
                else
                {
                    // error
                    break;
                }


            }


            // These run even when the walk stopped early, on whatever fields were filled by then.
            DriverInfo();
            Add2Database();
        }







        /// <summary>
        /// Shows the holder in the status bar. For a driver card it shows "first names surname /
        /// card number", and for a workshop card it shows "workshop name card number". Element [1]
        /// of what f.Name returns is used as the text. For any other card kind, or when the file
        /// held no holder of its kind, the label is left unchanged.
        /// </summary>
        void DriverInfo()
        {
            // driverCardHolder is only set in the same branch that sets cardIdentification, so a
            // non-null holder means cardIdentification.cardNumber can be read below.
            if (typeOfTachographCardId == 1 && driverCardHolder != null)
            {
                string name = f.Name(driverCardHolder.cardHolderName.firstNames)[1];


                // Trims trailing spaces by finding the last non-space character. For example, "AB
                // " becomes "AB". A name made only of spaces is left as it is, because the loop
                // never finds a cut point.
                for (int i = name.Length - 1; i >= 0; i--)
                {
                    if (name[i] != ' ')
                    {
                        name = name.Substring(0, (i + 1));
                        break;
                    }
                }


                // The surname is added after one space and the result is trimmed again, so padding
                // after the surname is dropped before the card number is added.
                name = name + " " + f.Name(driverCardHolder.cardHolderName.surname)[1];
                for (int i = name.Length - 1; i >= 0; i--)
                {
                    if (name[i] != ' ')
                    {
                        name = name.Substring(0, (i + 1));
                        break;
                    }
                }


                // The card number is formatted with kind 1 here and kind 2 in the workshop branch,
                // matching the card kind.
                name = name + " / " + f.CardNumber(cardIdentification.cardNumber, 1);
                parentForm.statusBarLabel.Text = name;
            }
            else if (typeOfTachographCardId == 2 && workshopCardHolder != null)
            {
                string name = "";

                // Workshop cards show the workshop name in place of a person's names, with no " /
                // " before the card number.
                name = f.Name(workshopCardHolder.workshopName)[1];


                for (int i = name.Length - 1; i >= 0; i--)
                {
                    if (name[i] != ' ')
                    {
                        name = name.Substring(0, (i + 1));
                        break;
                    }
                }


                name = name + " " + f.CardNumber(cardIdentification.cardNumber, 2);
                parentForm.statusBarLabel.Text = name;
            }
        }














        /// <summary>
        /// Changes the parent form from the main menu to the download view. It relies on
        /// typeOfTachographCardId, so ReadCardDownloadedData has to run first.
        /// </summary>
        public void CreateCardDownloadScreen()
        {

            // Remove Main Menu Table
            try
            {
                // Any exception while removing the main menu table or the extra menu item is
                // caught and ignored, so the rest of the screen is still built.
                if (parentForm.tableLayoutPanel1.Controls.Contains(parentForm.mainMenuTable))
                {
                    parentForm.tableLayoutPanel1.Controls.Remove(parentForm.mainMenuTable);
                }

                // Removes at most one item, the one at index 2. When the strip holds three items,
                // a repeated call replaces that item with the new menu added below and does not
                // stack them.
                if (parentForm.menuStrip1.Items.Count > 2)
                {
                    parentForm.menuStrip1.Items.RemoveAt(2);
                }
            }
            catch
            {

            }


            // For card kinds other than 1 and 2 no tree is created, and none is shown.
            if(typeOfTachographCardId == 1)
            {
                treeView = controls.GetTreeViewForDriverCard();
                treeView.BackColor = vuDownloadColor;
                // Each tree kind gets its own click handler, so driver and workshop nodes are
                // handled by separate methods.
                treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView_NodeMouseClickDriver);
            }
            else if (typeOfTachographCardId == 2)
            {
                treeView = controls.GetTreeViewForWorkshopCard();
                treeView.BackColor = vuDownloadColor;
                treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView_NodeMouseClickWorkshop);
            }





            ToolStripMenuItem downloadedMenu = new ToolStripMenuItem();
            downloadedMenu.Text = strings.downloadedCardMenu;
            // Right alignment puts the menu at the far end of the strip. BelowLeft opens it
            // towards the inside of the form.
            downloadedMenu.Alignment = ToolStripItemAlignment.Right;
            downloadedMenu.DropDownDirection = ToolStripDropDownDirection.BelowLeft;



            ToolStripMenuItem toolStripPDFMenu = new ToolStripMenuItem();
            toolStripPDFMenu.Image = Properties.Resources.downloadPDF;
            toolStripPDFMenu.Text = strings.menuTitleSaveAsPDF;
            toolStripPDFMenu.DropDownDirection = ToolStripDropDownDirection.Left;
            
                ToolStripMenuItem submenu1 = new ToolStripMenuItem();
                submenu1.Text = strings.menuTitleSaveAsPDF_all;
                submenu1.Click += new EventHandler(toolStripPDF_Click);


                ToolStripMenuItem submenu2 = new ToolStripMenuItem();
                submenu2.Text = strings.menuTitleSaveAsPDF_selected;
                // This item's sub-entries are filled by AddSelectedPDFMenuItems and not given a
                // click handler here. Only "all" gets toolStripPDF_Click.
                AddSelectedPDFMenuItems(submenu2);

            toolStripPDFMenu.DropDownItems.Add(submenu1);
            toolStripPDFMenu.DropDownItems.Add(submenu2);


            ToolStripMenuItem toolStripBack = new ToolStripMenuItem();
            toolStripBack.Image = Properties.Resources.back;
            toolStripBack.Text = strings.menuTitleGoBack;
            toolStripBack.Click += new EventHandler(toolStripGoBack_Click);


            downloadedMenu.DropDownItems.Add(toolStripPDFMenu);
            downloadedMenu.DropDownItems.Add(toolStripBack);


            parentForm.menuStrip1.Items.Add(downloadedMenu);
            // The tree goes into cell (0, 0) of the display table and is added only when a card
            // kind 1 or 2 made one.
            if (treeView != null)
                parentForm.displayTable.Controls.Add(treeView, 0, 0);




           // Built after the tree is added. The image size is set before the images are added, so
           // each pictogram is scaled to 32 by 20 pixels.
           imageList = new ImageList();
            imageList.ImageSize = new Size(32, 20);

            // Images get indexes 0 to 18 in the order added, so inserting or reordering one shifts
            // the index of every image after it.
            imageList.Images.Add(Images.Pictograms.eventFaultType01);
            imageList.Images.Add(Images.Pictograms.eventFaultType02);
            imageList.Images.Add(Images.Pictograms.eventFaultType03);
            imageList.Images.Add(Images.Pictograms.eventFaultType04);
            imageList.Images.Add(Images.Pictograms.eventFaultType05);
            imageList.Images.Add(Images.Pictograms.eventFaultType06);
            imageList.Images.Add(Images.Pictograms.eventFaultType07);
            imageList.Images.Add(Images.Pictograms.eventFaultType08);
            imageList.Images.Add(Images.Pictograms.eventFaultType09);
            imageList.Images.Add(Images.Pictograms.eventFaultType0A);
            imageList.Images.Add(Images.Pictograms.eventFaultType10);
            imageList.Images.Add(Images.Pictograms.eventFaultType20);
            imageList.Images.Add(Images.Pictograms.eventFaultType31);
            imageList.Images.Add(Images.Pictograms.eventFaultType32);
            imageList.Images.Add(Images.Pictograms.eventFaultType33);
            imageList.Images.Add(Images.Pictograms.eventFaultType34);
            imageList.Images.Add(Images.Pictograms.eventFaultType35);
            imageList.Images.Add(Images.Pictograms.eventFaultType40);
            imageList.Images.Add(Images.Pictograms.eventFaultTypeRFU);

        }


    }
}
