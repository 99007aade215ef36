using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmartCardCleaner.DataTypes_;
using SmartCardCleaner.LanguageControls;

namespace SmartCardCleaner.DisplayVU
{
    /// <summary>
    /// Shows the detailed speed blocks of a downloaded vehicle unit: the speed profile of a day
    /// picked from the days that hold blocks, and the profile of one hour of that day.
    /// </summary>
    class DisplayDetailedSpeed
    {
        Form1 mainForm;
        DownloadedVUData parentClass;
        Color vuColor;

        TableLayoutPanel detailedSpeedTable;
        ComboBox comboBoxSelectedDay;
        ComboBox comboBoxSelectedHour;
        PictureBox dayPicture;
        PictureBox hourPicture;

        /// <summary>
        /// Speeds of the selected day, one per second from 00:00:00; seconds with no block are 0.
        /// </summary>
        byte[] daySpeeds = new byte[86400];
        uint dayStart;
        List<int> hours = new List<int>();

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayDetailedSpeed(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }

        public void CreateDetailedSpeedScreen()
        {
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            if (parentClass.detailesSpeeds != null)
            {
                detailedSpeedTable = controls.GetTableLayout(1, 5, 100);

                // Each block starts with its 4-byte time, so its date names the day it belongs to.
                string[] days = parentClass.detailesSpeeds.Select(block => f.TimeReal(block.speedBlockBeginDate, "ddMMYYYY")).Distinct().ToArray();
                TableLayoutPanel dayTable = controls.GetTableLayout(2, 1, 50, 50);
                dayTable.Margin = new Padding(0);
                dayTable.Controls.Add(controls.GetLabel(strings.selectDay, AnchorStyles.Left), 0, 0);
                comboBoxSelectedDay = controls.GetComboBox(days, DockStyle.None, 0, ComboBoxStyle.DropDownList, vuColor);
                comboBoxSelectedDay.SelectedIndexChanged += new EventHandler(comboBoxSelectedDay_SelectedIndexChanged);
                dayTable.Controls.Add(comboBoxSelectedDay, 1, 0);
                detailedSpeedTable.Controls.Add(dayTable, 0, 0);

                detailedSpeedTable.Controls.Add(controls.GetLabel(strings.detailedSpeedTitleDay, AnchorStyles.Left), 0, 1);
                dayPicture = new PictureBox() { Size = new Size(780, 200) };
                detailedSpeedTable.Controls.Add(dayPicture, 0, 2);

                TableLayoutPanel hourTable = controls.GetTableLayout(2, 1, 50, 50);
                hourTable.Margin = new Padding(0);
                hourTable.Controls.Add(controls.GetLabel(strings.detailedSpeedTitleHour, AnchorStyles.Left), 0, 0);
                comboBoxSelectedHour = controls.GetComboBox(new string[0], DockStyle.None, -1, ComboBoxStyle.DropDownList, vuColor);
                comboBoxSelectedHour.SelectedIndexChanged += new EventHandler(comboBoxSelectedHour_SelectedIndexChanged);
                hourTable.Controls.Add(comboBoxSelectedHour, 1, 0);
                detailedSpeedTable.Controls.Add(hourTable, 0, 3);

                hourPicture = new PictureBox() { Size = new Size(780, 200) };
                detailedSpeedTable.Controls.Add(hourPicture, 0, 4);

                comboBoxSelectedDay_SelectedIndexChanged(null, null);
            }
            else
            {
                detailedSpeedTable = controls.GetTableLayout(1, 1, 100);
                detailedSpeedTable.Controls.Add(controls.GetLabel(strings.noDetail, AnchorStyles.None), 0, 0);
            }
            mainForm.displayTable.Controls.Add(detailedSpeedTable, 1, 0);
        }

        /// <summary>
        /// Copies every block of the selected day to its second of the day, draws the day and lists
        /// the hours that hold blocks; selecting the first hour draws it.
        /// </summary>
        void comboBoxSelectedDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            Array.Clear(daySpeeds, 0, daySpeeds.Length);
            hours.Clear();
            comboBoxSelectedHour.Items.Clear();
            foreach (VUDetailedSpeed_ block in parentClass.detailesSpeeds)
            {
                if (f.TimeReal(block.speedBlockBeginDate, "ddMMYYYY") != (string)comboBoxSelectedDay.SelectedItem)
                    continue;
                // Seconds since 1970, big-endian, as Functions.TimeReal reads them.
                uint time = (uint)(block.speedBlockBeginDate[0] << 24 | block.speedBlockBeginDate[1] << 16 | block.speedBlockBeginDate[2] << 8 | block.speedBlockBeginDate[3]);
                dayStart = time - time % 86400;
                Buffer.BlockCopy(block.speedsPerSecond, 0, daySpeeds, (int)(time % 86400), 60);
                if (!hours.Contains((int)(time % 86400 / 3600)))
                {
                    hours.Add((int)(time % 86400 / 3600));
                    comboBoxSelectedHour.Items.Add(f.TimeReal(time - time % 3600, "hh:mm:ss").Substring(0, 5));
                }
            }
            dayPicture.Image = DrawProfile(daySpeeds, dayStart, 7200);
            comboBoxSelectedHour.SelectedIndex = 0;
        }

        void comboBoxSelectedHour_SelectedIndexChanged(object sender, EventArgs e)
        {
            int hour = hours[comboBoxSelectedHour.SelectedIndex];
            hourPicture.Image = DrawProfile(daySpeeds.Skip(hour * 3600).Take(3600).ToArray(), dayStart + (uint)hour * 3600, 600);
        }

        /// <summary>
        /// Draws speeds (one per second from startTime) 720 pixels wide, each pixel column showing
        /// the highest speed of its seconds, 0 to 250 km/h upward, with a time label every
        /// labelSeconds.
        /// </summary>
        Bitmap DrawProfile(byte[] speeds, uint startTime, int labelSeconds)
        {
            Bitmap bitmap = new Bitmap(780, 200);
            Graphics g = Graphics.FromImage(bitmap);
            Font font = new Font(FontFamily.GenericSansSerif, 7);
            g.Clear(Color.White);
            // 250 km/h is 175 pixels above the time axis at y = 180.
            for (int speed = 0; speed <= 250; speed += 50)
            {
                g.DrawLine(Pens.LightGray, 40, 180 - speed * 7 / 10, 760, 180 - speed * 7 / 10);
                g.DrawString(speed.ToString(), font, Brushes.Red, 5, 174 - speed * 7 / 10);
            }
            int secondsPerPixel = speeds.Length / 720;
            for (int second = 0; second <= speeds.Length; second += labelSeconds)
            {
                g.DrawLine(Pens.LightGray, 40 + second / secondsPerPixel, 5, 40 + second / secondsPerPixel, 180);
                g.DrawString(f.TimeReal(startTime + (uint)second, "hh:mm:ss").Substring(0, 5), font, Brushes.Red, 28 + second / secondsPerPixel, 184);
            }
            for (int x = 0; x < 720; x++)
            {
                int speed = 0;
                for (int second = x * secondsPerPixel; second < (x + 1) * secondsPerPixel; second++)
                    speed = Math.Max(speed, speeds[second]);
                if (speed != 0)
                    g.DrawLine(Pens.Blue, 40 + x, 180, 40 + x, 180 - speed * 7 / 10);
            }
            g.Dispose();
            return bitmap;
        }
    }
}
