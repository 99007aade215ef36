/*
 * Shows a vehicle unit's company lock records one at a time in the main form's display table.
 * CreateCompanyLocksScreen replaces the display table's second control with a grid of labels, a
 * record selector and text boxes, or with a not-found label when the parent holds no locks. The
 * boxes stay empty until WriteCompanyLock fills them from one lock. The parent writes record 0
 * right after building the screen, and after that the selector's ValueChanged handler rewrites the
 * boxes for each chosen record. The selector, the info label and the boxes are fields so that the
 * writer can reach controls the screen method created.
 */
using SmartCardCleaner.DataTypes_;
using SmartCardCleaner.Language;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayCompanyLocks
    {
        Form1 mainForm;
        DownloadedVUData parentClass;
        Color vuColor;
        GetControls controls = new GetControls();
        Functions f = new Functions();

        TableLayoutPanel companyLockTable;
        NumericUpDown recordNo;
        Label info;
        /// <summary>
        /// Slots 0 and 1 hold the lock-in and lock-out times, 2 the company name, 3 the address, 4
        /// the card type, 5 the issuing state and 6 the card number. WriteCompanyLock depends on
        /// this order.
        /// </summary>
        TextBox[] textboxes = new TextBox[7];

        public DisplayCompanyLocks(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf;
            parentClass = pF;
            vuColor = downloadColor;
        }
        public void CreateCompanyLocksScreen()
        {
            try
            {
                // If there is no second control the indexer throws, and the empty catch lets the
                // screen still be built.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            if (parentClass.companyLocks != null)
            {
                // Of the nine rows, row 0 holds the info label and the selector, rows 1 to 3 hold
                // the times, name and address, row 4 holds a heading label with no value, and rows
                // 5 to 7 hold the card fields. Row 8 gets no control.
                companyLockTable = controls.GetTableLayout(2, 9, new float[]{ 50f, 50f });

                info = controls.GetLabel("", AnchorStyles.Left);
                companyLockTable.Controls.Add(info, 0, 0);


                // The selector's value is treated as a one-based record number, and the handler
                // subtracts one to index companyLocks.
                recordNo = controls.GetNumericUpDown("1", parentClass.companyLocks.Length, 1, AnchorStyles.Right);
                recordNo.ValueChanged += recordNo_ValueChanged;
                companyLockTable.Controls.Add(recordNo, 1, 0);

                companyLockTable.Controls.Add(
                    controls.GetLabel(vuCompanyLock.lockInOutTime, AnchorStyles.Left), 0, 1);
                // The in and out times share one cell through a nested two-column panel with zero
                // margin, so the pair lines up with the single-box rows.
                TableLayoutPanel panel = controls.GetTableLayout(2, 1, new float[] { 50f, 50f });
                panel.Margin = new Padding(0);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[0].TextAlign = HorizontalAlignment.Center;
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[1].TextAlign = HorizontalAlignment.Center;
                panel.Controls.Add(textboxes[0], 0, 0);
                panel.Controls.Add(textboxes[1], 1, 0);
                companyLockTable.Controls.Add(panel, 1, 1);

                companyLockTable.Controls.Add(
                   controls.GetLabel(vuCompanyLock.companyName, AnchorStyles.Left), 0, 2);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                companyLockTable.Controls.Add(textboxes[2], 1, 2);

                companyLockTable.Controls.Add(
                   controls.GetLabel(vuCompanyLock.companyAddress, AnchorStyles.Left), 0, 3);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                companyLockTable.Controls.Add(textboxes[3], 1, 3);

                companyLockTable.Controls.Add(
                   controls.GetLabel(vuCompanyLock.companyCardInfo, AnchorStyles.Left), 0, 4);

                companyLockTable.Controls.Add(
                   controls.GetLabel(vuCompanyLock.cardType, AnchorStyles.Left), 0, 5);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[4].TextAlign = HorizontalAlignment.Center;
                companyLockTable.Controls.Add(textboxes[4], 1, 5);

                companyLockTable.Controls.Add(
                   controls.GetLabel(vuCompanyLock.issuingMemberState, AnchorStyles.Left), 0, 6);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[5].TextAlign = HorizontalAlignment.Center;
                companyLockTable.Controls.Add(textboxes[5], 1, 6);

                companyLockTable.Controls.Add(
                   controls.GetLabel(vuCompanyLock.cardNumber, AnchorStyles.Left), 0, 7);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                textboxes[6].TextAlign = HorizontalAlignment.Center;
                companyLockTable.Controls.Add(textboxes[6], 1, 7);
            }
            else
            {
                companyLockTable = controls.GetTableLayout(1, 1, new float[]{ 100f });
                companyLockTable.Controls.Add(
                    controls.GetLabel(vuCompanyLock.companyLockCannotFound, AnchorStyles.None), 0, 0);
            }
            // Whichever table either branch built goes into column 1, row 0 of the main display
            // table.
            mainForm.displayTable.Controls.Add(companyLockTable, 1, 0);
        }

        private void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteCompanyLock((int)recordNo.Value - 1);
        }

        /// <summary>
        /// The controls must already exist, so this only works after CreateCompanyLocksScreen ran
        /// with a non-null companyLocks; otherwise info and textboxes are null. The index must lie
        /// from 0 to Length - 1. For example, index 0 of 3 locks sets info to companyLockNumber
        /// followed by "1(3)".
        /// </summary>
        public void WriteCompanyLock(int currentLockIndex)
        {
            info.Text = vuCompanyLock.companyLockNumber + ( currentLockIndex + 1).ToString()+
                "("+parentClass.companyLocks.Length.ToString()+")";
            textboxes[0].Text = f.TimeReal(parentClass.companyLocks[currentLockIndex].lockInTime);
            textboxes[1].Text = f.TimeReal(parentClass.companyLocks[currentLockIndex].lockOutTime);
            // Name returns an array, and element 1 is the text shown for both the name and the
            // address.
            textboxes[2].Text = f.Name(parentClass.companyLocks[currentLockIndex].companyName)[1];
            textboxes[3].Text = f.Name(parentClass.companyLocks[currentLockIndex].companyAddress)[1];
            textboxes[4].Text = f.EquipmentType(parentClass.companyLocks[currentLockIndex].companyCardNumber.cardType);
            textboxes[5].Text = f.NationNumeric(parentClass.companyLocks[currentLockIndex].companyCardNumber.cardIssuingMemberState);
            // The card type both becomes the text in box 4 and selects how CardNumber formats the
            // number.
            textboxes[6].Text = f.CardNumber(parentClass.companyLocks[currentLockIndex].companyCardNumber.cardNumber, parentClass.companyLocks[currentLockIndex].companyCardNumber.cardType);
        }
    }
}
