/*
 * Builds a read-only table of a card's place records and puts it in column 1, row 0 of the main
 * form's display table, after removing the control that was there. Each record becomes one row
 * with an icon, a 1-based number and formatted fields from the Functions helper. When the record
 * list is null or empty, a warning label takes that spot instead. An image list made here supplies
 * the row icons and is disposed along with the list.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayPlaces
    {
        /// <summary>
        /// Form whose display table receives the list or the warning; set once in the constructor.
        /// </summary>
        private Form1 mainForm;

        private GetControls controls = new GetControls();

        /// <summary>
        /// Turns raw record fields into display text and picks each row's icon index.
        /// </summary>
        private Functions f = new Functions();

        /// <summary>
        /// Open record display page
        /// </summary>
        /// <param name="mF">Parent form class</param>
        public DisplayPlaces(Form1 mF)
        {
            this.mainForm = mF;
        }
        public void CreatePlacesDataScreen(DownloadedCardData owner)
        {

            try
            {
                // Disposing the control at index 1 of the table's collection also takes it out of
                // the table. With fewer than two controls the indexer throws, and the empty catch
                // lets the build go on.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {
               
            }

            
            // A null list and an empty list both lead to the warning label rather than an empty
            // table.
            if (owner.places != null && owner.places.Count != 0)
            {
                // Three icons at indexes 0, 1 and 2, in the order they are added; the index from
                // GetPlacesImageIndex picks one per row.
                ImageList entryTypeImages = new ImageList();
                entryTypeImages.ImageSize = new Size(32, 20);
                entryTypeImages.Images.Add(Images.Pictograms.dailyWorkPeriodBegin);
                entryTypeImages.Images.Add(Images.Pictograms.dailyWorkPeriodEnd);
                entryTypeImages.Images.Add(Images.Pictograms.eventFaultTypeRFU);

                ListView placesList = new ListView();
                placesList.SmallImageList = entryTypeImages;
                // The list view does not dispose its image list, so it goes with the list.
                placesList.Disposed += (sender, e) => entryTypeImages.Dispose();


                //Open new list view
                placesList.Columns.Add("");
                // Column 0 is untitled because it shows the item's own empty text with its icon,
                // so the six SubItems.Add calls per row fill columns 1 to 6.
                placesList.Columns.Add("#");
                placesList.Columns.Add(LanguageCard.cardPlaces.entryTypeDailyWorkPeriod);
                placesList.Columns.Add(LanguageCard.cardPlaces.entryTime);
                placesList.Columns.Add(LanguageCard.cardPlaces.dailyWorkPeriodCountry);
                placesList.Columns.Add(LanguageCard.cardPlaces.dailyWorkPeriodRegion);
                placesList.Columns.Add(LanguageCard.cardPlaces.vehicleOdometerValue);

                // Columns 3 to 6 (time, country, region, odometer) are centred; the icon, number
                // and entry type columns keep the default alignment.
                placesList.Columns[3].TextAlign = HorizontalAlignment.Center;
                placesList.Columns[4].TextAlign = HorizontalAlignment.Center;
                placesList.Columns[5].TextAlign = HorizontalAlignment.Center;
                placesList.Columns[6].TextAlign = HorizontalAlignment.Center;
                placesList.Dock = DockStyle.Fill;
                placesList.GridLines = true;
                placesList.FullRowSelect = true;

                placesList.View = View.Details;
                placesList.Font = new Font("Verdana", 12F, FontStyle.Regular);

                for (int i = 0; i < owner.places.Count; i++)
                {
                    ListViewItem lItem = new ListViewItem();
                    // Rows are numbered from 1, so the record at index 0 shows 1.
                    lItem.SubItems.Add((i + 1).ToString());
                    // The trailing spaces lengthen the text, which widens this column when it is
                    // sized to content.
                    lItem.SubItems.Add(f.EntryTypeDailyWorkPeriod(owner.places[i].entryTypeDailyWorkPeriod) + "     ");
                    lItem.SubItems.Add(f.TimeReal(owner.places[i].entryTime));
                    lItem.SubItems.Add(f.NationNumeric(owner.places[i].dailyWorkPeriodCountry));
                    lItem.SubItems.Add(f.RegionNumeric(owner.places[i].dailyWorkPeriodRegion));
                    lItem.SubItems.Add(f.OdometerShort(owner.places[i].vehicleOdometerValue));
                    lItem.ImageIndex = f.GetPlacesImageIndex(owner.places[i].entryTypeDailyWorkPeriod);
                    
                    // Even indexes are tinted, so rows numbered 1, 3, 5 and so on get the light
                    // background.
                    if (i % 2 == 0)
                    {
                        lItem.BackColor = Color.AliceBlue;
                    }
                    
                    placesList.Items.Add(lItem);


                }
                // Columns are sized to their cell text first and then again to their header text.
                placesList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                placesList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                // The list goes into the same cell that the warning label uses.
                mainForm.displayTable.Controls.Add(placesList, 1, 0);

            }
            else
            {


                //No results can be tooked! Display warning
                mainForm.displayTable.Controls.Add(controls.GetLabel(LanguageCard.cardPlaces.placeRecordCanNotFound, AnchorStyles.None), 1, 0);


            }

            
        }


    }
}
