/*
 * Builds the vehicles-used screen, with one list row per vehicle record of the downloaded card.
 * Each row shows odometer start and end, first and last use, the registration nation and number,
 * and a block counter, all formatted through Functions. When the record list is null or empty, a
 * not-found label takes the same table cell instead. Whatever sat as the display table's second
 * child is disposed first, so a repeated call replaces the previous screen.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
	class DisplayVehiclesUsed
	{
		Form1 mainForm;
		DownloadedCardData owner;
		GetControls controls = new GetControls();
		Functions f = new Functions();
		public int noOfVehiclesUsed;

		public DisplayVehiclesUsed(Form1 mF)
		{
			mainForm = mF;
		}

		public void CreateVehiclesUsedScreen(DownloadedCardData owner)
		{
			try
			{
				mainForm.displayTable.Controls[1].Dispose();
			}
			catch { }

			if (owner.vehiclesUsed != null && owner.vehiclesUsed.Count != 0)
			{
				ListView vehiclesList = new ListView();
				vehiclesList.Columns.Add("#");
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleOdometerBegin);
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleOdometerEnd);
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleFirstUse);
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleLastUse);
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.nation);
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.number);
				vehiclesList.Columns.Add(LanguageCard.cardVehiclesUsed.vuDataBlockCounter);
				// Centres every column except the first "#" column; the counter stops after index
				// 7, the last of the eight columns.
				for (byte i = 1; i < 8; i++)
					vehiclesList.Columns[i].TextAlign = HorizontalAlignment.Center;
				vehiclesList.Dock = DockStyle.Fill;
				vehiclesList.GridLines = true;
				vehiclesList.FullRowSelect = true;
				vehiclesList.View = View.Details;
				vehiclesList.Font = new Font("Verdana", 12, FontStyle.Regular);
				// Rows are added in list order, so row number i + 1 matches record i.
				for (int i = 0; i < owner.vehiclesUsed.Count; i++)
				{
					vehiclesList.Items.Add((i + 1).ToString());
					vehiclesList.Items[i].SubItems.Add(f.OdometerShort(owner.vehiclesUsed[i].vehicleOdometerBegin));
					vehiclesList.Items[i].SubItems.Add(f.OdometerShort(owner.vehiclesUsed[i].vehicleOdometerEnd));
					vehiclesList.Items[i].SubItems.Add(f.TimeReal(owner.vehiclesUsed[i].vehicleFirstUse));
					vehiclesList.Items[i].SubItems.Add(f.TimeReal(owner.vehiclesUsed[i].vehicleLastUse));
					vehiclesList.Items[i].SubItems.Add(f.NationNumeric(owner.vehiclesUsed[i].vehicleRegistration.nation));
					// Only the second element of the array that VehicleRgistrationNumber returns
					// is shown.
					vehiclesList.Items[i].SubItems.Add(f.VehicleRgistrationNumber(owner.vehiclesUsed[i].vehicleRegistration.number)[1]);
					vehiclesList.Items[i].SubItems.Add(f.VUDataBlockCounter(owner.vehiclesUsed[i].vuDataBlockCounter));
					// Alternate rows get a tinted number cell, starting with the first row.
					if (i % 2 == 0)
						vehiclesList.Items[i].SubItems[0].BackColor = Color.AliceBlue;
				}
				vehiclesList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
				vehiclesList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				mainForm.displayTable.Controls.Add(vehiclesList, 1, 0);
			}
			else
				mainForm.displayTable.Controls.Add(controls.GetLabel(LanguageCard.cardVehiclesUsed.vehiclesUsedRecordCanNotFound, AnchorStyles.None), 1, 0);
		}
	}
}
