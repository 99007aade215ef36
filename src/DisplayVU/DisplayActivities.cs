/*
 * Builds the activity panel for downloaded VU data: a combo box of the downloaded days, the
 * selected day's date and odometer, and four buttons that open sub-screens. Choosing a day parses
 * that day's raw byte record in sequence into four public record arrays, and each button is
 * enabled only when its section holds records. Each section begins with a record count read by
 * ReadRecordCount, and the running offset must move past one section before the next count is
 * read. The button handlers build the matching sub-screen, passing this object to it, and show
 * record 0 when that section has records.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SmartCardCleaner.DataTypes_;
using System.Drawing;

namespace SmartCardCleaner.DisplayVU
{
	class DisplayActivities
	{
		private GetControls controls = new GetControls();
		private Functions f = new Functions();

		private Form1 mainForm;
		private DownloadedVUData parentClass;

		private TableLayoutPanel activityTable;
		public TableLayoutPanel subActivityTable;
		private ComboBox comboBoxSelectedDay;
		private TextBox[] textBoxes = new TextBox[2];
		private Button buttonCardIW;
		private Button buttonActivities;
		private Button buttonPlaces;
		private Button buttonSpecificConditions;
		private Color vuColor;

		/// <summary>
		/// Rebuilt from the selected day on every day change and set to null when that day's
		/// section has no records; the click handlers test them for null before writing record 0.
		/// </summary>
		public VUCardIWData_[] vuCardIWs;
		public VUActivityDailyData_[] dailyActivities;
		public VUPlaceDailyWorkPeriodData_[] placeDailyWorkPeriods;
		public SpecificConditions_[] specificConditions;

		/// <summary>
		/// Checked after the panel is built and after each day is parsed; while it is true, parsing
		/// a day also opens the first sub-screen whose button is enabled.
		/// </summary>
		private bool isFirst = true;

		public DisplayActivities(Form1 mf, DownloadedVUData pF, Color downloadColor)
		{
			mainForm = mf;
			parentClass = pF;
			vuColor = downloadColor;
		}

		public void CreateActivitiesScreen()
		{
			// Disposes the control at index 1 of the main display table's control collection; the
			// empty catch lets the call go on when there is no control at that index.
			try
			{
				mainForm.displayTable.Controls[1].Dispose();
			}
			catch
			{ }

			// Each entry of activityDays is one day's raw record; with no entries, only a
			// not-found label is shown.
			if (parentClass.activityDays.Count != 0)
			{
				activityTable = controls.GetTableLayout(1, 3, new float[] { 100 });

				textBoxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
				textBoxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
				// Combo entries are built from the first four bytes of each day record in list
				// order, so entry i matches activityDays[i] and SelectedIndex can index the list
				// directly.
				String[] items = new string[parentClass.activityDays.Count];
				for (int i = 0; i < parentClass.activityDays.Count; i++)
					items[i] = f.TimeReal(parentClass.activityDays[i].Take(4).ToArray(), "ddMMYYYY");
				comboBoxSelectedDay = controls.GetComboBox(items, DockStyle.None, 0, ComboBoxStyle.DropDownList, vuColor);
				comboBoxSelectedDay.SelectedIndexChanged += new EventHandler(comboBoxSelectedDay_SelectedIndexChanged);
				comboBoxSelectedDay.SelectedIndex = 0;
				activityTable.Controls.Add(comboBoxSelectedDay, 0, 0);

				TableLayoutPanel secondTable = controls.GetTableLayout(2, 5, new float[] { 50, 50 });
				secondTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuActivity.selectedDay, AnchorStyles.Left), 0, 0);
				secondTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuActivity.odometerValue, AnchorStyles.Left), 0, 1);
				secondTable.Controls.Add(textBoxes[0], 1, 0);
				secondTable.Controls.Add(textBoxes[1], 1, 1);
				activityTable.Controls.Add(secondTable, 0, 1);


				// Two columns at 10% and 90%; the button column is placed in column 0.
				subActivityTable = controls.GetTableLayout(2, 1, new float[] { 10, 90 });
				subActivityTable.Margin = new Padding(0);

				TableLayoutPanel buttonTable = controls.GetTableLayout(1, 4, new float[] { 100 }, new float[] { 25, 25, 25, 25 });
				buttonTable.Margin = new Padding(5, 0, 0, 0);
				buttonCardIW = new Button();
				buttonCardIW.Dock = DockStyle.Fill;
				buttonCardIW.TextImageRelation = TextImageRelation.ImageAboveText;
				buttonCardIW.ImageAlign = ContentAlignment.MiddleCenter;
				buttonCardIW.TextAlign = ContentAlignment.MiddleCenter;
				buttonCardIW.Text = LanguageControls.strings.buttonActivitiesCardIW;
				buttonCardIW.Image = Properties.Resources.cardIW;
				buttonCardIW.Click += new EventHandler(buttonCardIW_Click);
				buttonActivities = new Button();
				buttonActivities.Dock = DockStyle.Fill;
				buttonActivities.ImageAlign = ContentAlignment.MiddleCenter;
				buttonActivities.TextAlign = ContentAlignment.MiddleCenter;
				buttonActivities.TextImageRelation = TextImageRelation.ImageAboveText;
				buttonActivities.Text = LanguageControls.strings.buttonActivitiesDailyActivity;
				buttonActivities.Image = Properties.Resources.DailyActivities;
				buttonActivities.Click += new EventHandler(buttonActivities_Click);
				buttonPlaces = new Button();
				buttonPlaces.Dock = DockStyle.Fill;
				buttonPlaces.ImageAlign = ContentAlignment.MiddleCenter;
				buttonPlaces.TextAlign = ContentAlignment.MiddleCenter;
				buttonPlaces.TextImageRelation = TextImageRelation.ImageAboveText;
				buttonPlaces.Text = LanguageControls.strings.buttonActivitiesPlace;
				buttonPlaces.Image = Properties.Resources.Places;
				buttonPlaces.Click += new EventHandler(buttonPlaces_Click);
				buttonSpecificConditions = new Button();
				buttonSpecificConditions.Dock = DockStyle.Fill;
				buttonSpecificConditions.ImageAlign = ContentAlignment.MiddleCenter;
				buttonSpecificConditions.TextAlign = ContentAlignment.MiddleCenter;
				buttonSpecificConditions.TextImageRelation = TextImageRelation.ImageAboveText;
				buttonSpecificConditions.Text = LanguageControls.strings.buttonActivitiesSpecificCondition;
				buttonSpecificConditions.Image = Properties.Resources.specificCondition;
				buttonSpecificConditions.Click += new EventHandler(buttonSpecificConditions_Click);
				buttonTable.Controls.Add(buttonCardIW, 0, 0);
				buttonTable.Controls.Add(buttonActivities, 0, 1);
				buttonTable.Controls.Add(buttonPlaces, 0, 2);
				buttonTable.Controls.Add(buttonSpecificConditions, 0, 3);

				subActivityTable.Controls.Add(buttonTable, 0, 0);
				activityTable.Controls.Add(subActivityTable, 0, 2);
				// Runs the day parser for the preselected first day so the text boxes, buttons and
				// record arrays are filled when the panel is added.
				if (isFirst)
				{
					comboBoxSelectedDay_SelectedIndexChanged(null, null);
					isFirst = true;
				}
			}
			else
			{
				activityTable = controls.GetTableLayout(1, 1, new float[] { 100 });
				activityTable.Controls.Add(controls.GetLabel(SmartCardCleaner.Language.vuActivity.activityCannotFound, AnchorStyles.None), 0, 0);
			}

			mainForm.displayTable.Controls.Add(activityTable, 1, 0);
		}

		#region Functions
		/// <summary>
		/// Reads a big-endian record count of one or two bytes at offSet and clamps it to the whole
		/// records of recordSize bytes left after the count field; a count field that runs past the
		/// end gives 0. Example: data length 300, offSet 7, countSize 2, bytes 0x00 0x03,
		/// recordSize 129: available is (300-7-2)/129 = 2, so 2 is returned instead of 3.
		/// </summary>
		private static int ReadRecordCount(Byte[] data, int offSet, int countSize, int recordSize)
		{
			if (offSet < 0 || offSet + countSize > data.Length)
				return 0;
			int count = countSize == 2 ? data[offSet] * 256 + data[offSet + 1] : data[offSet];
			int available = (data.Length - offSet - countSize) / recordSize;
			return Math.Min(count, available);
		}

		private void comboBoxSelectedDay_SelectedIndexChanged(Object sender, EventArgs e)
		{
			// Day record layout as read below: bytes 0-3 date, 4-6 odometer, then four sections
			// each led by a count: a 2-byte count of 129-byte records, a 2-byte count of 2-byte
			// records, a 1-byte count of 28-byte records and a 2-byte count of 5-byte records.
			Byte[] selectedData = parentClass.activityDays[comboBoxSelectedDay.SelectedIndex];

			textBoxes[0].Text = f.TimeReal(selectedData.Take(4).ToArray(), "dd mm yyyy");
			textBoxes[1].Text = f.OdometerShort(selectedData.Skip(4).Take(3).ToArray());

			// offSet marks the start of the next count field; each section moves it past its count
			// field and then past count times the record size.
			int offSet = 7;
			Int32 nrRecords = ReadRecordCount(selectedData, offSet, 2, 129);
			offSet = offSet + 2;
			if (nrRecords != 0)
			{
				buttonCardIW.Enabled = true;
				vuCardIWs = new VUCardIWData_[nrRecords];
				for (int i = 0; i < nrRecords; i++)
				{
					vuCardIWs[i] = new VUCardIWData_();
					vuCardIWs[i].FillCardIWData(selectedData.Skip(offSet + i * 129).Take(129).ToArray());
				}
			}
			else
			{
				vuCardIWs = null;
				buttonCardIW.Enabled = false;
			}

			// Skips the card IW records just parsed; when nrRecords is 0 this adds nothing, so the
			// next count follows directly. Example: with 2 records the next count starts at 9 + 2
			// * 129 = 267.
			offSet = offSet + nrRecords * 129;
			nrRecords = ReadRecordCount(selectedData, offSet, 2, 2);
			offSet = offSet + 2;
			if (nrRecords != 0)
			{
				buttonActivities.Enabled = true;
				dailyActivities = new VUActivityDailyData_[nrRecords];
				for (int i = 0; i < nrRecords; i++)
				{
					dailyActivities[i] = new VUActivityDailyData_();
					dailyActivities[i].FillActivityDailyData(selectedData.Skip(offSet + i * 2).Take(2).ToArray());
				}
			}
			else
			{
				dailyActivities = null;
				buttonActivities.Enabled = false;
			}

			offSet = offSet + nrRecords * 2;
			// This count is a single byte, so it is at most 255 and fits the Byte loop counter
			// below.
			nrRecords = ReadRecordCount(selectedData, offSet, 1, 28);
			offSet = offSet + 1;
			if (nrRecords != 0)
			{
				buttonPlaces.Enabled = true;
				placeDailyWorkPeriods = new VUPlaceDailyWorkPeriodData_[nrRecords];
				for (Byte i = 0; i < nrRecords; i++)
				{
					placeDailyWorkPeriods[i] = new VUPlaceDailyWorkPeriodData_();
					placeDailyWorkPeriods[i].FillPlaces(selectedData.Skip(offSet + i * 28).Take(28).ToArray());
				}
			}
			else
			{
				buttonPlaces.Enabled = false;
				placeDailyWorkPeriods = null;
			}

			offSet = offSet + nrRecords * 28;
			nrRecords = ReadRecordCount(selectedData, offSet, 2, 5);
			offSet = offSet + 2;

			if (nrRecords != 0)
			{
				buttonSpecificConditions.Enabled = true;
				specificConditions = new SpecificConditions_[nrRecords];
				for (int i = 0; i < nrRecords; i++)
				{
					specificConditions[i] = new SpecificConditions_();
					specificConditions[i].FillspecificConditions(selectedData.Skip(offSet + i * 5).Take(5).ToArray());
				}
			}
			else
			{
				buttonSpecificConditions.Enabled = false;
				specificConditions = null;
			}

			// Opens the first sub-screen, in button order, whose section has records, and returns
			// after it so only one screen is built; if no button is enabled, none is opened.
			if (isFirst)
			{
				if (buttonCardIW.Enabled)
				{ buttonCardIW_Click(null, null); return; }
				if (buttonActivities.Enabled)
				{ buttonActivities_Click(null, null); return; }
				if (buttonPlaces.Enabled)
				{ buttonPlaces_Click(null, null); return; }
				if (buttonSpecificConditions.Enabled)
				{ buttonSpecificConditions_Click(null, null); return; }
			}
		}

		/// <summary>
		/// Each handler builds a new sub-screen and writes record 0 only when the matching array is
		/// non-null, since an empty section leaves the array null.
		/// </summary>
		private void buttonCardIW_Click(Object sender, EventArgs e)
		{
			DisplayVUCardIWData screen = new DisplayVUCardIWData(this, vuColor);
			screen.CreateVUCardIWScreen();
			if (vuCardIWs != null)
				screen.WriteVUCardIWRecord(0);
		}
		private void buttonActivities_Click(Object sender, EventArgs e)
		{
			DisplayVUActivityDailyData screen = new DisplayVUActivityDailyData(this, vuColor);
			screen.CreateVUActivityScreen();
			if (dailyActivities != null)
				screen.WriteDailyActivity(0);
		}
		private void buttonPlaces_Click(Object sender, EventArgs e)
		{
			DisplayVUPlaceDailyWorkPeriod screen = new DisplayVUPlaceDailyWorkPeriod(this, vuColor);
			screen.CreatePlacesScreen();
			if (placeDailyWorkPeriods != null)
				screen.WriteDailyWorkPeriod(0);
		}
		private void buttonSpecificConditions_Click(Object sender, EventArgs e)
		{
			DisplayVUSpecificCondition screen = new DisplayVUSpecificCondition(this, vuColor);
			screen.CreateSpecificConditionScreen();
			if (specificConditions != null)
				screen.WriteSpecificCondition(0);
		}

		#endregion
	}
}
