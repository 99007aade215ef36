/*
 * Opens a sample, or a cut copy of one, on a shown form and expands its whole tree. It then raises
 * the tree's protected click handler by reflection for each node in pre-order. After each click it
 * flattens every text in displayTable's second control into one string, keyed by the node's
 * FullPath. The theory checks that each listed path's screen contains a fragment. The fact checks
 * that a truncated driver file still builds the same node paths as the full one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SmartCardCleaner.Tests
{
    /// <summary>
    /// Clicks every node of the open file's tree and reads what the screen beside it shows.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Yields the control's own Text, then every subitem of a ListView's items (subitem 0 is
        /// the item's text), then recurses into child controls, so nested panels are included.
        /// </summary>
        static IEnumerable<string> Texts(Control control)
        {
            yield return control.Text;
            if (control is ListView list)
                foreach (ListViewItem item in list.Items)
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                        yield return subItem.Text;
            foreach (Control child in control.Controls)
                foreach (string text in Texts(child))
                    yield return text;
        }

        /// <summary>
        /// Pre-order walk: each node comes before its children, at any depth.
        /// </summary>
        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>
        /// The text of the screen each node opens, by the node's path; the handlers find the node
        /// under the mouse, so the form is shown and every node is clicked inside its bounds.
        /// </summary>
        static Dictionary<string, string> Screens(string file)
        {
            Form1 form = TestFiles.Open(file);
            form.Show();
            TreeView tree = (TreeView)form.displayTable.GetControlFromPosition(0, 0);
            // Expanding first makes every child node visible, so its Bounds point into the tree.
            tree.ExpandAll();
            // OnNodeMouseClick is protected, hence NonPublic; invoking it raises NodeMouseClick as
            // a real click would.
            MethodInfo click = typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Dictionary<string, string> screens = new Dictionary<string, string>();
            // The walk runs over a list taken before any click.
            foreach (TreeNode node in Nodes(tree.Nodes).ToList())
            {
                // The offset of 2 puts the point just inside the node's bounds; a node at (19, 36)
                // is clicked at (21, 38).
                click.Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2) });
                // Index 0 is the tree and index 1 the screen beside it; with only the tree present
                // the entry is empty. Joining with | lets one fragment span adjacent texts.
                screens[node.FullPath] = form.displayTable.Controls.Count > 1 ? string.Join("|", Texts(form.displayTable.Controls[1])) : "";
            }
            form.Close();
            return screens;
        }

        /// <summary>
        /// Each entry is "node path=fragment". Paths use the tree's backslash separator, and the
        /// path must exist or the lookup throws.
        /// </summary>
        [Theory]
        [InlineData("driver_card.ddd", "ICC=Giesecke & Devrient GmbH", "IC=1A2B3C4D", "Application Identification=84",
            "Card certificate=8A 6F 07 4C", "CA certificate=94 EF 31 54", @"Identification\Card identification=09.01.2029",
            @"Identification\Card holder identification=15.03.1985", "Card Download=14.03.2024  07:55",
            "Driving licence info=CA123456", "Events Data=12.03.2024  09:32", "Faults Data=VU not activated",
            "Driver Activity Data=08 March 2024", "Vehicles used=511420", "Places=HR", "Current usage=NFX-456",
            "Control Activity data=HK12345678901 1 0 0", "Specific conditions=12.03.2024  13:40")]
        [InlineData("workshop_card.ddd", @"Identification\Card holder identification=Gyor, Ipari ut 12.",
            "Card Download=Number of Calibrations|2", "Calibration=315/80 R22.5", "Control Activity data=cannot be found",
            "Specific conditions=No record found")]
        [InlineData("vu.ddd", @"Overview\General=14.03.2024  08:30", @"Overview\Company locks=Duna Logisztika Kft.",
            @"Overview\Control activities=28.02.2024  09:15", "Activities=245310", @"Events and faults\Faults=VU operating system fault",
            @"Events and faults\Events=Insertion of a non valid card", @"Events and faults\Overspeeding=97",
            @"Events and faults\Time adjustments=20.02.2024  10:00", "Detailed speed=11.03.2024",
            @"Technical data\General=7716049", @"Technical data\Calibrations=WMA06XZZ1RM123456")]
        public void EveryNodeOpensItsScreen(string file, params string[] expected)
        {
            Dictionary<string, string> screens = Screens(file);

            // Splitting into at most 2 parts keeps any later '=' in the fragment. "Card
            // Download=Number of Calibrations|2" gives the key "Card Download" and the fragment
            // "Number of Calibrations|2".
            foreach (string[] pair in expected.Select(e => e.Split(new[] { '=' }, 2)))
                Assert.True(screens[pair[0]].Contains(pair[1]), pair[0] + " shows: " + screens[pair[0]]);
        }

        [Fact]
        public void ADriverCardFileThatEndsBeforeItsHolderOpensEveryScreen()
        {
            // The cut file's path is absolute, so it stays readable after Screens switches to a
            // fresh working folder.
            string cut = Path.Combine(TestFiles.NewWorkingFolder(), "cut.ddd");
            // 589 is where the identification block (05 20 00) begins.
            File.WriteAllBytes(cut, File.ReadAllBytes(TestFiles.Data("driver_card.ddd")).Take(589).ToArray());

            Dictionary<string, string> screens = Screens(cut);

            // Keys are compared as sequences, so the same paths must appear in the same order.
            Assert.Equal(Screens("driver_card.ddd").Keys, screens.Keys);
        }
    }
}
