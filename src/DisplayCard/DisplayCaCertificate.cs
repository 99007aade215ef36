/*
 * Shows a CA certificate as hex text on the main form. CreateCertificateScreen replaces the
 * control at displayTable's second position with a one-row table holding a label and a multiline
 * box. A WriteCertificate overload then fills that box through f.Byte2Hex. The screen must be
 * created first, because both overloads write to the textbox it assigns.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.DataTypes_;


namespace SmartCardCleaner.DisplayCard
{
    class DisplayCaCertificate
    {
        Form1 mainForm;
        Color cardTypeColor;

        TableLayoutPanel certificateTable;
        TextBox textbox;

        GetControls controls = new GetControls();
        Functions f = new Functions();

        CACertificate_ caCertificate = new CACertificate_();

        public DisplayCaCertificate(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor=cardTypeColor;
        }

        public void CreateCertificateScreen()
        {
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            certificateTable = controls.GetTableLayout(2, 1, new float[] { 50F, 50F });

            certificateTable.Controls.Add(controls.GetLabel(LanguageCard.cardCaCertificate.caCertificate, AnchorStyles.Left),0,0);
            textbox = controls.GetMultilineTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            certificateTable.Controls.Add(textbox, 1, 0);

            mainForm.displayTable.Controls.Add(certificateTable, 1, 0);
        }

        public void WriteCertificate()
        {
            textbox.Text = f.Byte2Hex(caCertificate.caCertificate);
        }
        /// <summary>
        /// Renders the certificate held by the passed download rather than this instance's own
        /// caCertificate field.
        /// </summary>
        public void WriteCertificate(DownloadedCardData parentClass)
        {
            textbox.Text = f.Byte2Hex(parentClass.caCertificate.caCertificate);
        }
    }
}
