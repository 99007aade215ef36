/*
 * Builds a two-column panel that pairs a label with a textbox for six card identification values,
 * then fills it either from its own CardIdentification_ instance or from a DownloadedCardData
 * passed in. CreateCardIdentificationScreen must run first, because it creates the six textboxes
 * that both write overloads assign; a write before that fails on a null textbox. The panel
 * replaces whatever control sits at index 1 of the main form's displayTable and is placed in its
 * cell (1, 0). Only card types 1 and 2 show real values; every other type gets masked text.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.DataTypes_;
using SmartCardCleaner.LanguageCard;


namespace SmartCardCleaner.DisplayCard
{
    class DisplayCardIdentification
    {
        Form1 mainForm;
        TableLayoutPanel CardIdentificationTable;
        TextBox[] textboxes = new TextBox[6];
        Color cardTypeColor;
        GetControls controls = new GetControls();
        Functions f = new Functions();
        /// <summary>
        /// This is separate from any DownloadedCardData, and only the parameterless
        /// WriteCardIdentification reads it.
        /// </summary>
        CardIdentification_ cardIndetification = new CardIdentification_();
        /// <summary>
        /// Both write overloads use this to choose between real and masked output.
        /// </summary>
        byte cardType;

        public DisplayCardIdentification(Form1 mF, Color cardTypeColor, byte cardType)
        {
            mainForm = mF;
            this.cardTypeColor = cardTypeColor;
            this.cardType = cardType;
        }


        public void CreateCardIdentificationScreen()
        {
            // Disposing a WinForms control also removes it from its parent, so the previous screen
            // leaves displayTable before the new panel is added. When there is no control at index
            // 1, the exception is swallowed and nothing is removed.
            try { mainForm.displayTable.Controls[1].Dispose(); }
            catch { }

            CardIdentificationTable = controls.GetTableLayout(2, 7, new float[]{50, 50});

            CardIdentificationTable.Controls.Add(controls.GetLabel(cardIdentification.cardIssuingMemberState, AnchorStyles.Left), 0, 0);
            // textboxes[0] to [5] follow row order, and both write methods fill them by the same
            // indexes. A new row must use the next index in all three methods.
            textboxes[0] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            CardIdentificationTable.Controls.Add(textboxes[0], 1, 0);

            CardIdentificationTable.Controls.Add(controls.GetLabel(cardIdentification.cardNumber, AnchorStyles.Left), 0, 1);
            textboxes[1] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            CardIdentificationTable.Controls.Add(textboxes[1], 1, 1);
            
            CardIdentificationTable.Controls.Add(controls.GetLabel(cardIdentification.cardIssuingAuthorityName, AnchorStyles.Left), 0, 2);
            textboxes[2] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            CardIdentificationTable.Controls.Add(textboxes[2], 1, 2);

            CardIdentificationTable.Controls.Add(controls.GetLabel(cardIdentification.cardIssueDate, AnchorStyles.Left), 0, 3);
            textboxes[3] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            CardIdentificationTable.Controls.Add(textboxes[3], 1, 3);
            
            CardIdentificationTable.Controls.Add(controls.GetLabel(cardIdentification.cardValidityBegin, AnchorStyles.Left), 0, 4);
            textboxes[4] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            CardIdentificationTable.Controls.Add(textboxes[4], 1, 4);

            CardIdentificationTable.Controls.Add(controls.GetLabel(cardIdentification.cardExpiryDate, AnchorStyles.Left), 0, 5);
            textboxes[5] = controls.GetTextBox("", AnchorStyles.Left, DockStyle.Fill, true, cardTypeColor);
            CardIdentificationTable.Controls.Add(textboxes[5], 1, 5);


            mainForm.displayTable.Controls.Add(CardIdentificationTable, 1, 0);
        }

        public void WriteCardIdentification()
        {
            // Any cardType other than 1 or 2, including 0, skips formatting entirely and masks all
            // six boxes.
            if (cardType == 1 || cardType == 2)
            {
                textboxes[0].Text = f.NationNumeric(cardIndetification.cardIssuingMemberState);
                textboxes[1].Text = f.CardNumber(cardIndetification.cardNumber, cardType);

                // Only element 1 of the array from f.Name is shown, so that array must have at
                // least two entries.
                string[] s = f.Name(cardIndetification.cardIssuingAuthorityName);
                textboxes[2].Text = s[1];
                textboxes[3].Text = f.TimeReal(cardIndetification.cardIssueDate);
                textboxes[4].Text = f.TimeReal(cardIndetification.cardValidityBegin);
                textboxes[5].Text = f.TimeReal(cardIndetification.cardExpiryDate);
            }
            else
            {
                textboxes[0].Text = "*****";
                textboxes[1].Text = "*****";
                textboxes[2].Text = "*****";
                textboxes[3].Text = "*****";
                textboxes[4].Text = "*****";
                textboxes[5].Text = "*****";
            }   
        }

        /// <summary>
        /// Uses the same mapping as the parameterless overload but reads
        /// parentClass.cardIdentification. That object must be non-null when the card type is 1 or
        /// 2; the masked path never touches it.
        /// </summary>
        public void WriteCardIdentification(DownloadedCardData parentClass)
        {
            if (cardType == 1 || cardType == 2)
            {
                textboxes[0].Text = f.NationNumeric(parentClass.cardIdentification.cardIssuingMemberState);
                textboxes[1].Text = f.CardNumber(parentClass.cardIdentification.cardNumber, cardType);

                string[] s = f.Name(parentClass.cardIdentification.cardIssuingAuthorityName);
                textboxes[2].Text = s[1];
                textboxes[3].Text = f.TimeReal(parentClass.cardIdentification.cardIssueDate);
                textboxes[4].Text = f.TimeReal(parentClass.cardIdentification.cardValidityBegin);
                textboxes[5].Text = f.TimeReal(parentClass.cardIdentification.cardExpiryDate);
            }
            else
            {
                textboxes[0].Text = "*****";
                textboxes[1].Text = "*****";
                textboxes[2].Text = "*****";
                textboxes[3].Text = "*****";
                textboxes[4].Text = "*****";
                textboxes[5].Text = "*****";
            }   
        }
    }
}
