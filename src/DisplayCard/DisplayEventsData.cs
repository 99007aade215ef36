/*
 * Fills column 1 of the main form's display table with the owner's events, or with a "not found"
 * label when there are none. Each row turns raw card bytes into text through the Functions helpers
 * and takes its icon from the owner's image list, keyed by event type. Rows are numbered from 1,
 * and every even index gets a pale background.
 */
using SmartCardCleaner.LanguageCard;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayCard
{
    /// <summary>
    /// Lists all card events at once in a single list view, one row per event.
    /// </summary>
    class DisplayEventsData
    {
        Form1 mainForm;
        GetControls controls = new GetControls();
        Functions f = new Functions();
        public DisplayEventsData(Form1 mF)
        {
            mainForm = mF;
        }
        public void CreateEventsDataScreen(DownloadedCardData owner)
        {
            try
            {
                // Controls[1] is the second control in the table, which is taken to be the
                // previous screen beside the tree. Disposing it takes it off the table. When there
                // is no such control the index throws, and the catch ignores it.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            // An empty event list counts as missing too, so it gets the "not found" label rather
            // than an empty grid.
            if (owner.events != null && owner.events.Count != 0)
            {
                ListView eventListBox = new ListView();
                eventListBox.SmallImageList = owner.imageList;
                // The blank first column shows only the icon set through ImageIndex. The item's
                // own text is left empty.
                eventListBox.Columns.Add(" ");
                eventListBox.Columns.Add("#");
                eventListBox.Columns.Add(cardEvent.eventType);
                eventListBox.Columns.Add(cardEvent.eventBeginTime);
                eventListBox.Columns.Add(cardEvent.eventEndTime);
                eventListBox.Columns.Add(cardEvent.nation);
                eventListBox.Columns.Add(cardEvent.number);
                // Columns 3 to 6 are centred: begin time, end time, nation and number.
                eventListBox.Columns[3].TextAlign = HorizontalAlignment.Center;
                eventListBox.Columns[4].TextAlign = HorizontalAlignment.Center;
                eventListBox.Columns[5].TextAlign = HorizontalAlignment.Center;
                eventListBox.Columns[6].TextAlign = HorizontalAlignment.Center;
                eventListBox.Dock = DockStyle.Fill;
                eventListBox.GridLines = true;
                eventListBox.FullRowSelect = true;
                eventListBox.View = View.Details;
                eventListBox.Font = new Font("Palatino Linotype", 12, FontStyle.Regular);
                for (int i = 0; i < owner.events.Count; i++)
                {
                    ListViewItem temp = new ListViewItem();
                    // A new ListViewItem already holds one subitem, its own text. So the added
                    // subitems fill columns 1 to 6 in the order the headers were added.
                    temp.SubItems.Add((i + 1).ToString());
                    temp.SubItems.Add(f.EventFaultType(owner.events[i].eventType)+"     ");
                    temp.SubItems.Add("  "+f.TimeReal(owner.events[i].eventBeginTime)+"  ");
                    temp.SubItems.Add("  "+f.TimeReal(owner.events[i].eventEndTime)+"  ");
                    temp.SubItems.Add(f.NationNumeric(owner.events[i].eventVehicleRegistration.nation));
                    // Element 1 of the returned array is the decoded text, the same element the
                    // tests compare against the expected name.
                    temp.SubItems.Add(f.VehicleRgistrationNumber(owner.events[i].eventVehicleRegistration.number)[1]);
                    temp.ImageIndex = f.GetImageIndex(owner.events[i].eventType);
                    // Indices 0, 2, 4 are shaded, which are the rows shown as 1, 3, 5.
                    if (i % 2 == 0)
                    {
                        temp.BackColor = Color.AliceBlue;
                    }
                    eventListBox.Items.Add(temp);
                }
                eventListBox.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                eventListBox.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // The list goes beside the tree at column 1, row 0, the same cell that is cleared
                // at the top.
                mainForm.displayTable.Controls.Add(eventListBox, 1, 0);
            }
            else
            {
                // AnchorStyles.None centres the label in its cell.
                mainForm.displayTable.Controls.Add(
                   controls.GetLabel(cardEvent.eventRecordCanNotFound, AnchorStyles.None), 1, 0);
            }
        }
    }
}
