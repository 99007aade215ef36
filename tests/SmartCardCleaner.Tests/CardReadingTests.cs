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
        static DownloadedCardData Read(string file)
        {
            TestFiles.NewWorkingFolder();
            DownloadedCardData card = new DownloadedCardData(new Form1());
            card.ReadVUDownloadedData(TestFiles.Data(file));
            return card;
        }

        [Fact]
        public void DriverCardKeepsTheFilledRecordsOfADriver()
        {
            DownloadedCardData card = Read("driver_card.ddd");

            Assert.NotNull(card.driverCardHolder);
            Assert.Null(card.workshopCardHolder);
            Assert.Null(card.calibrations);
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
            Assert.Equal(new byte[] { 1, 4 }, card.calibrations.Select(c => c.calibrationPurpose));
            Assert.Single(card.events);
            Assert.Single(card.faults);
            Assert.Equal(2, card.vehiclesUsed.Count);
            Assert.Equal(4, card.places.Count);
            Assert.Empty(card.specificConditions);
        }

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
