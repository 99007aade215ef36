using System;
using System.IO;
using Xunit;

// Opening a file stores its download in parsAnalyserDatabase.sqlite of the working folder, which
// each test swaps for a fresh copy: the tests must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartCardCleaner.Tests
{
    static class TestFiles
    {
        static readonly string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        static TestFiles()
        {
            PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }

        public static string Data(string name)
        {
            return Path.Combine(baseDirectory, "data", name);
        }

        /// <summary>
        /// A new working folder holding a copy of the shipped, empty database.
        /// </summary>
        public static string NewWorkingFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(baseDirectory, "parsAnalyserDatabase.sqlite"), Path.Combine(folder, "parsAnalyserDatabase.sqlite"));
            Environment.CurrentDirectory = folder;
            return folder;
        }

        /// <summary>
        /// Opens a sample through the main window, as File > Open does.
        /// </summary>
        public static Form1 Open(string name)
        {
            NewWorkingFolder();
            Form1 form = new Form1();
            form.OpenFile(Data(name));
            return form;
        }
    }
}
