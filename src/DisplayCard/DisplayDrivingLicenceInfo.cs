/*
 * Shows a card's driving licence details in cell (1,0) of the main form's display table.
 * CreateDrivingLicenceInfoScreen replaces whatever held that cell with either a three-row grid of
 * labels and text boxes or a single not-found label. WriteDrivingLicenceInfo later fills the three
 * text boxes it made, so it may only follow a create call whose owner had non-null
 * drivingLicenceInfo.
 */
using System.Windows.Forms;
using SmartCardCleaner.LanguageCard;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayDrivingLicenceInfo
    {
        private Form1 mainForm;
        private Color cardTypeColor;

        private TableLayoutPanel drivingLicenceInfoTable;
        private GetControls controls = new GetControls();
        private Functions f = new Functions();
        /// <summary>
        /// Kept between calls so WriteDrivingLicenceInfo can reach them: 0 authority name, 1
        /// issuing nation, 2 licence number; they stay null until the create method takes its
        /// non-null branch.
        /// </summary>
        private TextBox[] textboxes = new TextBox[3];

        public DisplayDrivingLicenceInfo(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateDrivingLicenceInfoScreen(DownloadedCardData owner)
        {
            // Disposing the control at index 1 drops the previous screen from the table before the
            // new one goes in. The empty catch covers a table with no second control yet, where
            // the indexer throws.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch  { }

            if (owner.drivingLicenceInfo != null)
            {
                drivingLicenceInfoTable = controls.GetTableLayout(2, 10, new float[] { 50, 50 });
                drivingLicenceInfoTable.Controls.Add(controls.GetLabel(cardDrivingLicenceInfo.drivingLicenceAuthorityName, AnchorStyles.Left), 0, 0);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                drivingLicenceInfoTable.Controls.Add(textboxes[0], 1, 0);
                drivingLicenceInfoTable.Controls.Add(controls.GetLabel(cardDrivingLicenceInfo.drivingLicenceIssuingNation, AnchorStyles.Left), 0, 1);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                drivingLicenceInfoTable.Controls.Add(textboxes[1], 1, 1);
                drivingLicenceInfoTable.Controls.Add(controls.GetLabel(cardDrivingLicenceInfo.drivingLicenceNumber, AnchorStyles.Left), 0, 2);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                drivingLicenceInfoTable.Controls.Add(textboxes[2], 1, 2);
            }
            else
            {
                drivingLicenceInfoTable = controls.GetTableLayout(1, 1, new float[] { 100 });
                drivingLicenceInfoTable.Controls.Add(controls.GetLabel(cardDrivingLicenceInfo.drivingLicenceInfoCanNotFound, AnchorStyles.None), 0, 0);
            }
            mainForm.displayTable.Controls.Add(drivingLicenceInfoTable,1,0);
        }

        public void WriteDrivingLicenceInfo(DownloadedCardData owner)
        {
            // Only the second element of the array f.Name returns is shown.
            string[] nameString = f.Name(owner.drivingLicenceInfo.drivingLicenceIssuingAuthorityName);
            textboxes[0].Text = nameString[1];
            textboxes[1].Text = f.NationNumeric(owner.drivingLicenceInfo.drivingLicenceIssuingNation); 
            textboxes[2].Text = f.DrivingLicenceNumber(owner.drivingLicenceInfo.drivingLicenceNumber); 
        }
    }
}
