/*
 * Builds a one-field panel for card-download data and later fills it, with the layout chosen by
 * the card type given to the constructor. CreateCardDownloadScreen replaces the panel in cell
 * (1,0) of the main form's displayTable. The new panel is either a label-and-textbox grid or a
 * not-found label. WriteCardDownload then puts the formatted value into the textbox field shared
 * by both calls. For that reason it must follow a create call for the same card type that took the
 * data branch.
 */
using System.Drawing;
using System.Windows.Forms;
using static SmartCardCleaner.LanguageCard.cardCardDownload;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayCardDownload
    {
        #region VARIABLES
        private Form1 mainForm;
        private Color cardTypeColor;
        private TableLayoutPanel cardDownloadTable;
        private TextBox textbox;
        /// <summary>
        /// Picks the branch in both public methods: 0x01 gives the driver layout and 0x02 the
        /// workshop layout. Any other value builds no panel and writes nothing, but
        /// CreateCardDownloadScreen still disposes the old panel.
        /// </summary>
        private byte cardType;
        #endregion

        #region CREATORS
        GetControls controls = new GetControls();
        Functions f = new Functions();
        #endregion

        #region CONSTUCTOR
        public DisplayCardDownload(Form1 mF, Color cardTypeColor, byte cardType)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
            this.cardType = cardType;
        }
        #endregion

        #region Create User Screen
        public void CreateCardDownloadScreen(DownloadedCardData owner)
        {
            // Frees the control at index 1 of displayTable so the new panel can take its cell. If
            // there are fewer than two controls, the indexer throws and the empty catch swallows
            // it.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            switch (cardType)
            {
                case 0x01: CardDownloadDriver(owner); break;
                case 0x02: CardDownloadWorkshop(owner); break;
            }
        }
        #region Workshop Card
        /// <summary>
        /// Only checks owner.cardDownloadWorkshop for null here. Its value reaches the textbox in
        /// row 0 later, through WriteCardDownload.
        /// </summary>
        private void CardDownloadWorkshop(DownloadedCardData owner)
        {
            if (owner.cardDownloadWorkshop != null)
            {
                cardDownloadTable = controls.GetTableLayout(2, 7, 50, 50);
                cardDownloadTable.Controls.Add(controls.GetLabel(noOfCalibrationSinceDownload, AnchorStyles.Left), 0, 0);
                textbox = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                cardDownloadTable.Controls.Add(textbox, 1, 0);
            }
            else
            {
                cardDownloadTable = controls.GetTableLayout(1, 1, 100);
                cardDownloadTable.Controls.Add(controls.GetLabel(cardDownloadCanNotFound, AnchorStyles.None), 0, 0);
            }
            // Column 1, row 0 is the cell emptied by the dispose step in CreateCardDownloadScreen.
            mainForm.displayTable.Controls.Add(cardDownloadTable, 1, 0);
        }
        #endregion

        #region Driver Card
        /// <summary>
        /// Same shape as the workshop branch, but it tests owner.cardDownload and labels the row
        /// lastCardDownload.
        /// </summary>
        private void CardDownloadDriver(DownloadedCardData owner)
        {
            if (owner.cardDownload != null)
            {
                cardDownloadTable = controls.GetTableLayout(2, 7, 50, 50);
                cardDownloadTable.Controls.Add(controls.GetLabel(lastCardDownload, AnchorStyles.Left), 0, 0);
                textbox = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                cardDownloadTable.Controls.Add(textbox, 1, 0);
            }
            else
            {
                cardDownloadTable = controls.GetTableLayout(1, 1, 100);
                cardDownloadTable.Controls.Add(controls.GetLabel(cardDownloadCanNotFound, AnchorStyles.None), 0, 0);
            }
            mainForm.displayTable.Controls.Add(cardDownloadTable, 1, 0);
        }
        #endregion
        #endregion

        #region DATA
        public void WriteCardDownload(DownloadedCardData owner)
        {
            switch (cardType)
            {
                // Driver cards show lastCardDownload through TimeReal, and workshop cards show
                // noOfCalibrationSinceDownload through Byte2Int. The matching owner field must be
                // non-null, or the read throws.
                case 0x01: textbox.Text = f.TimeReal(owner.cardDownload.lastCardDownload); break;
                case 0x02: textbox.Text = f.Byte2Int(owner.cardDownloadWorkshop.noOfCalibrationSinceDownload); break;
            }
        }
        #endregion
    }
}
