/*
 * Shows the overview part of the downloaded VU data as a two-column grid of labels and values in
 * the main form's displayTable. CreateOverviewScreen first disposes the control at index 1 of
 * displayTable. It then builds a grid of 14 textboxes, some nested in small sub-grids, or a single
 * not-found label when parentClass.overview is null. WriteOverview formats each field of
 * parentClass.overview through Functions helpers into those textboxes by fixed index. It can
 * therefore only run after CreateOverviewScreen has built the full grid.
 */
using System.Windows.Forms;
using System.Drawing;
using static SmartCardCleaner.Language.vuOverview;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayOverview
    {
        #region VARIABLES
        private Form1 mainForm;
        private DownloadedVUData parentClass;
        private Color vuColor;
        private TableLayoutPanel overviewTable;
        /// <summary>
        /// Fixed slots shared by both methods, with each index tied to one overview field. For
        /// example, 1 and 2 hold the registration nation and number, 4 and 5 the minimum and
        /// maximum downloadable time, and 8 to 10 the card type, issuing member state and card
        /// number.
        /// </summary>
        private TextBox[] textboxes = new TextBox[14];
        #endregion

        #region CREATOR
        GetControls controls = new GetControls();
        Functions f = new Functions();
        #endregion

        #region CONSTUCTOR
        public DisplayOverview(Form1 mf, DownloadedVUData pF, Color downloadColor)
        {
            mainForm = mf; parentClass = pF;
            this.vuColor = downloadColor;
        }
        #endregion

        #region Create User Screen
        public void CreateOverviewScreen()
        {
            // Removes the panel of the previous screen so the new one can use cell (1,0). When no
            // control sits at index 1, the indexer throws and the exception is ignored.
            try
            {
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            if (parentClass.overview != null)
            {
                // The outer grid has two 50/50 columns. Rows 0 to 9 each take one caption label on
                // the left and one value control on the right.
                overviewTable = controls.GetTableLayout(2, 15, 50, 50);

                overviewTable.Controls.Add(controls.GetLabel(vehicleIdentificationNumber.ToString(), AnchorStyles.Left), 0, 0);
                textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[0], 1, 0);

                overviewTable.Controls.Add(controls.GetLabel(vehicleRegistrationIdentification, AnchorStyles.Left), 0, 1);
                    // A nested 40/60 grid in the value cell lets one caption row carry two
                    // labelled values, nation in row 0 and number in row 1. Margin 0 keeps it
                    // flush with the outer cell.
                    TableLayoutPanel registrationTable = controls.GetTableLayout(2, 2, 40, 60);
                    registrationTable.Margin = new Padding(0);
                    registrationTable.Controls.Add(controls.GetLabel(Nation, AnchorStyles.Right), 0, 0);
                    registrationTable.Controls.Add(controls.GetLabel(Number, AnchorStyles.Right), 0, 1);
                    textboxes[1] = controls.GetTextBox("", AnchorStyles.None, DockStyle.Fill, true, vuColor);
                    textboxes[2] = controls.GetTextBox("", AnchorStyles.None, DockStyle.Fill, true, vuColor);
                    registrationTable.Controls.Add(textboxes[1], 1, 0);
                    registrationTable.Controls.Add(textboxes[2], 1, 1);
                overviewTable.Controls.Add(registrationTable, 1, 1);

                overviewTable.Controls.Add(controls.GetLabel(currentDateTime, AnchorStyles.Left), 0, 2);
                textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[3], 1, 2);

                overviewTable.Controls.Add(controls.GetLabel(vuDownloadableTime, AnchorStyles.Left), 0, 3);
                    // Same nested pattern as the registration grid: minimum goes in row 0 and
                    // maximum in row 1, filled from minDownloadableTime and maxDownloadableTime.
                    TableLayoutPanel downloadableTimeTable = controls.GetTableLayout(2, 2, 40, 60);
                    downloadableTimeTable.Margin = new Padding(0);
                    downloadableTimeTable.Controls.Add(controls.GetLabel(minimum, AnchorStyles.Right), 0, 0);
                    downloadableTimeTable.Controls.Add(controls.GetLabel(maximum, AnchorStyles.Right), 0, 1);
                    textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    downloadableTimeTable.Controls.Add(textboxes[4], 1, 0);
                    downloadableTimeTable.Controls.Add(textboxes[5], 1, 1);
                overviewTable.Controls.Add(downloadableTimeTable, 1, 3);

                overviewTable.Controls.Add(controls.GetLabel(cardSlotsStatus, AnchorStyles.Left), 0, 4);
                textboxes[6] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[6], 1, 4);

                overviewTable.Controls.Add(controls.GetLabel(downloadingTime, AnchorStyles.Left), 0, 5);
                textboxes[7] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[7], 1, 5);

                overviewTable.Controls.Add(controls.GetLabel(fullCardNumber, AnchorStyles.Left), 0, 6);
                    // Holds three labelled values, card type, issuing member state and card
                    // number, in rows 0, 1 and 2 of the nested grid.
                    TableLayoutPanel fullCardNumberTable = controls.GetTableLayout(2, 2, 40, 60);
                    fullCardNumberTable.Margin = new Padding(0);
                    fullCardNumberTable.Controls.Add(controls.GetLabel(cardType, AnchorStyles.Right), 0, 0);
                    fullCardNumberTable.Controls.Add(controls.GetLabel(issuingMemberState, AnchorStyles.Right), 0, 1);
                    fullCardNumberTable.Controls.Add(controls.GetLabel(cardNumber, AnchorStyles.Right), 0, 2);
                    textboxes[8] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    textboxes[9] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    textboxes[10] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                    fullCardNumberTable.Controls.Add(textboxes[8], 1, 0);
                    fullCardNumberTable.Controls.Add(textboxes[9], 1, 1);
                    fullCardNumberTable.Controls.Add(textboxes[10], 1, 2);
                overviewTable.Controls.Add(fullCardNumberTable, 1, 6);

                overviewTable.Controls.Add(controls.GetLabel(companyOrWorkshopName, AnchorStyles.Left), 0, 7);
                textboxes[11] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[11], 1, 7);

                overviewTable.Controls.Add(controls.GetLabel(memberStateCertificate, AnchorStyles.Left), 0, 8);
                // Both certificates use multiline textboxes because WriteOverview fills them with
                // the Byte2Hex form of each whole certificate array.
                textboxes[12] = controls.GetMultilineTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[12], 1, 8);

                overviewTable.Controls.Add(controls.GetLabel(vuCertificate, AnchorStyles.Left), 0, 9);
                textboxes[13] = controls.GetMultilineTextBox("", AnchorStyles.Left, DockStyle.Fill, true, vuColor);
                overviewTable.Controls.Add(textboxes[13], 1, 9);
            }
            else
            {
                // Fallback for a missing overview: one full-width cell with the not-found label.
                // The textboxes array stays empty in this case, so WriteOverview must not be
                // called.
                overviewTable = controls.GetTableLayout(1, 1, 100);
                overviewTable.Controls.Add(controls.GetLabel(overviewCannotFound, AnchorStyles.None), 0, 0);
            }
            // Goes into the same cell that the dispose step at the top of this method emptied.
            mainForm.displayTable.Controls.Add(overviewTable, 1, 0);
        }
        #endregion

        #region DATA
        /// <summary>
        /// Needs CreateOverviewScreen to have run with a non-null overview. Otherwise the textboxes
        /// entries are null and the first assignment throws NullReferenceException.
        /// </summary>
        public void WriteOverview()
        {
            textboxes[0].Text = f.VehicleIdentificationNumber(parentClass.overview.vehicleIdentificationNumber);
            textboxes[1].Text = f.NationNumeric(parentClass.overview.vehicleRegistrationIndetification.nation);
            // Only element 1 of the result of VehicleRgistrationNumber is shown. The same indexing
            // is used for Name below.
            textboxes[2].Text = f.VehicleRgistrationNumber(parentClass.overview.vehicleRegistrationIndetification.number)[1];
            textboxes[3].Text = f.TimeReal(parentClass.overview.currentDateTime);
            textboxes[4].Text = f.TimeReal(parentClass.overview.minDownloadableTime);
            textboxes[5].Text = f.TimeReal(parentClass.overview.maxDownloadableTime);
            textboxes[6].Text = f.CardSlotsStatus(parentClass.overview.cardSlotsStatus);
            textboxes[7].Text = f.TimeReal(parentClass.overview.downloadingTime);
            textboxes[8].Text = f.EquipmentType(parentClass.overview.fullCardNumber.cardType);
            textboxes[9].Text = f.NationNumeric(parentClass.overview.fullCardNumber.cardIssuingMemberState);
            // CardNumber is given the card type together with the number, the same pairing that
            // WriteVUCardIWRecord uses.
            textboxes[10].Text = f.CardNumber(parentClass.overview.fullCardNumber.cardNumber, parentClass.overview.fullCardNumber.cardType);
            textboxes[11].Text = f.Name(parentClass.overview.companyOrWorkshopName)[1];
            // Each certificate is converted as one whole byte array.
            textboxes[12].Text = f.Byte2Hex(parentClass.overview.memberStateCertificate);
            textboxes[13].Text = f.Byte2Hex(parentClass.overview.vuCertificate);
        }
        #endregion
    }
}
