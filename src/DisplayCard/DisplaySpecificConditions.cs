/*
 * Lists a card's specific-condition records in a four-column list with an icon on each row, or
 * shows a not-found label when there are none. Each record's type picks both its text and its icon
 * index through Functions. A size handler keeps the two text columns sharing whatever width is
 * left after the fixed icon and number columns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
	class DisplaySpecificConditions
	{
		Form1 mainForm;
		GetControls controls = new GetControls();
		Functions f = new Functions();
		ListView logListview;

		public DisplaySpecificConditions(Form1 mF)
		{
			mainForm = mF;
		}

		public void CreateSpecificConditionsScreen(DownloadedCardData owner)
		{
			try
			{
				// Disposes the display table's second child so the new list or label replaces it;
				// the empty catch covers a table with fewer than two children.
				mainForm.displayTable.Controls[1].Dispose();
			}
			catch { }
			// A null list and an empty list both fall through to the label.
			if (owner.specificConditions != null && owner.specificConditions.Count != 0)
			{
				// Image order matters: the index returned by GetSpecificConditionsImageIndex
				// selects from these four images by position.
				ImageList il = new ImageList();
				il.ImageSize = new Size(40, 20);
				il.Images.Add(Images.Pictograms.specificConditionType01);
				il.Images.Add(Images.Pictograms.specificConditionType02);
				il.Images.Add(Images.Pictograms.specificConditionType03);
				il.Images.Add(Images.Pictograms.eventFaultTypeRFU);

				logListview = new ListView();
				logListview.SmallImageList = il;
				// The item's own text fills this first column and is left blank so the row icon
				// shows alone; the row number goes in the first subitem.
				logListview.Columns.Add("");
				logListview.Columns.Add("#");
				logListview.Columns.Add(LanguageCard.cardSpecificCondition.specificConditionType);
				logListview.Columns.Add(LanguageCard.cardSpecificCondition.entryTime);
				logListview.Columns[3].TextAlign = HorizontalAlignment.Center;
				logListview.Dock = DockStyle.Fill;
				logListview.GridLines = true;
				logListview.FullRowSelect = true;
				logListview.View = View.Details;
				logListview.Font = new Font("Palatino LinoType", 12, FontStyle.Regular);

				logListview.SizeChanged += logListview_SizeChanged;

				for (int i = 0; i < owner.specificConditions.Count; i++)
				{
					ListViewItem lviItem = new ListViewItem();
					lviItem.SubItems.Add((i + 1).ToString());
					lviItem.SubItems.Add(f.SpecificConditionType(owner.specificConditions[i].specificConditionType));
					lviItem.SubItems.Add(f.TimeReal(owner.specificConditions[i].entryTime));
					lviItem.ImageIndex = f.GetSpecificConditionsImageIndex(owner.specificConditions[i].specificConditionType);
					// Alternate rows are tinted, starting with the first row.
					if (i % 2 == 0)
						lviItem.BackColor = Color.AliceBlue;
					logListview.Items.Add(lviItem);
				}
				mainForm.displayTable.Controls.Add(logListview, 1, 0);
			}
			else
				mainForm.displayTable.Controls.Add(controls.GetLabel(LanguageCard.cardSpecificCondition.specificConditionRecordCanNotFound, AnchorStyles.None), 1, 0);
		}

		/// <summary>
		/// Icon and number columns take a fixed 45 + 40 = 85 px, and the rest is split 3:2; e.g. a
		/// 585 px list leaves 500, giving 300 and 200.
		/// </summary>
		private void logListview_SizeChanged(object sender, EventArgs e)
		{
			logListview.Columns[0].Width = 45;
			logListview.Columns[1].Width = 40;
			logListview.Columns[2].Width = (logListview.Width - 85) * 3 / 5;
			logListview.Columns[3].Width = (logListview.Width - 85) * 2 / 5;
		}

	}
}
