/*
 * Shows the two IC values of an IC_ record in the main form. CreateICScreen clears the form's
 * current screen, builds a grid with captions from LanguageCard on the left and values on the
 * right, and places it at column 1, row 0 of displayTable. The value boxes use the colour given to
 * the constructor.
 */
using SmartCardCleaner.DataTypes_;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayIC
    {
        Form1 mainForm;
        Color cardTypeColor;

        TableLayoutPanel icTable;

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayIC(Form1 mF, Color cardTypeColor) 
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateICScreen(IC_ ic)
        {
            // Disposing Controls[1] removes it from displayTable; if there is no such control, the
            // exception is swallowed and the new table is added anyway.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }

            icTable = controls.GetTableLayout(2, 4, new float[] { 50, 50 });

            icTable.Controls.Add(controls.GetLabel(LanguageCard.cardIC.icSerialNumber, AnchorStyles.Left), 0, 0);
            icTable.Controls.Add(controls.GetTextBox(f.ICSerialNumber(ic.icSerialNumber), AnchorStyles.Left,
                DockStyle.Fill, true, cardTypeColor), 1, 0);
            icTable.Controls.Add(controls.GetLabel(LanguageCard.cardIC.icManufacturinreferences, AnchorStyles.Left), 0, 1);
            icTable.Controls.Add(controls.GetTextBox(f.IcManufacturingRefences(ic.icManufacturingReferences), 
                AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor), 1, 1);

            mainForm.displayTable.Controls.Add(icTable, 1, 0);
        }
    }
}
