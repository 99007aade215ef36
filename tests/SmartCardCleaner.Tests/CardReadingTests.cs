/*
 * Reads sample card files and checks which sections come out null, empty or filled. It also checks
 * that a file cut partway through keeps the blocks read before the cut, that a card whose kind
 * byte is 4 opens without a tree, and that raw name bytes decode to the expected text. Each test
 * starts from a new working folder, so no test depends on files written by another.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SmartCardCleaner.Tests
{
    /// <summary>
    /// The card reader's rules that the screens rest on: the *RecordControl checks keep only the
    /// records that hold data, and the card kind decides whether a driver or a workshop holder is read.
    /// </summary>
    public class CardReadingTests
    {
        /// <summary>
        /// Only ReadCardDownloadedData runs and no screen is built, so the asserts see the parsed
        /// fields alone.
        /// </summary>
        static DownloadedCardData Read(string file)
        {
            TestFiles.NewWorkingFolder();
            DownloadedCardData card = new DownloadedCardData(new Form1());
            card.ReadCardDownloadedData(TestFiles.Data(file));
            return card;
        }

        [Fact]
        public void DriverCardKeepsTheFilledRecordsOfADriver()
        {
            DownloadedCardData card = Read("driver_card.ddd");

            Assert.NotNull(card.driverCardHolder);
            Assert.Null(card.workshopCardHolder);
            Assert.Null(card.calibrations);
            // Events are compared by type in file order: exactly two, 0x08 then 0x07.
            Assert.Equal(new byte[] { 0x08, 0x07 }, card.events.Select(e => e.eventType));
            Assert.Equal(new byte[] { 0x31, 0x35 }, card.faults.Select(e => e.faultType));
            Assert.Equal(3, card.vehiclesUsed.Count);
            Assert.Equal(8, card.places.Count);
            Assert.Equal(4, card.specificConditions.Count);
        }

        [Fact]
        public void WorkshopCardKeepsTheFilledRecordsOfAWorkshop()
        {
            DownloadedCardData card = Read("workshop_card.ddd");

            Assert.NotNull(card.workshopCardHolder);
            Assert.Null(card.driverCardHolder);
            Assert.Null(card.cardDownload);
            // The workshop file keeps two calibrations, with purposes 1 and 4 in that order. On
            // the driver file this list is null.
            Assert.Equal(new byte[] { 1, 4 }, card.calibrations.Select(c => c.calibrationPurpose));
            Assert.Single(card.events);
            Assert.Single(card.faults);
            Assert.Equal(2, card.vehiclesUsed.Count);
            Assert.Equal(4, card.places.Count);
            // Empty rather than Null: the list exists on the workshop card but holds no record.
            Assert.Empty(card.specificConditions);
        }

        [Fact]
        public void ACardFileCutInsideABlockKeepsTheBlocksBeforeIt()
        {
            string cut = Path.Combine(TestFiles.NewWorkingFolder(), "cut.ddd");
            // 2300 lies inside the faults block (05 03 00 at 2205).
            File.WriteAllBytes(cut, File.ReadAllBytes(TestFiles.Data("driver_card.ddd")).Take(2300).ToArray());
            DownloadedCardData card = new DownloadedCardData(new Form1());

            card.ReadCardDownloadedData(cut);

            // The events block lies wholly before byte 2300 and keeps its two records. The faults
            // block is cut, so faults stays null.
            Assert.Equal(2, card.events.Count);
            Assert.Null(card.faults);
        }

        [Fact]
        public void ACompanyCardOpensWithoutATree()
        {
            string file = Path.Combine(TestFiles.NewWorkingFolder(), "company.ddd");
            byte[] bytes = File.ReadAllBytes(TestFiles.Data("driver_card.ddd"));
            // The application identification block (05 01 00 at 43): its first data byte is the card kind.
            bytes[48] = 4;
            File.WriteAllBytes(file, bytes);
            Form1 form = new Form1();

            form.OpenFile(file);

            // The file still opens: the status text stays empty and column 0 has no tree. A third
            // menu item, the file's menu after File and Help, is added.
            Assert.Equal("", form.statusBarLabel.Text);
            Assert.Null(form.displayTable.GetControlFromPosition(0, 0));
            Assert.Equal(3, form.menuStrip1.Items.Count);
        }

        /// <summary>
        /// Each byte array is paired with the text it must decode to. Name and
        /// VehicleRgistrationNumber must both give that text in element 1 of their result.
        /// </summary>
        [Theory]
        [InlineData(new byte[] { 0x09, 0xDD, 0x4C, 0xDE, 0x45, 0xD0 }, "İLŞEĞ")]
        [InlineData(new byte[] { 0x10, 0xAA, 0x54, 0x45, 0xC3, 0xDE }, "ȘTEĂȚ")]
        [InlineData(new byte[] { 0x50, 0xE9, 0xF7, 0xE1, 0xEE }, "ИВАН")]
        [InlineData(new byte[] { 0x55, 0xE9, 0xF7, 0xA6, 0xEE }, "ИВіН")]
        public void ANameIsDecodedInItsCodePage(byte[] name, string text)
        {
            Assert.Equal(text, new Functions().Name(name)[1]);
            Assert.Equal(text, new Functions().VehicleRgistrationNumber(name)[1]);
        }
    }
}
