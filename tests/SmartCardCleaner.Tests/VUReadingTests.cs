/*
 * Reads vu.ddd with DownloadedVUData and a throwaway Form1, bypassing the main window. It checks
 * how many records each block filled and the type bytes of the fault and event records. A cut copy
 * of the file must keep the records of blocks before the cut and leave vuIdentification null.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SmartCardCleaner.Tests
{
    /// <summary>
    /// The VU reader's block walk and the records that each block gives the screens.
    /// </summary>
    public class VUReadingTests
    {
        /// <summary>
        /// This does not create a working folder, so each test calls NewWorkingFolder before
        /// reading.
        /// </summary>
        static DownloadedVUData Read(string path)
        {
            DownloadedVUData vu = new DownloadedVUData(new Form1());
            vu.ReadVUDownloadedData(path);
            return vu;
        }

        [Fact]
        public void EveryBlockOfTheFileIsRead()
        {
            TestFiles.NewWorkingFolder();
            DownloadedVUData vu = Read(TestFiles.Data("vu.ddd"));

            Assert.Equal(2, vu.companyLocks.Length);
            Assert.Equal(2, vu.controlActivities.Length);
            Assert.Equal(2, vu.activityDays.Count);
            // Fault and event records are compared by their type bytes, in file order.
            Assert.Equal(new byte[] { 0x31, 0x35 }, vu.faults.Select(r => r.faultType));
            Assert.Equal(new byte[] { 0x01, 0x08 }, vu.events.Select(r => r.eventType));
            Assert.Equal(2, vu.overSpeeds.Length);
            Assert.Equal(2, vu.timeAdjustments.Length);
            Assert.Equal(5, vu.detailesSpeeds.Length);
            Assert.NotNull(vu.vuIdentification);
            Assert.Equal(2, vu.calibrations.Length);
        }

        [Fact]
        public void AFileCutInsideABlockKeepsTheBlocksBeforeIt()
        {
            string folder = TestFiles.NewWorkingFolder();
            string cut = Path.Combine(folder, "cut.ddd");
            // 2400 lies inside the detailed speed block (0x76 0x04 at 2324).
            File.WriteAllBytes(cut, File.ReadAllBytes(TestFiles.Data("vu.ddd")).Take(2400).ToArray());

            DownloadedVUData vu = Read(cut);

            // The test expects the events records to survive the cut and the identification to
            // stay unset.
            Assert.Equal(2, vu.events.Length);
            Assert.Null(vu.vuIdentification);
        }
    }
}
