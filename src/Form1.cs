using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SmartCardCleaner.LanguageControls;

namespace SmartCardCleaner
{
    /// <summary>
    /// The main window. The menu strip holds exactly two fixed items (File and Help); the readers
    /// add the open file's menu after them, at index 2. tableLayoutPanel1 shows either the start
    /// screen (mainMenuTable) or displayTable, whose column 0 holds the file's tree and column 1
    /// the selected screen.
    /// </summary>
    public partial class Form1 : Form
    {
        public MenuStrip menuStrip1;
        public TableLayoutPanel tableLayoutPanel1;
        public TableLayoutPanel mainMenuTable;
        public TableLayoutPanel displayTable;
        public ToolStripStatusLabel statusBarLabel;

        GetControls controls = new GetControls();
        Color mainBackColor;
        Size mainSize;

        public Form1()
        {
            Text = strings.appName;
            Size = mainSize = new Size(800, 500);
            mainBackColor = BackColor;

            menuStrip1 = new MenuStrip();
            ToolStripMenuItem filesMenu = new ToolStripMenuItem(strings.filesMenu);
            filesMenu.DropDownItems.Add(strings.filesMenuOpen, Properties.Resources.fileMenuOpen, filesMenuOpen_Click);
            filesMenu.DropDownItems.Add(strings.filesMenuExit, Properties.Resources.exit, (sender, e) => Close());
            ToolStripMenuItem helpMenu = new ToolStripMenuItem(strings.helpMenu);
            helpMenu.DropDownItems.Add(strings.filesMenuAbout, Properties.Resources.info,
                (sender, e) => MessageBox.Show(this, strings.appName, strings.filesMenuAbout));
            menuStrip1.Items.Add(filesMenu);
            menuStrip1.Items.Add(helpMenu);

            StatusStrip statusStrip = new StatusStrip();
            statusBarLabel = new ToolStripStatusLabel();
            statusStrip.Items.Add(statusBarLabel);

            tableLayoutPanel1 = controls.GetTableLayout(1, 1, 100);
            tableLayoutPanel1.AutoSize = false;
            tableLayoutPanel1.RowStyles[0] = new RowStyle(SizeType.Percent, 100);

            mainMenuTable = controls.GetTableLayout(1, 1, 100);
            mainMenuTable.Controls.Add(new Label() { Text = strings.appName, AutoSize = true, Anchor = AnchorStyles.None,
                Font = new Font(Font.FontFamily, 20, FontStyle.Bold) }, 0, 0);

            displayTable = controls.GetTableLayout(2, 1, 25, 75);
            displayTable.AutoSize = false;
            displayTable.RowStyles[0] = new RowStyle(SizeType.Percent, 100);

            Controls.Add(tableLayoutPanel1);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;

            CreateMainScreen(true);
        }

        /// <summary>
        /// Clears the open file's tree, screen and menu, and shows the start screen again.
        /// firstStart is true only for the call from the constructor, when nothing is open yet.
        /// </summary>
        public void CreateMainScreen(bool firstStart)
        {
            if (!firstStart)
            {
                displayTable.Controls.Clear();
                if (menuStrip1.Items.Count > 2)
                    menuStrip1.Items.RemoveAt(2);
                statusBarLabel.Text = "";
                Size = mainSize;
                BackColor = mainBackColor;
            }
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.Controls.Add(mainMenuTable, 0, 0);
        }

        private void filesMenuOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Title = strings.titleSelectFile })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Picks the reader from the first bytes: a VU download starts with a 0x76 0x01-0x05
        /// block, a card download with the 0x76 0x06 prefix or directly with the ICC tag 00 02 00.
        /// </summary>
        public void OpenFile(string fileName)
        {
            byte[] head = new byte[3];
            using (FileStream stream = File.OpenRead(fileName))
                stream.Read(head, 0, 3);

            bool isVU = head[0] == 0x76 && head[1] >= 0x01 && head[1] <= 0x05;
            bool isCard = (head[0] == 0x76 && head[1] == 0x06) || (head[0] == 0x00 && head[1] == 0x02 && head[2] == 0x00);
            if (!isVU && !isCard)
            {
                MessageBox.Show(this, strings.wrongFormat, strings.appName);
                return;
            }

            CreateMainScreen(false);
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.Controls.Add(displayTable, 0, 0);
            if (isVU)
            {
                DownloadedVUData vuData = new DownloadedVUData(this);
                vuData.ReadVUDownloadedData(fileName);
                vuData.CreateVUDownloadScreen();
            }
            else
            {
                DownloadedCardData cardData = new DownloadedCardData(this);
                cardData.ReadCardDownloadedData(fileName);
                cardData.CreateCardDownloadScreen();
            }
        }
    }
}
