using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PdfSharp.Pdf;
using Xunit;

namespace SmartCardCleaner.Tests
{
    /// <summary>
    /// The documents that "Save as PDF" writes, read back with pdftotext.
    /// </summary>
    public class PdfTests
    {
        static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
                System.Array.ConvertAll(arguments, a => a.GetType()), null).Invoke(target, arguments);
        }

        /// <summary>
        /// Puts an xdg-open first on the PATH that only writes down the file it was asked to show,
        /// in place of the desktop's viewer.
        /// </summary>
        static string RecordViewer(string folder)
        {
            string script = Path.Combine(folder, "xdg-open");
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" > \"" + folder + "/shown\"\n");
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            System.Environment.SetEnvironmentVariable("PATH", folder + ":" + System.Environment.GetEnvironmentVariable("PATH"));
            return Path.Combine(folder, "shown");
        }

        static string Text(string pdf, string options = "")
        {
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", options + "\"" + pdf + "\" -")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        [Fact]
        public void CardPdfHoldsTheHolder()
        {
            string folder = TestFiles.NewWorkingFolder();
            string pdf = Path.Combine(folder, "card.pdf");
            string shown = RecordViewer(folder);
            DownloadedCardData card = new DownloadedCardData(new Form1());
            card.ReadCardDownloadedData(TestFiles.Data("driver_card.ddd"));

            Call(card, "CreatePDF", pdf);

            Assert.Contains("KOVACS", Text(pdf));
            for (int i = 0; i < 50 && !File.Exists(shown); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(pdf, File.ReadAllText(shown).Trim());
        }

        [Fact]
        public void VUPdfHoldsTheVehicle()
        {
            string pdf = Path.Combine(TestFiles.NewWorkingFolder(), "vu.pdf");
            DownloadedVUData vu = new DownloadedVUData(new Form1());
            vu.ReadVUDownloadedData(TestFiles.Data("vu.ddd"));

            ((PdfDocument)Call(vu, "CreatePDF")).Save(pdf);

            string text = Text(pdf);
            Assert.Contains("WMA06XZZ1RM123456", text);
            Assert.Contains("Duna Logisztika Kft.", text);
        }

        /// <summary>
        /// The whole-download PDF of a VU file made of the given bytes.
        /// </summary>
        static string VUPdf(byte[] file)
        {
            string folder = TestFiles.NewWorkingFolder();
            File.WriteAllBytes(Path.Combine(folder, "vu.ddd"), file);
            DownloadedVUData vu = new DownloadedVUData(new Form1());
            vu.ReadVUDownloadedData(Path.Combine(folder, "vu.ddd"));
            ((PdfDocument)Call(vu, "CreatePDF")).Save(Path.Combine(folder, "vu.pdf"));
            return Path.Combine(folder, "vu.pdf");
        }

        [Fact]
        public void VUPdfWithoutOverviewHoldsTheOtherBlocks()
        {
            // The overview block ends at 881, where the first activities block starts.
            string pdf = VUPdf(File.ReadAllBytes(TestFiles.Data("vu.ddd")).Skip(881).ToArray());

            Assert.Contains("Tacho Szerviz Kft.", Text(pdf));
        }

        [Fact]
        public void SixteenTimeAdjustmentsStayAboveTheFooter()
        {
            byte[] vu = File.ReadAllBytes(TestFiles.Data("vu.ddd"));
            // The blocks up to the events one, whose time adjustment count is at 1999 and its
            // 98-byte records at 2000; the first record is taken 16 times.
            byte[] file = vu.Take(1999).Concat(new byte[] { 16 })
                .Concat(Enumerable.Repeat(vu.Skip(2000).Take(98), 16).SelectMany(r => r))
                .Concat(vu.Skip(2196).Take(128)).ToArray();

            // Only the part of each page above the footer line at 790 is read.
            string body = Text(VUPdf(file), "-x 0 -y 0 -W 600 -H 790 ");

            Assert.Equal(16, Regex.Matches(body, "Gyor, Ipari ut 12").Count);
        }

        [Fact]
        public void PickingTheFirstDayOpensTheSaveDialogOfItsReport()
        {
            Form1 form = TestFiles.Open("vu.ddd");
            ToolStripMenuItem pdf = (ToolStripMenuItem)((ToolStripMenuItem)form.menuStrip1.Items[2]).DropDownItems[0];
            ToolStripComboBox days = ((ToolStripMenuItem)pdf.DropDownItems[1]).DropDownItems.OfType<ToolStripMenuItem>()
                .SelectMany(item => item.DropDownItems.OfType<ToolStripComboBox>()).Single();
            // Cancels the save dialog that the report opens.
            bool dialogShown = false;
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open != form).ToList())
                {
                    dialogShown = true;
                    dialog.Close();
                }
            };
            timer.Start();

            days.SelectedIndex = 0;

            timer.Stop();
            Assert.True(dialogShown);
        }
    }
}
