/*
 * Shows one daily activity change of a vehicle-unit download at a time inside the parent's
 * sub-activity table. The screen has a record counter label, a numeric spinner built with the
 * parent's dailyActivities count, and five text boxes. Changing the spinner calls
 * WriteDailyActivity with a zero-based index. That method decodes the entry's activityChangeInfo
 * through Functions and writes its five parts into the boxes in order. CreateVUActivityScreen only
 * builds the controls, so the boxes stay empty until WriteDailyActivity runs, either from the
 * spinner or from a direct call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayVUActivityDailyData
    {
		DisplayActivities parentClass;
		Color vuColor;
		GetControls controls = new GetControls();
		Functions f = new Functions();
		TableLayoutPanel dailyActivityTable;
		NumericUpDown recordNo;
		Label info;
		/// <summary>
		/// Text boxes in row order: slot, driving status, card status, activity, time of change;
		/// WriteDailyActivity fills them by the same index.
		/// </summary>
		TextBox[] textboxes = new TextBox[5];

		public DisplayVUActivityDailyData(DisplayActivities ownerClass, Color downloadColor)
		{
			parentClass = ownerClass;
			vuColor = downloadColor;
		}

		public void CreateVUActivityScreen()
		{
			try
			{
				// Removes the sub-activity table's second child before this screen is added there;
				// the empty catch covers a table with fewer than two children.
				parentClass.subActivityTable.Controls[1].Dispose();
			}
			catch { }

			GroupBox dailyActivityGroup = new GroupBox();
			dailyActivityGroup.Text = Language.vuActivityDailyActivity.activityDailyData;
			dailyActivityGroup.Dock = DockStyle.Fill;

			dailyActivityTable = controls.GetTableLayout(2, 7, new float[] { 50f, 50f });
			info = controls.GetLabel("", AnchorStyles.Left);
			dailyActivityTable.Controls.Add(info, 0, 0);
			recordNo = controls.GetNumericUpDown(
				"1",
				parentClass.dailyActivities.Length,
				1,
				AnchorStyles.Right);
			recordNo.ValueChanged += recordNo_ValueChanged;
			dailyActivityTable.Controls.Add(recordNo, 1, 0);
			dailyActivityTable.Controls.Add(controls.GetLabel(Language.vuActivityDailyActivity.slot, AnchorStyles.Left), 0, 1);
			textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
			dailyActivityTable.Controls.Add(textboxes[0], 1, 1);
			dailyActivityTable.Controls.Add(controls.GetLabel(Language.vuActivityDailyActivity.drivingStatus, AnchorStyles.Left), 0, 2);
			textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
			dailyActivityTable.Controls.Add(textboxes[1], 1, 2);
			dailyActivityTable.Controls.Add(controls.GetLabel(Language.vuActivityDailyActivity.cardStatus, AnchorStyles.Left), 0, 3);
			textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
			dailyActivityTable.Controls.Add(textboxes[2], 1, 3);
			dailyActivityTable.Controls.Add(controls.GetLabel(Language.vuActivityDailyActivity.activity, AnchorStyles.Left), 0, 4);
			textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
			dailyActivityTable.Controls.Add(textboxes[3], 1, 4);
			dailyActivityTable.Controls.Add(controls.GetLabel(Language.vuActivityDailyActivity.timeOfChange, AnchorStyles.Left), 0, 5);
			textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
			dailyActivityTable.Controls.Add(textboxes[4], 1, 5);
			dailyActivityGroup.Controls.Add(dailyActivityTable);

			parentClass.subActivityTable.Controls.Add(dailyActivityGroup, 1, 0);
		}

		private void recordNo_ValueChanged(object sender, EventArgs e)
		{
			// The spinner counts from 1 and the array from 0, so value 3 shows dailyActivities[2].
			WriteDailyActivity((int)recordNo.Value - 1);
		}

		public void WriteDailyActivity(int activityIndex)
		{
			// Shows the one-based number followed by the total in brackets, e.g. index 2 of 7
			// shows 3(7) after the prefix.
			info.Text = Language.vuActivityDailyActivity.dailyActivityNumber + (activityIndex + 1).ToString() + "(" + parentClass.dailyActivities.Length.ToString() + ")";
			// activityIndex must lie within dailyActivities; an out-of-range index throws here,
			// after the label has changed but before any text box does.
			string[] activityChangeInfo = f.ActivityChangeInfoForVU(parentClass.dailyActivities[activityIndex].activityChangeInfo);
			textboxes[0].Text = activityChangeInfo[0];
			textboxes[1].Text = activityChangeInfo[1];
			textboxes[2].Text = activityChangeInfo[2];
			textboxes[3].Text = activityChangeInfo[3];
			textboxes[4].Text = activityChangeInfo[4];
		}

	}
}
