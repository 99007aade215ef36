/*
 * Shows one vehicle-unit specific-condition record at a time in a group box placed in column 1 of
 * the parent's sub-activity table. CreateSpecificConditionScreen clears the previous sub-panel and
 * builds a record selector plus two text boxes; changing the selector calls WriteSpecificCondition
 * for the chosen record. Creation writes no record, so the boxes stay empty until the selector
 * changes or a caller invokes WriteSpecificCondition.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayVUSpecificCondition
    {
        DisplayActivities parentClass;
        Color vuColor;

        TableLayoutPanel specificConditionTable;
        NumericUpDown recordNo;
        Label info;

        TextBox[] textboxes = new TextBox[2];

        GetControls controls = new GetControls();
        Functions f = new Functions();

        public DisplayVUSpecificCondition(DisplayActivities ownerClass, Color downloadColor)
        {
            parentClass = ownerClass;
            vuColor = downloadColor;
        }

        public void CreateSpecificConditionScreen()
        {
            try
            {
                // Removes the earlier sub-panel; when none exists the lookup throws and the empty
                // catch ignores it.
                parentClass.subActivityTable.Controls[1].Dispose();
            }
            catch { }

            GroupBox gB = new GroupBox();
            gB.Text = Language.vuActivitySpecificCondition.specificConditionData;
            gB.Dock = DockStyle.Fill;

            specificConditionTable = controls.GetTableLayout(2,9,new float[] {50,50});

            info = controls.GetLabel("", AnchorStyles.Left);
            specificConditionTable.Controls.Add(info, 0, 0);

            recordNo = controls.GetNumericUpDown("1", parentClass.specificConditions.Length, 1, AnchorStyles.Right);
            recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
            specificConditionTable.Controls.Add(recordNo, 1, 0);

            specificConditionTable.Controls.Add(controls.GetLabel(Language.vuActivitySpecificCondition.entryTime, AnchorStyles.Left), 0, 1);
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            specificConditionTable.Controls.Add(textboxes[0], 1, 1);

            specificConditionTable.Controls.Add(controls.GetLabel(Language.vuActivitySpecificCondition.specificConditionType, AnchorStyles.Left), 0, 2);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
            specificConditionTable.Controls.Add(textboxes[1], 1, 2);

            gB.Controls.Add(specificConditionTable);
            parentClass.subActivityTable.Controls.Add(gB, 1, 0);
        }

        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            // The selector counts from 1 while the array is zero-based, so a value of 3 reads
            // specificConditions[2].
            WriteSpecificCondition((int)recordNo.Value - 1);
        }

        /// <summary>
        /// index must lie between 0 and specificConditions.Length - 1; any other value throws when
        /// the array is read.
        /// </summary>
        public void WriteSpecificCondition(int index)
        {
            // Example: index 2 with five records appends "3(5)" to the record-number label.
            info.Text = Language.vuActivitySpecificCondition.specificConditionNumber + (index + 1).ToString() + "(" +  parentClass.specificConditions.Length.ToString() + ")";
            textboxes[0].Text = f.TimeReal(parentClass.specificConditions[index].entryTime);
            textboxes[1].Text = f.SpecificConditionType(parentClass.specificConditions[index].specificConditionType);
        }

    }
}
