/*
 * Builds the card faults view in the main form's display table, after disposing of the control
 * that was there before. When fault records exist it shows a details list view with one striped
 * row per fault; each value is formatted through Functions and the row icon comes from the owner's
 * image list. When there are none, a not-found label goes into the same cell instead.
 */
using SmartCardCleaner.LanguageCard;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayFaultsData
    {
        Form1 mainForm;
        GetControls controls = new GetControls();
        Functions f = new Functions();
        public DisplayFaultsData(Form1 mF)
        {
            mainForm = mF;
        }
        public void CreateFaultsDataScreen(DownloadedCardData owner)
        {
            // Controls[1] is the second control of the display table, taken as the previous
            // content. If it is absent the indexer throws, and the empty catch lets the new screen
            // be built anyway.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            if (owner.faults != null && owner.faults.Count != 0)
            {
                ListView faultListBox = new ListView();
                faultListBox.SmallImageList = owner.imageList;
                // The blank first column only carries the row icon. Each item's own text stays
                // empty, and the six values are added as subitems that line up with columns 1 to
                // 6.
                faultListBox.Columns.Add(" ");
                faultListBox.Columns.Add("#");
                faultListBox.Columns.Add(cardEvent.eventType);
                faultListBox.Columns.Add(cardEvent.eventBeginTime);
                faultListBox.Columns.Add(cardEvent.eventEndTime);
                faultListBox.Columns.Add(cardEvent.nation);
                faultListBox.Columns.Add(cardEvent.number);
                faultListBox.Columns[3].TextAlign = HorizontalAlignment.Center;
                faultListBox.Columns[4].TextAlign = HorizontalAlignment.Center;
                faultListBox.Columns[5].TextAlign = HorizontalAlignment.Center;
                faultListBox.Columns[6].TextAlign = HorizontalAlignment.Center;
                faultListBox.Dock = DockStyle.Fill;
                faultListBox.GridLines = true;
                faultListBox.FullRowSelect = true;
                faultListBox.View = View.Details;
                faultListBox.Font = new Font("Palatino Linotype", 12, FontStyle.Regular);
                for (int i = 0; i < owner.faults.Count; i++)
                {
                    ListViewItem temp = new ListViewItem();
                    temp.SubItems.Add((i + 1).ToString());
                    temp.SubItems.Add(f.EventFaultType(owner.faults[i].faultType)+"     ");
                    // The padding spaces widen the time cells before the columns are auto-sized.
                    temp.SubItems.Add("  "+f.TimeReal(owner.faults[i].faultBeginTime)+"  ");
                    temp.SubItems.Add("  "+f.TimeReal(owner.faults[i].faultEndTime)+"  ");
                    temp.SubItems.Add(f.NationNumeric(owner.faults[i].faultVehicleRegistration.nation));
                    // VehicleRgistrationNumber returns an array, and element 1 is the text shown.
                    temp.SubItems.Add(f.VehicleRgistrationNumber(owner.faults[i].faultVehicleRegistration.number)[1]);
                    temp.ImageIndex = f.GetImageIndex(owner.faults[i].faultType);
                    // Even indexes, which are displayed rows 1, 3, 5 and so on, get a tinted
                    // background to stripe the list.
                    if (i % 2 == 0)
                    {
                        temp.BackColor = Color.AliceBlue;
                    }
                    faultListBox.Items.Add(temp);
                }
                faultListBox.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                faultListBox.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // The list goes into column 1, row 0, the same cell the not-found label uses.
                mainForm.displayTable.Controls.Add(faultListBox, 1, 0);
            }
            else
            {
                mainForm.displayTable.Controls.Add(
                   controls.GetLabel(cardFault.faultRecordCanNotFound, AnchorStyles.None), 1, 0);
            }
        }
    }
}
