/*
 * Shows a driver card's activity data as two linked lists. The top list has one row per day
 * record, walked backwards from the newest record through a cyclic buffer. The bottom list shows
 * the two-byte activity changes of whichever day is selected. ReadDriverActivityData must run
 * first, because it stores the raw bytes, the buffer length and the newest pointer that every
 * other method reads. The raw array starts with two big-endian two-byte pointers, oldest then
 * newest, followed by the cyclic buffer, so buffer offset p sits at array index p + 4. Each record
 * opens with a 12-byte header: previous length, length, date, presence counter and distance.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
	class DisplayDriverActivityData
	{
		Form1 mainForm;
		GetControls controls = new GetControls();
		Functions f = new Functions();
		TableLayoutPanel driverActivityDataTable;
		/// <summary>
		/// Length of the cyclic buffer, which is the raw array length minus the four pointer bytes;
		/// any offset past it wraps to the start.
		/// </summary>
		int structureLength;
		/// <summary>
		/// Buffer offset of the most recent day record; both the list build and the selection
		/// handler start their backward walk here.
		/// </summary>
		int pointerNewest;
		int pointerOldest;
		byte[] driverActivity;
		byte[] dailyActivities;
		ListView logListview;
		ListView logListview2;

		public DisplayDriverActivityData(Form1 mF)
		{
			mainForm = mF;
		}

		public void CreateDriverActivitydataScreen()
		{
			// Removes the display table's second child so the new screen can take its place; the
			// empty catch covers a table with fewer than two children.
			try { mainForm.displayTable.Controls[1].Dispose(); }
			catch { }
			driverActivityDataTable = controls.GetTableLayout(1, 3, new float[] { 100f }, new float[] { 50f, 5f, 45f });

			logListview = new ListView();
			logListview.Columns.Add("#");
			logListview.Columns.Add(LanguageCard.cardDriverActivity.day);
			logListview.Columns.Add(LanguageCard.cardDriverActivity.dailyPresenceCounter);
			logListview.Columns.Add(LanguageCard.cardDriverActivity.dayDistance);
			logListview.Columns[2].TextAlign = HorizontalAlignment.Center;
			logListview.Columns[3].TextAlign = HorizontalAlignment.Center;
			logListview.Dock = DockStyle.Fill;
			logListview.GridLines = true;
			logListview.FullRowSelect = true;
			logListview.View = View.Details;
			logListview.Font = new Font("Verdana", 12, FontStyle.Regular);
			logListview.MultiSelect = false;

			// Walks from the newest record towards older ones; each step subtracts the
			// previous-record length stored in the current header.
			int tempPointerNewest = pointerNewest;
			int i = 0;
			int consumedLength = 0;
			while (true)
			{
				if (!IsValidRecord(tempPointerNewest))
					break;
				logListview.Items.Add((i + 1).ToString());
				logListview.Items[i].SubItems.Add(f.TimeReal(GetActivityDate(tempPointerNewest), "dd mm yyyy"));
				logListview.Items[i].SubItems.Add(GetDailyPresenceCounter(tempPointerNewest));
				logListview.Items[i].SubItems.Add(GetDayDistance(tempPointerNewest).ToString());
				if (i % 2 == 0)
					logListview.Items[i].SubItems[0].BackColor = Color.AliceBlue;
				i++;
				int previousRecordLength = GetPreviousRecordLength(tempPointerNewest);
				// A zero previous length would leave the pointer in place and list the same record
				// again, so the walk stops here.
				if (previousRecordLength == 0)
					break;
				consumedLength += previousRecordLength;
				// A length under 12 cannot hold a header, and once the summed lengths cover the
				// whole buffer the walk would start revisiting records, so either case ends it.
				if (previousRecordLength < 12 || consumedLength >= structureLength)
					break;
				// Step back with wraparound, e.g. buffer 1000, pointer 20, previous length 50: 20
				// - 50 = -30, so the new pointer is -30 + 1000 = 970.
				if (tempPointerNewest - previousRecordLength >= 0)
					tempPointerNewest = tempPointerNewest - previousRecordLength;
				else
					tempPointerNewest = tempPointerNewest - previousRecordLength + structureLength;
			}

			logListview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			logListview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

			logListview.ItemSelectionChanged += logListview_ItemSelectionChanged;

			driverActivityDataTable.Controls.Add(logListview, 0, 0);

			logListview2 = new ListView();
			logListview2.Columns.Add("#");
			logListview2.Columns.Add(LanguageCard.cardDriverActivity.slotStatus);
			logListview2.Columns.Add(LanguageCard.cardDriverActivity.drivingStatus);
			logListview2.Columns.Add(LanguageCard.cardDriverActivity.cardStatus);
			logListview2.Columns.Add(LanguageCard.cardDriverActivity.activity);
			logListview2.Columns.Add(LanguageCard.cardDriverActivity.timeOfChange);
			logListview2.Columns[1].TextAlign = HorizontalAlignment.Center;
			logListview2.Columns[2].TextAlign = HorizontalAlignment.Center;
			logListview2.Columns[3].TextAlign = HorizontalAlignment.Center;
			logListview2.Columns[4].TextAlign = HorizontalAlignment.Center;
			logListview2.Columns[5].TextAlign = HorizontalAlignment.Center;
			logListview2.Dock = DockStyle.Fill;
			logListview2.GridLines = true;
			logListview2.FullRowSelect = true;
			logListview2.View = View.Details;
			logListview2.Font = new Font("Verdana", 12, FontStyle.Regular);
			driverActivityDataTable.Controls.Add(logListview2, 0, 2);

			mainForm.displayTable.Controls.Add(driverActivityDataTable, 1, 0);
			// Selecting the first day raises ItemSelectionChanged, which fills the second list, so
			// this must come after logListview2 has been added.
			if (logListview.Items.Count > 0)
			{
				logListview.Items[0].Selected = true;
				logListview.Select();
			}
		}

		private void logListview_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected)
			{
				// The row index equals the number of backward steps from the newest record,
				// matching the order in which the rows were added.
				int index = logListview.SelectedIndices[0];
				int tempPointerNewest = pointerNewest;
				int tempLength = 0;
				for (int i = 0; i < index; i++)
				{
					tempLength = GetPreviousRecordLength(tempPointerNewest);
					if (tempPointerNewest - tempLength >= 0)
						tempPointerNewest = tempPointerNewest - tempLength;
					else
						tempPointerNewest = tempPointerNewest - tempLength + structureLength;
				}
				if (!IsValidRecord(tempPointerNewest))
					return;
				int recordLen = GetRecordLength(tempPointerNewest);
				// Everything after the 12-byte header is activity-change data, two bytes per
				// change.
				dailyActivities = new byte[recordLen - 12];
				for (int i = 0; i < recordLen - 12; i++)
				{
					// Buffer offset p+12+i is array index p+16+i; past the buffer end it wraps by
					// subtracting the buffer length.
					if (tempPointerNewest + 12 + i < structureLength)
						dailyActivities[i] = driverActivity[tempPointerNewest + 16 + i];
					else
						dailyActivities[i] = driverActivity[tempPointerNewest + 16 + i - structureLength];
				}

				if (logListview2.Items.Count > 0)
					logListview2.Items.Clear();
				// One row per two-byte change; an odd trailing byte is dropped by the integer
				// division.
				for (int i = 0; i < dailyActivities.Length / 2; i++)
				{
					string[] data = f.ActivityChangeInfoForCard(dailyActivities.Skip(i * 2).Take(2).ToArray());
					logListview2.Items.Add((i + 1).ToString());
					logListview2.Items[i].SubItems.Add(data[0]);
					logListview2.Items[i].SubItems.Add(data[1]);
					logListview2.Items[i].SubItems.Add(data[2]);
					logListview2.Items[i].SubItems.Add(data[3]);
					logListview2.Items[i].SubItems.Add(data[4]);
					if (i % 2 == 0)
						logListview2.Items[i].SubItems[0].BackColor = Color.AliceBlue;
				}
				// The widths add up to the full list: 1/20 + 4 × 1/5 + 3/20 = 1.
				logListview2.Columns[0].Width = logListview2.Width / 20;
				logListview2.Columns[1].Width = logListview2.Width / 5;
				logListview2.Columns[2].Width = logListview2.Width / 5;
				logListview2.Columns[3].Width = logListview2.Width / 5;
				logListview2.Columns[4].Width = logListview2.Width / 5;
				logListview2.Columns[5].Width = logListview2.Width * 3 / 20;
			}
		}

		public void ReadDriverActivityData(byte[] driverActivityData)
		{
			// Without the four pointer bytes, a zero buffer length makes IsValidRecord reject
			// every pointer, so the day list stays empty.
			if (driverActivityData.Length < 4)
			{
				structureLength = 0;
				driverActivity = driverActivityData;
				pointerNewest = 0;
				pointerOldest = 0;
				return;
			}
			structureLength = driverActivityData.Length - 4;
			driverActivity = driverActivityData;
			// Pointers are big-endian: bytes 0x01 and 0x2C give 1 × 256 + 44 = 300.
			pointerNewest = driverActivity[2] * 256 + driverActivity[3];
			pointerOldest = driverActivity[0] * 256 + driverActivity[1];
		}

		/// <summary>
		/// A record is shown only if its pointer lies inside the buffer and its stored length lies
		/// between the 12-byte header size and the buffer length.
		/// </summary>
		private bool IsValidRecord(int pointer)
		{
			if (structureLength < 12 || pointer < 0 || pointer >= structureLength)
				return false;
			int recordLength = GetRecordLength(pointer);
			return recordLength >= 12 && recordLength <= structureLength;
		}

		/// <summary>
		/// Reads the big-endian length at buffer offsets p+2 and p+3 (array p+6 and p+7), wrapping
		/// each byte separately. For example, with buffer 100 and pointer 99 the high byte comes
		/// from offset 101 - 100 = 1, which is array index 5.
		/// </summary>
		private int GetRecordLength(int pointer)
		{
			int recordLength = 0;
			if (pointer + 2 < structureLength)
				recordLength = (driverActivity[6 + pointer]) * 256;
			else
				recordLength = (driverActivity[6 + pointer - structureLength]) * 256;
			if (pointer + 3 < structureLength)
				recordLength += driverActivity[7 + pointer];
			else
				recordLength += driverActivity[7 + pointer - structureLength];
			return recordLength;
		}

		/// <summary>
		/// Big-endian length of the preceding record, read from buffer offsets p and p+1.
		/// </summary>
		private int GetPreviousRecordLength(int pointer)
		{
			int tempPreviousRecordLength = 0;
			tempPreviousRecordLength = driverActivity[4 + pointer] * 256;
			if (pointer + 1 < structureLength)
				tempPreviousRecordLength += driverActivity[5 + pointer];
			else
				tempPreviousRecordLength += driverActivity[5 + pointer - structureLength];
			return tempPreviousRecordLength;
		}


		/// <summary>
		/// Distance for that day, read big-endian from buffer offsets p+10 and p+11.
		/// </summary>
		private int GetDayDistance(int pointer)
		{
			int distance = 0;
			if (pointer + 10 < structureLength)
				distance = (driverActivity[14 + pointer]) * 256;
			else
				distance = (driverActivity[14 + pointer - structureLength]) * 256;
			if (pointer + 11 < structureLength)
				distance += driverActivity[15 + pointer];
			else
				distance += driverActivity[15 + pointer - structureLength];
			return distance;
		}

		/// <summary>
		/// Four date bytes from buffer offsets p+4 to p+7, each wrapped on its own, passed
		/// unchanged to TimeReal.
		/// </summary>
		private byte[] GetActivityDate(int pointer)
		{
			byte[] date = new byte[4];
			for (int i = 0; i < 4; i++)
			{
				if (pointer + 4 + i < structureLength)
					date[i] = driverActivity[pointer + 8 + i];
				else
					date[i] = driverActivity[pointer + 8 + i - structureLength];
			}
			return date;
		}

		/// <summary>
		/// Reads the two bytes at offsets p+8 and p+9 and shows them as four hex digits: 0x01 and
		/// 0x23 give "0123".
		/// </summary>
		private string GetDailyPresenceCounter(int pointer)
		{
			string pc = "";
			if (pointer + 8 < structureLength)
				pc = driverActivity[12 + pointer].ToString("X2");
			else
				pc = driverActivity[12 + pointer - structureLength].ToString("X2");
			if (pointer + 9 < structureLength)
				pc += driverActivity[13 + pointer].ToString("X2");
			else
				pc += driverActivity[13 + pointer - structureLength].ToString("X2");
			return pc;
		}

		private string GetActivityType(byte[] activity)
		{
			string tempActivity = "";
			int slot = (activity[0] >> 5) & 0x1;
			int cardStatus = (activity[0] >> 6) & 0x1;
			int drivingStatus = (activity[0] >> 7) & 0x1;
			int activityType = (activity[0] >> 3) & 0x3;
			if (slot == 1 && cardStatus == 0)
				return "Unk.";
			switch (activityType)
			{
				case 0:
					tempActivity = "Rest";
					break;
				case 1:
					tempActivity = "Ava.";
					break;
				case 2:
					tempActivity = "Work";
					break;
				case 3:
					tempActivity = "Drv.";
					break;
			}
			if (slot == 1 && cardStatus == 1)
				tempActivity += " (ME)";
			return tempActivity;
		}

		private string GetActivityDuration(byte[] firstActivity, byte[] secondActivity)
		{
			int firstMinutes = ((firstActivity[0] & 0x7) << 8) + firstActivity[1];
			int secondMinutes = ((secondActivity[0] & 0x7) << 8) + secondActivity[1];
			return (secondMinutes - firstMinutes).ToString();
		}
	}
}
