/*
 * Lays out a fixed-size dialog that shows local part numbers beside remote CFM part numbers. It
 * has copy, load, refresh, delete and close buttons, plus current-part labels for each channel.
 * The constructor only builds the controls, and the controller is created when the form is first
 * shown. Close carries DialogResult.Cancel and is the CancelButton, so both it and Escape end a
 * modal showing with Cancel.
 */
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ForceView.Properties;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Controller;

namespace ForceView.Forms
{
    public class CfmPartManagerForm : Form
    {
        /// <summary>
        /// The collection of part number files.
        /// </summary>
        public List<string> PartNumberFiles { get; set; }

        /// <summary>
        /// The collection of Part number files.
        /// </summary>
        private List<string> _listPartFiles = new List<string>();

        /// <summary>
        /// Stays null from construction until the Shown handler runs.
        /// </summary>
        private CfmPartManagerController _c;

        private IContainer components;
        private ListBox _lstRemoteFiles;
        private Button _cmdDeletePart;
        private Button _cmdImport;
        private Button _cmdLoadPart;
        private PictureBox pictureBox1;
        private Label _lblCfmPartManager;
        private Button _cmdClose;
        private Button _cmdRefresh;
        private Label _lblCurPart1;
        private Label _lblUpdating;
        private Label _lblCfmName;
        private Label _lblLocalFiles;
        private ListBox _lstLocalFiles;
        private Label _lblRemoteFiles;
        private SplitContainer splitContainer1;
        private Button _cmdExport;
        private Label _lblLeftTitle;
        private PictureBox pictureBox2;
        private Panel _panel2;
        private Panel _panel1;
        private Label _lblPart2;
        private Label _lblCurPart2;
        private Label _lblPart1;

        /// <summary>
        /// Class that manages the CFM part manager form user interface.
        /// </summary>
        /// <param name="model">The CFM device model.</param>
        /// <param name="channelIndex">The 1 based system number.</param>
        /// <param name="profilePath">The path to the CFM profile folder.</param>
        public CfmPartManagerForm(CfmDeviceModel model, int channelIndex, string profilePath)
        {
            InitializeComponent();
            // Passes the constructor arguments through unchanged, with this form first, once the
            // controls exist and are on screen.
            Shown += (a, b) => { _c = new CfmPartManagerController(this, model, channelIndex, profilePath); };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while properties are set, so the panels and split container lay
        /// out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CfmPartManagerForm));
            _lstRemoteFiles = new ListBox();
            _cmdDeletePart = new Button();
            _cmdImport = new Button();
            _cmdLoadPart = new Button();
            pictureBox1 = new PictureBox();
            _lblCfmPartManager = new Label();
            _cmdClose = new Button();
            _cmdRefresh = new Button();
            _lblCurPart1 = new Label();
            _lblUpdating = new Label();
            _lblCfmName = new Label();
            _lblLocalFiles = new Label();
            _lstLocalFiles = new ListBox();
            _lblRemoteFiles = new Label();
            splitContainer1 = new SplitContainer();
            _cmdExport = new Button();
            _panel1 = new Panel();
            _panel2 = new Panel();
            _lblPart2 = new Label();
            _lblCurPart2 = new Label();
            _lblPart1 = new Label();
            _lblLeftTitle = new Label();
            pictureBox2 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            _panel1.SuspendLayout();
            _panel2.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            //
            // _lstRemoteFiles
            //
            _lstRemoteFiles.FormattingEnabled = true;
            _lstRemoteFiles.IntegralHeight = false;
            _lstRemoteFiles.ItemHeight = 22;
            _lstRemoteFiles.Location = new Point(4, 49);
            _lstRemoteFiles.Margin = new Padding(4, 5, 4, 5);
            _lstRemoteFiles.Name = "_lstRemoteFiles";
            _lstRemoteFiles.SelectionMode = SelectionMode.MultiExtended;
            _lstRemoteFiles.Size = new Size(306, 254);
            _lstRemoteFiles.TabIndex = 7;
            //
            // _cmdDeletePart
            //
            _cmdDeletePart.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdDeletePart.Image = Resources.delete;
            _cmdDeletePart.Location = new Point(318, 175);
            _cmdDeletePart.Margin = new Padding(4, 5, 4, 5);
            _cmdDeletePart.Name = "_cmdDeletePart";
            _cmdDeletePart.Size = new Size(157, 53);
            _cmdDeletePart.TabIndex = 5;
            _cmdDeletePart.Text = "Delete";
            _cmdDeletePart.TextAlign = ContentAlignment.MiddleRight;
            _cmdDeletePart.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdDeletePart.UseVisualStyleBackColor = true;
            //
            // _cmdImport
            //
            _cmdImport.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdImport.Image = Resources.page_white_copy;
            _cmdImport.Location = new Point(4, 0);
            _cmdImport.Margin = new Padding(4, 5, 4, 5);
            _cmdImport.Name = "_cmdImport";
            _cmdImport.Size = new Size(199, 39);
            _cmdImport.TabIndex = 6;
            _cmdImport.Text = "Copy to ForceView";
            _cmdImport.TextAlign = ContentAlignment.MiddleRight;
            _cmdImport.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdImport.UseVisualStyleBackColor = true;
            //
            // _cmdLoadPart
            //
            _cmdLoadPart.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdLoadPart.Image = Resources.PartsFolderX16;
            _cmdLoadPart.Location = new Point(318, 49);
            _cmdLoadPart.Margin = new Padding(4, 5, 4, 5);
            _cmdLoadPart.Name = "_cmdLoadPart";
            _cmdLoadPart.Size = new Size(157, 53);
            _cmdLoadPart.TabIndex = 8;
            _cmdLoadPart.Text = "Load Part";
            _cmdLoadPart.TextAlign = ContentAlignment.MiddleRight;
            _cmdLoadPart.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdLoadPart.UseVisualStyleBackColor = true;
            //
            // pictureBox1
            //
            pictureBox1.Image = Resources.CfmDevice;
            pictureBox1.Location = new Point(875, 15);
            pictureBox1.Margin = new Padding(4, 5, 4, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(60, 44);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            //
            // _lblCfmPartManager
            //
            _lblCfmPartManager.AutoSize = true;
            _lblCfmPartManager.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblCfmPartManager.ForeColor = Color.SteelBlue;
            _lblCfmPartManager.Location = new Point(319, 9);
            _lblCfmPartManager.Margin = new Padding(4, 0, 4, 0);
            _lblCfmPartManager.Name = "_lblCfmPartManager";
            _lblCfmPartManager.Size = new Size(243, 22);
            _lblCfmPartManager.TabIndex = 10;
            _lblCfmPartManager.Text = "CFM Part Manager - File Listing";
            //
            // _cmdClose
            //
            _cmdClose.DialogResult = DialogResult.Cancel;
            _cmdClose.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdClose.Image = Resources.cross;
            _cmdClose.Location = new Point(318, 251);
            _cmdClose.Margin = new Padding(4, 5, 4, 5);
            _cmdClose.Name = "_cmdClose";
            _cmdClose.Size = new Size(157, 53);
            _cmdClose.TabIndex = 5;
            _cmdClose.Text = "Close";
            _cmdClose.TextAlign = ContentAlignment.MiddleRight;
            _cmdClose.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdClose.UseVisualStyleBackColor = true;
            //
            // _cmdRefresh
            //
            _cmdRefresh.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdRefresh.Image = Resources.arrow_refresh;
            _cmdRefresh.Location = new Point(318, 112);
            _cmdRefresh.Margin = new Padding(3, 5, 3, 5);
            _cmdRefresh.Name = "_cmdRefresh";
            _cmdRefresh.Size = new Size(157, 53);
            _cmdRefresh.TabIndex = 11;
            _cmdRefresh.Text = "Refresh";
            _cmdRefresh.TextAlign = ContentAlignment.MiddleRight;
            _cmdRefresh.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdRefresh.UseVisualStyleBackColor = true;
            //
            // _lblCurPart1
            //
            _lblCurPart1.AutoSize = true;
            _lblCurPart1.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblCurPart1.Location = new Point(26, 26);
            _lblCurPart1.Margin = new Padding(4, 0, 4, 0);
            _lblCurPart1.Name = "_lblCurPart1";
            _lblCurPart1.Size = new Size(138, 18);
            _lblCurPart1.TabIndex = 12;
            _lblCurPart1.Text = "Current Part Number";
            //
            // _lblUpdating
            //
            _lblUpdating.AutoSize = true;
            _lblUpdating.BackColor = Color.White;
            _lblUpdating.ForeColor = Color.DodgerBlue;
            _lblUpdating.Location = new Point(79, 139);
            _lblUpdating.Name = "_lblUpdating";
            _lblUpdating.Size = new Size(91, 22);
            _lblUpdating.TabIndex = 13;
            _lblUpdating.Text = "Updating...";
            //
            // _lblCfmName
            //
            _lblCfmName.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblCfmName.Location = new Point(591, 35);
            _lblCfmName.Margin = new Padding(4, 0, 4, 0);
            _lblCfmName.Name = "_lblCfmName";
            _lblCfmName.Size = new Size(266, 24);
            _lblCfmName.TabIndex = 14;
            _lblCfmName.Text = "CFM 1";
            _lblCfmName.TextAlign = ContentAlignment.TopRight;
            //
            // _lblLocalFiles
            //
            _lblLocalFiles.AutoSize = true;
            _lblLocalFiles.ForeColor = Color.DimGray;
            _lblLocalFiles.Location = new Point(4, 9);
            _lblLocalFiles.Margin = new Padding(4, 0, 4, 0);
            _lblLocalFiles.Name = "_lblLocalFiles";
            _lblLocalFiles.Size = new Size(146, 22);
            _lblLocalFiles.TabIndex = 17;
            _lblLocalFiles.Text = "Local Part Numbers";
            //
            // _lstLocalFiles
            //
            _lstLocalFiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _lstLocalFiles.FormattingEnabled = true;
            _lstLocalFiles.IntegralHeight = false;
            _lstLocalFiles.ItemHeight = 22;
            _lstLocalFiles.Location = new Point(8, 49);
            _lstLocalFiles.Margin = new Padding(4, 5, 4, 5);
            _lstLocalFiles.Name = "_lstLocalFiles";
            _lstLocalFiles.SelectionMode = SelectionMode.MultiExtended;
            _lstLocalFiles.Size = new Size(421, 309);
            _lstLocalFiles.TabIndex = 16;
            //
            // _lblRemoteFiles
            //
            _lblRemoteFiles.AutoSize = true;
            _lblRemoteFiles.ForeColor = Color.DimGray;
            _lblRemoteFiles.Location = new Point(211, 9);
            _lblRemoteFiles.Margin = new Padding(4, 0, 4, 0);
            _lblRemoteFiles.Name = "_lblRemoteFiles";
            _lblRemoteFiles.Size = new Size(197, 22);
            _lblRemoteFiles.TabIndex = 18;
            _lblRemoteFiles.Text = "Remote CFM Part Numbers";
            //
            // splitContainer1
            //
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point(12, 67);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(_cmdExport);
            splitContainer1.Panel1.Controls.Add(_lblLocalFiles);
            splitContainer1.Panel1.Controls.Add(_lstLocalFiles);
            splitContainer1.Panel2.Controls.Add(_panel1);
            splitContainer1.Panel2.Controls.Add(_lblRemoteFiles);
            splitContainer1.Panel2.Controls.Add(_cmdImport);
            splitContainer1.Panel2.Controls.Add(_lblUpdating);
            splitContainer1.Panel2.Controls.Add(_cmdDeletePart);
            splitContainer1.Panel2.Controls.Add(_cmdClose);
            splitContainer1.Panel2.Controls.Add(_lstRemoteFiles);
            splitContainer1.Panel2.Controls.Add(_cmdLoadPart);
            splitContainer1.Panel2.Controls.Add(_cmdRefresh);
            splitContainer1.Size = new Size(924, 360);
            splitContainer1.SplitterDistance = 433;
            splitContainer1.TabIndex = 19;
            //
            // _cmdExport
            //
            _cmdExport.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdExport.Image = Resources.page_white_copy;
            _cmdExport.Location = new Point(230, 0);
            _cmdExport.Margin = new Padding(4, 5, 4, 5);
            _cmdExport.Name = "_cmdExport";
            _cmdExport.Size = new Size(199, 39);
            _cmdExport.TabIndex = 18;
            _cmdExport.Text = "Copy to CFM";
            _cmdExport.TextAlign = ContentAlignment.MiddleRight;
            _cmdExport.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdExport.UseVisualStyleBackColor = true;
            //
            // _panel1
            //
            _panel1.BorderStyle = BorderStyle.FixedSingle;
            _panel1.Controls.Add(_panel2);
            _panel1.Controls.Add(_lblPart1);
            _panel1.Controls.Add(_lblCurPart1);
            _panel1.Location = new Point(4, 306);
            _panel1.Name = "_panel1";
            _panel1.Size = new Size(471, 52);
            _panel1.TabIndex = 19;
            //
            // _panel2
            //
            _panel2.Controls.Add(_lblPart2);
            _panel2.Controls.Add(_lblCurPart2);
            _panel2.Location = new Point(236, 0);
            _panel2.Name = "_panel2";
            _panel2.Size = new Size(230, 49);
            _panel2.TabIndex = 19;
            //
            // _lblPart2
            //
            _lblPart2.AutoSize = true;
            _lblPart2.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblPart2.ForeColor = Color.SteelBlue;
            _lblPart2.Location = new Point(4, 5);
            _lblPart2.Margin = new Padding(4, 0, 4, 0);
            _lblPart2.Name = "_lblPart2";
            _lblPart2.Size = new Size(136, 16);
            _lblPart2.TabIndex = 14;
            _lblPart2.Text = "CH2 Current Part Number";
            //
            // _lblCurPart2
            //
            _lblCurPart2.AutoSize = true;
            _lblCurPart2.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblCurPart2.Location = new Point(25, 26);
            _lblCurPart2.Margin = new Padding(4, 0, 4, 0);
            _lblCurPart2.Name = "_lblCurPart2";
            _lblCurPart2.Size = new Size(138, 18);
            _lblCurPart2.TabIndex = 13;
            _lblCurPart2.Text = "Current Part Number";
            //
            // _lblPart1
            //
            _lblPart1.AutoSize = true;
            _lblPart1.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblPart1.ForeColor = Color.SteelBlue;
            _lblPart1.Location = new Point(4, 5);
            _lblPart1.Margin = new Padding(4, 0, 4, 0);
            _lblPart1.Name = "_lblPart1";
            _lblPart1.Size = new Size(136, 16);
            _lblPart1.TabIndex = 14;
            _lblPart1.Text = "CH1 Current Part Number";
            //
            // _lblLeftTitle
            //
            _lblLeftTitle.AutoSize = true;
            _lblLeftTitle.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblLeftTitle.Location = new Point(69, 35);
            _lblLeftTitle.Margin = new Padding(4, 0, 4, 0);
            _lblLeftTitle.Name = "_lblLeftTitle";
            _lblLeftTitle.Size = new Size(146, 22);
            _lblLeftTitle.TabIndex = 21;
            _lblLeftTitle.Text = "Local Part Numbers";
            //
            // pictureBox2
            //
            pictureBox2.Image = Resources.PartsFolder;
            pictureBox2.Location = new Point(13, 11);
            pictureBox2.Margin = new Padding(4, 5, 4, 5);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(48, 48);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 20;
            pictureBox2.TabStop = false;
            //
            // CfmPartManagerForm
            //
            AutoScaleDimensions = new SizeF(9F, 22F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _cmdClose;
            ClientSize = new Size(948, 439);
            Controls.Add(_lblLeftTitle);
            Controls.Add(pictureBox2);
            Controls.Add(splitContainer1);
            Controls.Add(_lblCfmName);
            Controls.Add(_lblCfmPartManager);
            Controls.Add(pictureBox1);
            Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CfmPartManagerForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "CFM Part Manager";
            ((ISupportInitialize)pictureBox1).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            _panel1.ResumeLayout(false);
            _panel1.PerformLayout();
            _panel2.ResumeLayout(false);
            _panel2.PerformLayout();
            ((ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
