/*
 * Builds preset Windows Forms controls for the program's screens, each returned as a new control
 * with no parent. Three methods build navigation trees: one for a driver card, one for a workshop
 * card and one for a VU download. In each tree, a node's ImageIndex is a position in an ImageList
 * filled in the same method, so the order of the Images.Add calls fixes which icon each node
 * shows. Node captions come from string members of cardFiles and vuFiles. The two public table
 * layout builders share private createTableLayout overloads that reset a panel's rows and columns.
 * No state is kept between calls.
 */
using System.Windows.Forms;
using System.Drawing;
using SmartCardCleaner.Properties;
using SmartCardCleaner.LanguageCard;
using SmartCardCleaner.Language;

namespace SmartCardCleaner
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls. Each method returns a fresh
    /// control that the caller must add to a parent; the parent's Controls collection then disposes
    /// it along with the parent.
    /// </summary>
    class GetControls
    {
        /// <summary>
        /// Sets the button's text and applies autoSize. The button is left undocked and anchored
        /// only to the bottom, so inside a TableLayoutPanel cell it sits on the cell's bottom edge
        /// and is centred horizontally.
        /// </summary>
        public Button GetButton(string buttonText, bool autoSize, DockStyle ds, Color color)
        {
            Button newButton = new Button()
            {
                Text = buttonText,
                AutoSize = autoSize,
                Dock = DockStyle.None,
                Anchor = AnchorStyles.Bottom
            };
           
            return newButton;
        }

        public TreeView GetTreeViewForDriverCard()
        {
            // The nodes below refer to images by their position in this list, set by the order of
            // these Add calls: icc_ic16 is 0, applicationIdentification16 is 1, and so on up to
            // specificCondition16 at 13. Inserting or removing an image shifts every later index
            // and puts the wrong icon on each node that uses it.
            ImageList imageList1 = new ImageList();
            imageList1.Images.Add(Resources.icc_ic16);
            imageList1.Images.Add(Resources.applicationIdentification16);
            imageList1.Images.Add(Resources.certificate16);
            imageList1.Images.Add(Resources.identification16);
            imageList1.Images.Add(Resources.cardDownload16);
            imageList1.Images.Add(Resources.drivingLicenceInfo16);
            imageList1.Images.Add(Resources.events16);
            imageList1.Images.Add(Resources.faults);
            imageList1.Images.Add(Resources.activities);
            imageList1.Images.Add(Resources.vehiclesUsed16);
            imageList1.Images.Add(Resources.places2);
            imageList1.Images.Add(Resources.currentUsage16);
            imageList1.Images.Add(Resources.controlActivities);
            imageList1.Images.Add(Resources.specificCondition16);

            // Dock Fill makes the tree cover its parent's client area, so Width and Height take
            // effect only if Dock is later changed.
            TreeView cardFileTreeView = new TreeView()
            {
                ImageList = imageList1,
                Width = 200,
                Height = 400,
                Dock = DockStyle.Fill
            };

            // The icc and ic nodes share image 0, as do the two identification child nodes built
            // below.
            TreeNode tn = new TreeNode();
            tn.Text = cardFiles.icc;
            tn.ImageIndex = 0;
            tn.SelectedImageIndex = 0;

            TreeNode tn1 = new TreeNode();
            tn1.Text = cardFiles.ic;
            tn1.ImageIndex = 0;
            tn1.SelectedImageIndex = 0;

            TreeNode tn2 = new TreeNode();
            tn2.Text = cardFiles.applicationIdentification;
            tn2.ImageIndex = 1;
            tn2.SelectedImageIndex = 1;

            TreeNode tn3 = new TreeNode();
            tn3.Text = cardFiles.cardCertificate;
            tn3.ImageIndex = 2;
            tn3.SelectedImageIndex = 2;

            // Both certificate nodes use image 2, certificate16.
            TreeNode tn4 = new TreeNode();
            tn4.Text = cardFiles.caCertificate;
            tn4.ImageIndex = 2;
            tn4.SelectedImageIndex = 2;

            TreeNode tn5 = new TreeNode();
            tn5.Text = cardFiles.identification;
            tn5.ImageIndex = 3;
            tn5.SelectedImageIndex = 3;

            TreeNode tn6 = new TreeNode();
            tn6.Text = cardFiles.cardIdentification;
            tn6.ImageIndex = 0;
            tn6.SelectedImageIndex = 0;

            TreeNode tn7 = new TreeNode();
            tn7.Text = cardFiles.cardHolderIdentification;
            tn7.ImageIndex = 0;
            tn7.SelectedImageIndex = 0;

            // Card identification and cardholder identification become children of the
            // identification node, so they show only when it is expanded. A TreeNode can have one
            // parent only, so these two are not added to the root collection below.
            tn5.Nodes.Add(tn6);
            tn5.Nodes.Add(tn7);

            TreeNode tn8 = new TreeNode();
            tn8.Text = cardFiles.cardDownload;
            tn8.ImageIndex = 4;
            tn8.SelectedImageIndex = 4;


            TreeNode tn9 = new TreeNode();
            tn9.Text = cardFiles.drivingLicenceInfo;
            tn9.ImageIndex = 5;
            tn9.SelectedImageIndex = 5;

            TreeNode tn10 = new TreeNode();
            tn10.Text = cardFiles.eventsData;
            tn10.ImageIndex = 6;
            tn10.SelectedImageIndex = 6;

            TreeNode tn11 = new TreeNode();
            tn11.Text = cardFiles.faultsData;
            tn11.ImageIndex = 7;
            tn11.SelectedImageIndex = 7;

            TreeNode tn12 = new TreeNode();
            tn12.Text = cardFiles.driverActivityData;
            tn12.ImageIndex = 8;
            tn12.SelectedImageIndex = 8;

            TreeNode tn13 = new TreeNode();
            tn13.Text = cardFiles.vehiclesUsed;
            tn13.ImageIndex = 9;
            tn13.SelectedImageIndex = 9;

            TreeNode tn14 = new TreeNode();
            tn14.Text = cardFiles.places;
            tn14.ImageIndex = 10;
            tn14.SelectedImageIndex = 10;

            TreeNode tn15 = new TreeNode();
            tn15.Text = cardFiles.currentUsage;
            tn15.ImageIndex = 11;
            tn15.SelectedImageIndex = 11;

            TreeNode tn16 = new TreeNode();
            tn16.Text = cardFiles.controlActivityData;
            tn16.ImageIndex = 12;
            tn16.SelectedImageIndex = 12;

            TreeNode tn17 = new TreeNode();
            tn17.Text = cardFiles.specificConditions;
            tn17.ImageIndex = 13;
            tn17.SelectedImageIndex = 13;

            // Root order here is the on-screen order: 16 top-level nodes, with tn6 and tn7 reached
            // through tn5.
            cardFileTreeView.Nodes.Add(tn);
            cardFileTreeView.Nodes.Add(tn1);
            cardFileTreeView.Nodes.Add(tn2);
            cardFileTreeView.Nodes.Add(tn3);
            cardFileTreeView.Nodes.Add(tn4);
            cardFileTreeView.Nodes.Add(tn5);
            cardFileTreeView.Nodes.Add(tn8);
            cardFileTreeView.Nodes.Add(tn9);
            cardFileTreeView.Nodes.Add(tn10);
            cardFileTreeView.Nodes.Add(tn11);
            cardFileTreeView.Nodes.Add(tn12);
            cardFileTreeView.Nodes.Add(tn13);
            cardFileTreeView.Nodes.Add(tn14);
            cardFileTreeView.Nodes.Add(tn15);
            cardFileTreeView.Nodes.Add(tn16);
            cardFileTreeView.Nodes.Add(tn17);
            // Setting red, green and blue all to 175 gives a grey background, which tells this
            // tree apart from the pink workshop tree.
            cardFileTreeView.BackColor = Color.FromArgb(175, 175, 175);
            return cardFileTreeView;

        }

        public TreeView GetTreeViewForWorkshopCard()
        {
            // Same list as the driver tree, except that calibrations takes index 5 in place of
            // drivingLicenceInfo16 and sensor16 is appended as 14. Indices 6 to 13 therefore point
            // to the same images in both trees, which is why the shared nodes below keep the same
            // numbers.
            ImageList imageList1 = new ImageList();
            imageList1.Images.Add(Resources.icc_ic16);
            imageList1.Images.Add(Resources.applicationIdentification16);
            imageList1.Images.Add(Resources.certificate16);
            imageList1.Images.Add(Resources.identification16);
            imageList1.Images.Add(Resources.cardDownload16);
            imageList1.Images.Add(Resources.calibrations);
            imageList1.Images.Add(Resources.events16);
            imageList1.Images.Add(Resources.faults);
            imageList1.Images.Add(Resources.activities);
            imageList1.Images.Add(Resources.vehiclesUsed16);
            imageList1.Images.Add(Resources.places2);
            imageList1.Images.Add(Resources.currentUsage16);
            imageList1.Images.Add(Resources.controlActivities);
            imageList1.Images.Add(Resources.specificCondition16);
            imageList1.Images.Add(Resources.sensor16);

            TreeView cardFileTreeView = new TreeView()
            {
                ImageList = imageList1,
                Width = 200,
                Height = 400,
                Dock = DockStyle.Fill
            };

            TreeNode tn = new TreeNode();
            tn.Text = cardFiles.icc;
            tn.ImageIndex = 0;
            tn.SelectedImageIndex = 0;

            TreeNode tn1 = new TreeNode();
            tn1.Text = cardFiles.ic;
            tn1.ImageIndex = 0;
            tn1.SelectedImageIndex = 0;

            TreeNode tn2 = new TreeNode();
            tn2.Text = cardFiles.applicationIdentification;
            tn2.ImageIndex = 1;
            tn2.SelectedImageIndex = 1;

            TreeNode tn3 = new TreeNode();
            tn3.Text = cardFiles.cardCertificate;
            tn3.ImageIndex = 2;
            tn3.SelectedImageIndex = 2;

            TreeNode tn4 = new TreeNode();
            tn4.Text = cardFiles.caCertificate;
            tn4.ImageIndex = 2;
            tn4.SelectedImageIndex = 2;

            TreeNode tn5 = new TreeNode();
            tn5.Text = cardFiles.identification;
            tn5.ImageIndex = 3;
            tn5.SelectedImageIndex = 3;

            TreeNode tn6 = new TreeNode();
            tn6.Text = cardFiles.cardIdentification;
            tn6.ImageIndex = 0;
            tn6.SelectedImageIndex = 0;

            TreeNode tn7 = new TreeNode();
            tn7.Text = cardFiles.cardHolderIdentification;
            tn7.ImageIndex = 0;
            tn7.SelectedImageIndex = 0;

            tn5.Nodes.Add(tn6);
            tn5.Nodes.Add(tn7);

            TreeNode tn8 = new TreeNode();
            tn8.Text = cardFiles.cardDownload;
            tn8.ImageIndex = 4;
            tn8.SelectedImageIndex = 4;


            TreeNode tn9 = new TreeNode();
            // Here index 5 is the calibrations image, not the driving licence image it is in the
            // driver tree.
            tn9.Text = cardFiles.calibration;
            tn9.ImageIndex = 5;
            tn9.SelectedImageIndex = 5;

            // Uses the last image, 14. It is added at the root right after the calibration node,
            // not as its child.
            TreeNode tn91 = new TreeNode();
            tn91.Text = cardFiles.sensorInstallationData;
            tn91.ImageIndex = 14;
            tn91.SelectedImageIndex = 14;
            

            TreeNode tn10 = new TreeNode();
            tn10.Text = cardFiles.eventsData;
            tn10.ImageIndex = 6;
            tn10.SelectedImageIndex = 6;

            TreeNode tn11 = new TreeNode();
            tn11.Text = cardFiles.faultsData;
            tn11.ImageIndex = 7;
            tn11.SelectedImageIndex = 7;

            TreeNode tn12 = new TreeNode();
            tn12.Text = cardFiles.driverActivityData;
            tn12.ImageIndex = 8;
            tn12.SelectedImageIndex = 8;

            TreeNode tn13 = new TreeNode();
            tn13.Text = cardFiles.vehiclesUsed;
            tn13.ImageIndex = 9;
            tn13.SelectedImageIndex = 9;

            TreeNode tn14 = new TreeNode();
            tn14.Text = cardFiles.places;
            tn14.ImageIndex = 10;
            tn14.SelectedImageIndex = 10;

            TreeNode tn15 = new TreeNode();
            tn15.Text = cardFiles.currentUsage;
            tn15.ImageIndex = 11;
            tn15.SelectedImageIndex = 11;

            TreeNode tn16 = new TreeNode();
            tn16.Text = cardFiles.controlActivityData;
            tn16.ImageIndex = 12;
            tn16.SelectedImageIndex = 12;

            TreeNode tn17 = new TreeNode();
            tn17.Text = cardFiles.specificConditions;
            tn17.ImageIndex = 13;
            tn17.SelectedImageIndex = 13;

            // 17 root nodes in display order: the driver tree's 16, with calibration in place of
            // driving licence info and sensor installation data inserted after it.
            cardFileTreeView.Nodes.Add(tn);
            cardFileTreeView.Nodes.Add(tn1);
            cardFileTreeView.Nodes.Add(tn2);
            cardFileTreeView.Nodes.Add(tn3);
            cardFileTreeView.Nodes.Add(tn4);
            cardFileTreeView.Nodes.Add(tn5);
            cardFileTreeView.Nodes.Add(tn8);
            cardFileTreeView.Nodes.Add(tn9);
            cardFileTreeView.Nodes.Add(tn91);
            cardFileTreeView.Nodes.Add(tn10);
            cardFileTreeView.Nodes.Add(tn11);
            cardFileTreeView.Nodes.Add(tn12);
            cardFileTreeView.Nodes.Add(tn13);
            cardFileTreeView.Nodes.Add(tn14);
            cardFileTreeView.Nodes.Add(tn15);
            cardFileTreeView.Nodes.Add(tn16);
            cardFileTreeView.Nodes.Add(tn17);

            cardFileTreeView.BackColor = Color.Pink;
            return cardFileTreeView;

        }

        public TreeView GetTreeViewForVUDownload()
        {
            // Twelve images, indexed 0 to 11 in Add order: overview is 0, icc_ic16 is 1, and so on
            // through calibrations at 11.
            ImageList vuImages = new ImageList();
            vuImages.Images.Add(Resources.overview);
            vuImages.Images.Add(Resources.icc_ic16);
            vuImages.Images.Add(Resources.companyLocks);
            vuImages.Images.Add(Resources.controlActivities);
            vuImages.Images.Add(Resources.activities);
            vuImages.Images.Add(Resources.events16);
            vuImages.Images.Add(Resources.faults);
            vuImages.Images.Add(Resources.overSpeed16);
            vuImages.Images.Add(Resources.timeAdjustments);
            vuImages.Images.Add(Resources.detailedSpeed);
            vuImages.Images.Add(Resources.technicalData);
            vuImages.Images.Add(Resources.calibrations);

            TreeView vuFileTreeView = new TreeView()
            {
                ImageList = vuImages,
                Width = 200,
                Height = 400,
                Dock = DockStyle.Fill
            };

            // Becomes the parent of the general, company locks and control activities nodes added
            // to it below.
            TreeNode tn = new TreeNode();
            tn.Text = vuFiles.overview;
            tn.ImageIndex = 0;
            tn.SelectedImageIndex = 0;

            TreeNode tn1 = new TreeNode();
            tn1.Text = vuFiles.general;
            tn1.ImageIndex = 1;
            tn1.SelectedImageIndex = 1;

            TreeNode tn2 = new TreeNode();
            tn2.Text = vuFiles.companyLocks;
            tn2.ImageIndex = 2;
            tn2.SelectedImageIndex = 2;

            TreeNode tn3 = new TreeNode();
            tn3.Text = vuFiles.controlActivities;
            tn3.ImageIndex = 3;
            tn3.SelectedImageIndex = 3;

            tn.Nodes.Add(tn1);
            tn.Nodes.Add(tn2);
            tn.Nodes.Add(tn3);

            TreeNode tn4 = new TreeNode();
            tn4.Text = vuFiles.activities;
            tn4.ImageIndex = 4;
            tn4.SelectedImageIndex = 4;

            // This group node uses image 1, the same icc_ic16 image the general node shows.
            TreeNode tn5 = new TreeNode();
            tn5.Text = vuFiles.eventsAndFaults;
            tn5.ImageIndex = 1;
            tn5.SelectedImageIndex = 1;

            // Faults is added to the group before events, so it is listed first even though its
            // image index, 6, is higher than the events index, 5.
            TreeNode tn6 = new TreeNode();
            tn6.Text = vuFiles.faults;
            tn6.ImageIndex = 6;
            tn6.SelectedImageIndex = 6;

            TreeNode tn7 = new TreeNode();
            tn7.Text = vuFiles.events;
            tn7.ImageIndex = 5;
            tn7.SelectedImageIndex = 5;

            TreeNode tn9 = new TreeNode();
            tn9.Text = vuFiles.overspeeds;
            tn9.ImageIndex = 7;
            tn9.SelectedImageIndex = 7;

            TreeNode tn10 = new TreeNode();
            tn10.Text = vuFiles.timeAdjustments;
            tn10.ImageIndex = 8;
            tn10.SelectedImageIndex = 8;

            tn5.Nodes.Add(tn6);
            tn5.Nodes.Add(tn7);
            tn5.Nodes.Add(tn9);
            tn5.Nodes.Add(tn10);

            TreeNode tn11 = new TreeNode();
            tn11.Text = vuFiles.detailedSpeed;
            tn11.ImageIndex = 9;
            tn11.SelectedImageIndex = 9;

            TreeNode tn12 = new TreeNode();
            tn12.Text = vuFiles.technicalData;
            tn12.ImageIndex = 10;
            tn12.SelectedImageIndex = 10;

            // A second node with the general caption, separate from tn1. A TreeNode already in a
            // tree cannot be added under another parent without an ArgumentException, so a new
            // object is needed under technical data.
            TreeNode tn13 = new TreeNode();
            tn13.Text = vuFiles.general;
            tn13.ImageIndex = 1;
            tn13.SelectedImageIndex = 1;

            TreeNode tn14 = new TreeNode();
            tn14.Text = vuFiles.calibrations;
            tn14.ImageIndex = 11;
            tn14.SelectedImageIndex = 11;

            tn12.Nodes.Add(tn13);
            tn12.Nodes.Add(tn14);

            // Five root nodes. Unlike the two card trees, no BackColor is set here, so the
            // TreeView default colour stays.
            vuFileTreeView.Nodes.Add(tn);
            vuFileTreeView.Nodes.Add(tn4);
            vuFileTreeView.Nodes.Add(tn5);
            vuFileTreeView.Nodes.Add(tn11);
            vuFileTreeView.Nodes.Add(tn12);

            return vuFileTreeView;
        }

        /// <summary>
        /// Resets an existing panel: it removes the panel's controls and old styles, gives each
        /// column a percentage width from columnPercentage, and makes each row AutoSize.
        /// columnPercentage must hold at least noOfColumns entries, or the loop throws
        /// IndexOutOfRangeException; extra entries are ignored.
        /// </summary>
        private void createTableLayout(TableLayoutPanel tlp, int noOfColumns, int noOfRows, float[] columnPercentage)
        {
            // Styles are matched to columns and rows by position, so clearing them first stops
            // styles from an earlier layout being applied to the new grid.
            tlp.Controls.Clear();
            tlp.RowStyles.Clear();
            tlp.ColumnStyles.Clear();
            tlp.ColumnCount = noOfColumns;
            tlp.RowCount = noOfRows;

            for (int i = 0; i < noOfColumns; i++)
            {
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnPercentage[i]));
            }

            for (int i = 0; i < noOfRows; i++)
            {
                tlp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
        }

        /// <summary>
        /// Same reset as the overload above, but rows also get percentage heights, so rowPercentage
        /// must hold at least noOfRows values or the row loop throws IndexOutOfRangeException.
        /// </summary>
        private void createTableLayout(TableLayoutPanel tlp, int noOfColumns, int noOfRows, float[] columnPercentage, float[] rowPercentage)
        {
            tlp.Controls.Clear();
            tlp.RowStyles.Clear();
            tlp.ColumnStyles.Clear();
            tlp.ColumnCount = noOfColumns;
            tlp.RowCount = noOfRows;

            for (int i = 0; i < noOfColumns; i++)
            {
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnPercentage[i]));
            }

            for (int i = 0; i < noOfRows; i++)
            {
                tlp.RowStyles.Add(new RowStyle(SizeType.Percent, rowPercentage[i]));
            }
        }

        /// <summary>
        /// Returns a docked, auto-sizing panel with percentage columns and rows that fit their
        /// content. Because of the params array, widths can be listed inline: GetTableLayout(2, 3,
        /// 30f, 70f) gives a 30/70 column split and three rows. Calling with no widths but a
        /// nonzero column count throws. The byte counts limit the grid to 255 columns and 255 rows.
        /// </summary>
        public TableLayoutPanel GetTableLayout(byte noOfColumns, byte noOfRows, params float[] columnPercentage)
        {
            TableLayoutPanel tlp = new TableLayoutPanel();
            createTableLayout(tlp, noOfColumns, noOfRows, columnPercentage);
            tlp.Dock = DockStyle.Fill;
            tlp.AutoSize = true;
            return tlp;
        }

        /// <summary>
        /// Passing two arrays selects this overload, which gives rows percentage heights as well.
        /// For example, two columns and two rows with {50, 50} for both arrays make four equal
        /// cells.
        /// </summary>
        public TableLayoutPanel GetTableLayout(byte noOfColumns, byte noOfRows, float[] columnPercentage, float[] rowPercentage)
        {
            TableLayoutPanel tlp = new TableLayoutPanel();
            createTableLayout(tlp, noOfColumns, noOfRows, columnPercentage, rowPercentage);
            tlp.Dock = DockStyle.Fill;
            tlp.AutoSize = true;
            return tlp;
        }

        /// <summary>
        /// Reads the image from imageAddress during the call, so a missing file throws
        /// FileNotFoundException and a file that is not a valid image throws OutOfMemoryException.
        /// Image.FromFile keeps the file locked as long as the image exists. StretchImage fills the
        /// box without keeping the image's aspect ratio.
        /// </summary>
        public PictureBox GetPictureBox(string imageAddress)
        {
            PictureBox logo = new PictureBox()
            {
                Image = Image.FromFile(imageAddress),
                Dock = DockStyle.Fill,
                SizeMode = PictureBoxSizeMode.StretchImage
            };

            return logo;
        }

        /// <summary>
        /// AutoSize makes the label exactly as large as its text; anchorStyle then decides where
        /// that text sits inside its cell.
        /// </summary>
        public Label GetLabel(string labelText, AnchorStyles anchorStyle)
        {
            Label lbl = new Label()
            {
                Text = labelText,
                Anchor = anchorStyle,
                AutoSize = true
            };

            return lbl;
        }

        /// <summary>
        /// Single-line box with a flat one-pixel border. isReadOnly decides whether the user can
        /// edit the text, and backColor is applied as given.
        /// </summary>
        public TextBox GetTextBox(string textBoxText, AnchorStyles anchorStyle, DockStyle dockStyle, bool isReadOnly, Color backColor)
        {
            TextBox txt = new TextBox()
            {
                Text = textBoxText,
                Anchor = anchorStyle,
                Dock = dockStyle,
                BorderStyle = BorderStyle.FixedSingle,
                ReadOnly = isReadOnly,
                BackColor = backColor
            };

            return txt;
        }

        /// <summary>
        /// Read-only in every case; isScrollable only chooses between a vertical scroll bar and
        /// none. Height 50 applies unless the dock style sizes the box. Multiline leaves WordWrap
        /// at its default of true, so long lines wrap instead of scrolling sideways.
        /// </summary>
        public TextBox GetMultilineTextBox(string textBoxText, AnchorStyles anchorStyle, DockStyle dockStyle, bool isScrollable, Color backColor)
        {
            TextBox txt = new TextBox()
            {
                Text = textBoxText,
                Anchor = anchorStyle,
                Dock = dockStyle,
                Multiline = true,
                BorderStyle = BorderStyle.FixedSingle,
                ReadOnly = true,
                Height = 50,
                ScrollBars = isScrollable? ScrollBars.Vertical : ScrollBars.None,
                BackColor = backColor
            };

            return txt;
        }

        /// <summary>
        /// Object initializers assign in the order written, so Maximum is set before Minimum.
        /// NumericUpDown keeps Minimum no higher than Maximum. With maxValue 10 and minValue 20,
        /// Maximum becomes 10, then setting Minimum to 20 raises Maximum to 20 too. The int
        /// minValue is widened to decimal.
        /// </summary>
        public NumericUpDown GetNumericUpDown(string numericUpDownText, decimal maxValue, int minValue, AnchorStyles anchorStyle)
        {
            NumericUpDown num = new NumericUpDown()
            {
                Text = numericUpDownText,
                Maximum = maxValue,
                Minimum = minValue,
                Anchor = anchorStyle
            };
            return num;
        }

        /// <summary>
        /// With autoCheck false, a click does not toggle the box, so Checked changes only when code
        /// sets it. isChecked gives the starting state.
        /// </summary>
        public CheckBox GetCheckBox(string checkBoxText, AnchorStyles anchorStyle, bool isChecked, bool autoCheck)
        {
            CheckBox newCheckBox = new CheckBox()
            {
                Text = checkBoxText,
                Anchor = anchorStyle,
                Checked = isChecked,
                AutoSize = true,
                AutoCheck = autoCheck
            };

            return newCheckBox;
        }

        /// <summary>
        /// Adds the items in array order, so position i in the box matches items[i]. A null items
        /// array throws NullReferenceException at items.Length, and an empty array leaves -1 as the
        /// only valid selectedIndex.
        /// </summary>
        public ComboBox GetComboBox(string[] items, DockStyle dockStyle, int selectedIndex, ComboBoxStyle dropDownStyle,
            Color backColor)
        {
            ComboBox cbox = new ComboBox();
            for (int i = 0; i < items.Length; i++)
            {
                cbox.Items.Add(items[i]);
            }
            // This must run after the items are added. selectedIndex must be -1 or below
            // items.Length, or ArgumentOutOfRangeException is thrown.
            cbox.SelectedIndex = selectedIndex;
            cbox.Dock = dockStyle;
            // DropDownList limits the box to its items and shows the selected one. DropDown also
            // lets the user type text that is not in the list.
            cbox.DropDownStyle = dropDownStyle;
            cbox.BackColor = backColor;
            return cbox;
        }
    }
}
