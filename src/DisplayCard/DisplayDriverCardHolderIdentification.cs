/*
 * Shows card holder identification in the main form. CreateHolderIdentificationScreen picks a
 * layout by card type and builds a two-column table of labels and empty text boxes, placed at
 * column 1, row 0 of mainForm.displayTable. WriteHolderIdentification then fills those boxes from
 * a DownloadedCardData. Both sides share the textboxes array, so Create must run first, and each
 * writer's indexes must match the row order its builder used. Card types 1 to 4 each have a
 * builder, but only types 1 and 2 have writers.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.LanguageCard;

namespace SmartCardCleaner.DisplayCard
{
    class DisplayDriverCardHolderIdentification
    {
        GetControls controls = new GetControls();
        Form1 mainForm;
        TableLayoutPanel HolderIdentificationTable;
        Color cardTypeColor;
        Functions f = new Functions();
        /// <summary>
        /// The current layout's builder fills this array in row order, using at most indexes 0 to
        /// 4. The writers read it back by the same positions.
        /// </summary>
        TextBox[] textboxes = new TextBox[6];
        /// <summary>
        /// Selects both the layout and the writer: 1 to 4 map to the driver, workshop, control and
        /// company builders.
        /// </summary>
        byte cardType;

        /// <summary>
        /// The constructor only stores its arguments; no controls exist until
        /// CreateHolderIdentificationScreen runs.
        /// </summary>
        public DisplayDriverCardHolderIdentification(Form1 mF, Color cardTypeColor, byte cardType)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
            this.cardType = cardType;
        }

        public void CreateHolderIdentificationScreen()
        {
            try
            {
                // Disposes whatever control sits at index 1 of displayTable's control collection,
                // so an earlier panel is removed before a new one is added to cell (1, 0). Any
                // exception, such as when fewer than two controls exist, is ignored.
                mainForm.displayTable.Controls[1].Dispose();
            }
            catch { }
            // A card type outside 1 to 4 adds no panel, even though the disposal above has already
            // happened.
            switch (cardType)
            {
                case 1:
                    DriverCardHolder();
                    break;
                case 2:
                    WorkshopCardHolder();
                    break;
                case 3:
                    ControlCardHolder();
                    break;
                case 4:
                    CompanyCardHolder();
                    break;
            }
        }

        private void CompanyCardHolder()
        {
            // Controls.Add here takes column then row: labels go in column 0 and text boxes in
            // column 1. The company layout uses rows 0 to 2.
            HolderIdentificationTable = controls.GetTableLayout(2, 5, new float[] { 50, 50 });

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.companyName, AnchorStyles.Left), 0, 0);
            // Each text box starts empty and takes cardTypeColor; any text is written later, not
            // here.
            this.textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[0], 1, 0);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.companyAddress, AnchorStyles.Left), 0, 1);
            this.textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[1], 1, 1);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.cardHolderPreferredLanguage, AnchorStyles.Left), 0, 2);
            this.textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[2], 1, 2);

            // Puts the panel into cell (1, 0) of the main display table. WriteHolderIdentification
            // has no case for type 4, so these three boxes stay empty.
            mainForm.displayTable.Controls.Add(HolderIdentificationTable, 1, 0);
        }

        private void ControlCardHolder()
        {
            // The control card layout puts body name, body address, surname, first names and
            // preferred language in rows 0 to 4, stored as textboxes[0] to [4]. Type 3 has no
            // writer, so these boxes stay empty.
            HolderIdentificationTable = controls.GetTableLayout(2, 5, new float[] { 50, 50 });

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.controlBodyName, AnchorStyles.Left), 0, 0);
            this.textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[0], 1, 0);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.controlBodyAddress, AnchorStyles.Left), 0, 1);
            this.textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[1], 1, 1);
     
            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderSurname, AnchorStyles.Left), 0, 2);
            this.textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[2], 1, 2);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderFirstNames, AnchorStyles.Left), 0, 3);
            this.textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[3], 1, 3);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.cardHolderPreferredLanguage, AnchorStyles.Left), 0, 4);
            this.textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[4], 1, 4);
            
            mainForm.displayTable.Controls.Add(HolderIdentificationTable, 1, 0);
        }

        private void WorkshopCardHolder()
        {
            // The workshop layout has five fields in rows 0 to 4. WriteWorkshopCardHolder relies
            // on this order: name, address, surname, first names and language in textboxes[0] to
            // [4].
            HolderIdentificationTable = controls.GetTableLayout(2, 7, new float[] { 50, 50 });
            
            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.workshopName, AnchorStyles.Left), 0, 0);
            this.textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[0], 1, 0);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.workshopAddress, AnchorStyles.Left), 0, 1);
            this.textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[1], 1, 1);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderSurname, AnchorStyles.Left), 0, 2);
            this.textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[2], 1, 2);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderFirstNames, AnchorStyles.Left), 0, 3);
            this.textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[3], 1, 3);

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.cardHolderPreferredLanguage, AnchorStyles.Left), 0, 4);
            this.textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[4], 1, 4);

            mainForm.displayTable.Controls.Add(HolderIdentificationTable, 1, 0);
        }

        private void DriverCardHolder()
        {
            // The driver layout puts surname, first names, birth date and preferred language in
            // rows 0 to 3, matching the indexes WriteDriverCardHolder uses.
            HolderIdentificationTable = controls.GetTableLayout(2, 7, new float[] { 50, 50 });

            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderSurname, AnchorStyles.Left), 0, 0);
            this.textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[0], 1, 0);
            
            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderFirstNames, AnchorStyles.Left), 0, 1);
            this.textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[1], 1, 1);
            
            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.holderBirthDate, AnchorStyles.Left), 0, 2);
            this.textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[2], 1, 2);
            
            HolderIdentificationTable.Controls.Add(controls.GetLabel(cardHolderIdentification.cardHolderPreferredLanguage, AnchorStyles.Left), 0, 3);
            this.textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, this.cardTypeColor);
            HolderIdentificationTable.Controls.Add(this.textboxes[3], 1, 3);
            
            mainForm.displayTable.Controls.Add(HolderIdentificationTable, 1, 0);
        }

        /// <summary>
        /// Must follow CreateHolderIdentificationScreen with the same card type, because only the
        /// builders create the text boxes. If called first, textboxes[0] is still null and throws
        /// NullReferenceException. Types 3 and 4 match no case and write nothing.
        /// </summary>
        public void WriteHolderIdentification(DownloadedCardData parentClass)
        {
            switch (cardType)
            {
                case 1:
                    WriteDriverCardHolder(parentClass);
                    break;
                case 2:
                    WriteWorkshopCardHolder(parentClass);
                    break;
            }
        }

        private void WriteWorkshopCardHolder(DownloadedCardData parentClass)
        {
            // Only element 1 of the array returned by f.Name is shown, for the name, the address
            // and both holder name parts alike.
            string[] workshopName = f.Name(parentClass.workshopCardHolder.workshopName);
            textboxes[0].Text = workshopName[1];
            string[] workshopAddress = f.Name(parentClass.workshopCardHolder.workshopAddress);
            textboxes[1].Text = workshopAddress[1];
            string[] holderSurname = f.Name(parentClass.workshopCardHolder.cardHolderName.surname);
            textboxes[2].Text = holderSurname[1];
            string[] holderFirstNames = f.Name(parentClass.workshopCardHolder.cardHolderName.firstNames);
            textboxes[3].Text = holderFirstNames[1];
            // The preferred language is formatted by f.Language and goes into textboxes[4], the
            // last row of the workshop layout.
            textboxes[4].Text = f.Language(parentClass.workshopCardHolder.cardHolderPreferredLanguage);
        }

        private void WriteDriverCardHolder(DownloadedCardData parentClass)
        {
            string[] holderSurname = f.Name(parentClass.driverCardHolder.cardHolderName.surname);
            textboxes[0].Text = holderSurname[1];
            string[] holderFirstNames = f.Name(parentClass.driverCardHolder.cardHolderName.firstNames);
            textboxes[1].Text = holderFirstNames[1];
            // The birth date is formatted by f.Datef. The driver layout has only four boxes, so
            // the language lands in textboxes[3].
            textboxes[2].Text = f.Datef(parentClass.driverCardHolder.cardHolderBirthDate);
            textboxes[3].Text = f.Language(parentClass.driverCardHolder.cardHolderPreferredLanguage);
        }
    }
}
