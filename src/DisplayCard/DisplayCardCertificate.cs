/*
 * Shows a card's certificate as hexadecimal text in a multiline box placed in the right-hand cell
 * of the main form's display table. CreateCertificateScreen must run first, because it creates the
 * text box that both WriteCertificate overloads fill. The overload taking DownloadedCardData
 * converts that object's certificate bytes with Byte2Hex.
 */
using System.Windows.Forms;
using SmartCardCleaner.DataTypes_;
using System.Drawing;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayCardCertificate
    {
        Form1 mainForm;
        TextBox textbox;
        private CardCertificate_ cardCertificate = new CardCertificate_();
        private TableLayoutPanel certificateTable;
        private GetControls controls = new GetControls();
        private Functions f = new Functions();
        private Color cardTypeColor;
        
        public DisplayCardCertificate(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateCertificateScreen()
        {

            try
            {
                // Disposing the control at index 1 also removes it from displayTable. If there is
                // no such control, the indexer throws and the empty catch lets the new screen be
                // built anyway.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {
            }

            certificateTable = controls.GetTableLayout(2, 1, new float[] { 50, 50 });
            certificateTable.Controls.Add(controls.GetLabel(LanguageCard.cardCardCertificate.cardCertificate, AnchorStyles.Left), 0, 0);
            textbox = controls.GetMultilineTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            certificateTable.Controls.Add(textbox, 1, 0);
            
            mainForm.displayTable.Controls.Add(certificateTable, 1, 0);

        }

        public void WriteCertificate()
        {
            textbox.Text = f.Byte2Hex(cardCertificate.cardCertificate);
        }

        public void WriteCertificate(DownloadedCardData parentClass)
        {
            textbox.Text = f.Byte2Hex(parentClass.cardCertificate.cardCertificate);
        }

    }
}
