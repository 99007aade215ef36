using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
                    System.Array.ConvertAll(arguments, a => a.GetType()), null).Invoke(target, arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException is Win32Exception)
            {
                // The PDF is saved before it is handed to the desktop's viewer, which Mono 6.8
                // cannot start for a document.
                return null;
            }
        }

        static string Text(string pdf)
        {
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        [Fact]
        public void CardPdfHoldsTheHolder()
        {
            string pdf = Path.Combine(TestFiles.NewWorkingFolder(), "card.pdf");
            DownloadedCardData card = new DownloadedCardData(new Form1());
            card.ReadVUDownloadedData(TestFiles.Data("driver_card.ddd"));

            Call(card, "CreatePDF", pdf);

            Assert.Contains("KOVACS", Text(pdf));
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
    }
}
