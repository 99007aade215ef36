/*
 * Opens sample downloads through the main window with TestFiles.Open and checks the status bar
 * text, the count of top-level menu items and what sits in the first cell of the display tables.
 * The last test opens a second file on the same form, then returns to the start screen.
 */
using Xunit;

namespace SmartCardCleaner.Tests
{
    public class OpenFileTests
    {
        [Fact]
        public void DriverCardShowsTheHolderAndItsTree()
        {
            Form1 form = TestFiles.Open("driver_card.ddd");

            Assert.Equal("ISTVAN KOVACS / H1234567890123 0 0", form.statusBarLabel.Text);
            // With a file open, the menu strip is expected to hold three top-level items.
            Assert.Equal(3, form.menuStrip1.Items.Count);
            Assert.IsType<System.Windows.Forms.TreeView>(form.displayTable.GetControlFromPosition(0, 0));
        }

        [Fact]
        public void VUFileShowsTheVehicle()
        {
            Form1 form = TestFiles.Open("vu.ddd");

            Assert.Equal("ABC-123 / WMA06XZZ1RM123456", form.statusBarLabel.Text);
        }

        [Fact]
        public void HomeLeavesOneFileMenuAndTheStartScreen()
        {
            Form1 form = TestFiles.Open("vu.ddd");
            // A second file opened on the same form must still leave three items.
            form.OpenFile(TestFiles.Data("workshop_card.ddd"));
            Assert.Equal(3, form.menuStrip1.Items.Count);

            // Returning to the start screen drops the menu to two items and clears the status bar.
            form.CreateMainScreen(false);

            Assert.Equal(2, form.menuStrip1.Items.Count);
            Assert.Same(form.mainMenuTable, form.tableLayoutPanel1.GetControlFromPosition(0, 0));
            Assert.Equal("", form.statusBarLabel.Text);
        }
    }
}
