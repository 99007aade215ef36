/*
 * Opens a small modal tool window at the mouse cursor, holding the three labels "nat", "geo" and
 * "wild" beside an Ok button that closes it. The call blocks until the window is closed.
 */
using SmartCardCleaner;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayVU
{
    public static class CustomDialog
    {
        public static void ShowDialog(string caption, Form1 context)
        {
            Form prompt = new Form() { Width = 500, Height = 100, Text = caption, FormBorderStyle = FormBorderStyle.FixedToolWindow };

            GetControls controls = new GetControls();

            TableLayoutPanel table = controls.GetTableLayout(2, 1, new float[] { 10, 90 });

            TableLayoutPanel innerTable = controls.GetTableLayout(1, 3, new float[] { 100 }, new float[] {33.3f, 33.3f, 33.3f });

            innerTable.Controls.Add(controls.GetLabel("nat", AnchorStyles.Left), 0, 0);
            innerTable.Controls.Add(controls.GetLabel("geo", AnchorStyles.Left), 0, 1);
            innerTable.Controls.Add(controls.GetLabel("wild", AnchorStyles.Left), 0, 2);

            Button OK = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 70 };
            OK.Click += (sender, e) => { prompt.Close(); };

            table.Controls.Add(innerTable, 1, 0);
            table.Controls.Add(OK ,0, 0);

            prompt.Controls.Add(table);
                        
            prompt.StartPosition = FormStartPosition.Manual;
            // A manual start position makes the form use this screen point, the cursor's current
            // position, as its top-left corner.
            prompt.Location = new Point(Cursor.Position.X, Cursor.Position.Y);

            prompt.ShowDialog(context);
            // Close does not dispose a form shown with ShowDialog, so it is disposed here after
            // the dialog returns.
            prompt.Dispose();
        }
    }
}
