/*
 * Builds the company-activity screen in the right-hand cell of the main form's display table and
 * shows one CompanyActivityData_ record at a time from a list. noOfCompanyActivities must be set
 * before CreateCompanyActivityDataScreen runs. It decides whether the screen gets nine value boxes
 * and a record selector, or only a not-found label. WriteCompanyActivityData is called directly or
 * from the selector's ValueChanged handler. It converts the chosen record's raw fields to text
 * through Functions and writes them into the boxes, so it needs the controls that screen creation
 * made.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayCompanyActivityData
    {
        Form1 mainForm;
        /// <summary>
        /// One box per shown field. Indices 0 to 8 map in order to activity type, activity time,
        /// card type, issuing state, card number, nation, registration number, download period
        /// begin and download period end.
        /// </summary>
        TextBox[] textboxes = new TextBox[9];
        private List<CompanyActivityData_> companyActivities = new List<CompanyActivityData_>();
        private TableLayoutPanel companyActivityTable;
        private GetControls controls = new GetControls();
        private Functions f = new Functions();
        private NumericUpDown recordNo;
        /// <summary>
        /// Created in both branches of screen creation. It holds either the not-found message or
        /// the record-number line that WriteCompanyActivityData rewrites on every call.
        /// </summary>
        private Label info;
        /// <summary>
        /// Public so the caller can set it before the screen is built. Zero selects the not-found
        /// layout, and the value is also shown in brackets after the current record number.
        /// </summary>
        public int noOfCompanyActivities = 0;
        private Color cardTypeColor;

        public DisplayCompanyActivityData(Form1 mF, Color cardTypeColor)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
        }

        public void CreateCompanyActivityDataScreen()
        {
            // Frees whatever screen occupies displayTable's second slot. When there is none, the
            // out-of-range exception is ignored.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch
            {
            }

            // Labels go in column 0 and values in column 1. Rows 3 and 7 hold only section
            // headings with no value box beside them.
            companyActivityTable = controls.GetTableLayout(2, 13, new float[] { 50, 50 });

            if (noOfCompanyActivities != 0)
            {
                // Record numbers in the selector are one-based, and its handler subtracts 1 to get
                // the list index. Nothing is written into the boxes here; they stay empty until
                // WriteCompanyActivityData runs.
                recordNo = controls.GetNumericUpDown("1", noOfCompanyActivities, 1, AnchorStyles.Right);
                recordNo.ValueChanged += new EventHandler(recordNo_ValueChanged);
                companyActivityTable.Controls.Add(recordNo, 1, 0);

                info = controls.GetLabel("", AnchorStyles.Left);
                companyActivityTable.Controls.Add(info, 0, 0);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.companyActivityType, AnchorStyles.Left), 0, 1);
                textboxes[0] = controls.GetTextBox("",AnchorStyles.Left,DockStyle.Fill,true,cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[0], 1, 1);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.companyActivityTime, AnchorStyles.Left), 0, 2);
                textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[1], 1, 2);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.companyCardInfo, AnchorStyles.Left), 0, 3);
                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.cardType, AnchorStyles.Left), 0, 4);
                textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill,true,cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[2], 1, 4);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.cardIssuingMemberState, AnchorStyles.Left), 0, 5);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[3], 1, 5);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.cardNumber, AnchorStyles.Left), 0, 6);
                textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill,true,cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[4], 1, 6);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.vehicleRegistrationInfo, AnchorStyles.Left), 0, 7);
                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.nation, AnchorStyles.Left), 0, 8);
                textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[5], 1, 8);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.number, AnchorStyles.Left), 0, 9);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[6], 1, 9);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.downloadPeriodBegin, AnchorStyles.Left), 0, 10);
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[7], 1, 10);

                companyActivityTable.Controls.Add(controls.GetLabel(LanguageCard.cardCompanyActivity.downloadPeriodEnd, AnchorStyles.Left), 0, 11);
                textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
                companyActivityTable.Controls.Add(textboxes[8], 1, 11);

            }
            else
            {
                // With no activities, only the not-found message is added. The text boxes stay
                // null and recordNo is never created, so WriteCompanyActivityData must not be
                // called after this branch.
                info = controls.GetLabel(LanguageCard.cardCompanyActivity.companyActivityCanNotFound, AnchorStyles.Left);
                companyActivityTable.Controls.Add(info, 0, 0);
            };

            // Column 1, row 0 is the slot freed by the Dispose above, so the new table takes the
            // previous screen's place.
            mainForm.displayTable.Controls.Add(companyActivityTable, 1, 0);

        }

        /// <summary>
        /// Maps the one-based selector value to a zero-based index; for example, selector value 3
        /// shows companyActivities[2].
        /// </summary>
        void recordNo_ValueChanged(object sender, EventArgs e)
        {
            WriteCompanyActivityData((int)recordNo.Value - 1);
        }

        private bool CompanyActivityDataRecordControl(CompanyActivityData_ companyActivityData)
        {

            if (companyActivityData.companyActivityType != 0)
            {
                return true;
            }

            for (int j = 0; j < 4; j++)
            {
                if (companyActivityData.companyActivityTime[j] != 0)
                {
                    return true;
                }
            }

            if (companyActivityData.cardNumberInformation.cardType != 0)
            {
                return true;
            }

            if (companyActivityData.cardNumberInformation.cardIssuingMemberState != 0)
            {
                return true;
            }

            for (int j = 0; j < 16; j++)
            {
                if (companyActivityData.cardNumberInformation.cardNumber[j] != 32)
                {
                    return true;
                }
            }

            if (companyActivityData.vehicleRegistrationInformation.nation != 0)
            {
                return true;
            }

            for (int j = 1; j < 14; j++)
            {
                if (companyActivityData.vehicleRegistrationInformation.number[j] != 32)
                {
                    return true;
                }
            }

            for (int j = 0; j < 4; j++)
            {
                if (companyActivityData.downloadPeriodBegin[j] != 0)
                {
                    return true;
                }
            }

            for (int j = 0; j < 4; j++)
            {
                if (companyActivityData.downloadPeriodEnd[j] != 0)
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Indexes both the text boxes and companyActivities directly. It therefore needs the
        /// record layout (noOfCompanyActivities nonzero when the screen was built) and a
        /// currentIndex below the list's count. With currentIndex 2 and noOfCompanyActivities 5,
        /// info ends in "3(5)".
        /// </summary>
        public void WriteCompanyActivityData(int currentIndex)
        {
            info.Text = LanguageCard.cardCompanyActivity.companyActivityRecordNumber + (currentIndex + 1).ToString() + "("+noOfCompanyActivities.ToString()+")";
            textboxes[0].Text = f.CompanyActivityType(companyActivities[currentIndex].companyActivityType);
            textboxes[1].Text = f.TimeReal(companyActivities[currentIndex].companyActivityTime);
            textboxes[2].Text = f.EquipmentType(companyActivities[currentIndex].cardNumberInformation.cardType);
            textboxes[3].Text = f.NationNumeric(companyActivities[currentIndex].cardNumberInformation.cardIssuingMemberState);
            textboxes[4].Text = f.CardNumber(companyActivities[currentIndex].cardNumberInformation.cardNumber, companyActivities[currentIndex].cardNumberInformation.cardType);
            textboxes[5].Text = f.NationNumeric(companyActivities[currentIndex].vehicleRegistrationInformation.nation);
            // VehicleRgistrationNumber returns an array, and only element 1 is shown in the number
            // box.
            string[] trn = f.VehicleRgistrationNumber(companyActivities[currentIndex].vehicleRegistrationInformation.number);
            textboxes[6].Text = trn[1];
            textboxes[7].Text = f.TimeReal(companyActivities[currentIndex].downloadPeriodBegin);
            textboxes[8].Text = f.TimeReal(companyActivities[currentIndex].downloadPeriodEnd);

        }


    }
}
