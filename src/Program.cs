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
            Application.Run(new Form1());
        }
    }
}
