using System;
using System.Windows.Forms;

namespace SmartCardCleaner
{
    static class Program
    {
        /// <summary>
        /// Ana uygulama penceresi.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            // PDFsharp has no font resolver of its own outside Windows.
            PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            Application.Run(new Form1());
        }
    }
}
