using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
	/// <summary>
	/// Builds the vehicles-used table for a card download in column 1 of the main display table. If
	/// there are no records, it shows a label there instead.
	/// </summary>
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
				// This clears whatever screen sits in cell 1. It throws when nothing is there yet,
				// such as on first display, and that case is swallowed.
				mainForm.displayTable.Controls[1].Dispose();
			}
			catch { }

			if (owner.vehiclesUsed != null && owner.vehiclesUsed.Count != 0)
			{
				ListView lvID = new ListView();
				lvID.Columns.Add("#");
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleOdometerBegin);
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleOdometerEnd);
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleFirstUse);
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.vehicleLastUse);
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.nation);
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.number);
				lvID.Columns.Add(LanguageCard.cardVehiclesUsed.vuDataBlockCounter);
				// Column 0 is the row number and stays left-aligned. The other seven columns, 1 to
				// 7, are centred.
				for (byte i = 1; i < 8; i++)
					lvID.Columns[i].TextAlign = HorizontalAlignment.Center;
				lvID.Dock = DockStyle.Fill;
				lvID.GridLines = true;
				lvID.FullRowSelect = true;
				lvID.View = View.Details;
				lvID.Font = new Font("Verdana", 12, FontStyle.Regular);
				for (int i = 0; i < owner.vehiclesUsed.Count; i++)
				{
					lvID.Items.Add((i + 1).ToString());
					lvID.Items[i].SubItems.Add(f.OdometerShort(owner.vehiclesUsed[i].vehicleOdometerBegin));
					lvID.Items[i].SubItems.Add(f.OdometerShort(owner.vehiclesUsed[i].vehicleOdometerEnd));
					lvID.Items[i].SubItems.Add(f.TimeReal(owner.vehiclesUsed[i].vehicleFirstUse));
					lvID.Items[i].SubItems.Add(f.TimeReal(owner.vehiclesUsed[i].vehicleLastUse));
					lvID.Items[i].SubItems.Add(f.NationNumeric(owner.vehiclesUsed[i].vehicleRegistration.nation));
					// Element [1] of the registration number helper's result is the part shown
					// here.
					lvID.Items[i].SubItems.Add(f.VehicleRgistrationNumber(owner.vehiclesUsed[i].vehicleRegistration.number)[1]);
					lvID.Items[i].SubItems.Add(f.VUDataBlockCounter(owner.vehiclesUsed[i].vuDataBlockCounter));
					// Every other row, starting with the first, gets a tint on its number cell
					// only.
					if (i % 2 == 0)
						lvID.Items[i].SubItems[0].BackColor = Color.AliceBlue;
				}
				// Content sizing runs before header sizing, so header size wins and columns are
				// never narrower than their header text.
				lvID.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
				lvID.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				mainForm.displayTable.Controls.Add(lvID, 1, 0);
			}
			else
				mainForm.displayTable.Controls.Add(controls.GetLabel(LanguageCard.cardVehiclesUsed.vehiclesUsedRecordCanNotFound, AnchorStyles.None), 1, 0);
		}
	}
}
