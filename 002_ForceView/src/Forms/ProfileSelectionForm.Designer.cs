using ForceView.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace ForceView.Forms
{
    partial class ProfileSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileSelectionForm));
            this._cmdApply = new System.Windows.Forms.Button();
            this._lblDefaultPath = new System.Windows.Forms.Label();
            this._lblPath = new System.Windows.Forms.Label();
            this._lstProfileList = new System.Windows.Forms.ListBox();
            this._spltContainer = new System.Windows.Forms.SplitContainer();
            this._txtProfileName = new System.Windows.Forms.TextBox();
            this._cmdDeleteLocal = new System.Windows.Forms.Button();
            this._lblExport = new System.Windows.Forms.Label();
            this._cmdExport = new System.Windows.Forms.Button();
            this._cmdDeleteRemote = new System.Windows.Forms.Button();
            this._lblImport = new System.Windows.Forms.Label();
            this._lblRemoteFiles = new System.Windows.Forms.Label();
            this._cmdImport = new System.Windows.Forms.Button();
            this._cmdClose = new System.Windows.Forms.Button();
            this._cmdSave = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._fileExplorer = new FileExplorer.FileExplorerCtrl();
            ((System.ComponentModel.ISupportInitialize)(this._spltContainer)).BeginInit();
            this._spltContainer.Panel1.SuspendLayout();
            this._spltContainer.Panel2.SuspendLayout();
            this._spltContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cmdApply
            // 
            this._cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdApply.AutoSize = true;
            this._cmdApply.Enabled = false;
            this._cmdApply.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdApply.Image = global::ForceView.Properties.Resources.tick;
            this._cmdApply.Location = new System.Drawing.Point(789, 475);
            this._cmdApply.Name = "_cmdApply";
            this._cmdApply.Size = new System.Drawing.Size(162, 30);
            this._cmdApply.TabIndex = 1;
            this._cmdApply.Tag = "SaveApply";
            this._cmdApply.Text = "Save and Apply";
            this._cmdApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdApply.UseVisualStyleBackColor = true;
            this._cmdApply.Click += new System.EventHandler(this.OnApply);
            // 
            // _lblDefaultPath
            // 
            this._lblDefaultPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblDefaultPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDefaultPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._lblDefaultPath.Location = new System.Drawing.Point(13, 47);
            this._lblDefaultPath.Name = "_lblDefaultPath";
            this._lblDefaultPath.Size = new System.Drawing.Size(493, 26);
            this._lblDefaultPath.TabIndex = 2;
            this._lblDefaultPath.Text = "label1";
            this._lblDefaultPath.Resize += new System.EventHandler(this.OnResize);
            // 
            // _lblPath
            // 
            this._lblPath.AutoSize = true;
            this._lblPath.Location = new System.Drawing.Point(11, 29);
            this._lblPath.Name = "_lblPath";
            this._lblPath.Size = new System.Drawing.Size(120, 18);
            this._lblPath.TabIndex = 1;
            this._lblPath.Text = "Default Profile Path";
            // 
            // _lstProfileList
            // 
            this._lstProfileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lstProfileList.FormattingEnabled = true;
            this._lstProfileList.IntegralHeight = false;
            this._lstProfileList.ItemHeight = 18;
            this._lstProfileList.Location = new System.Drawing.Point(14, 77);
            this._lstProfileList.Name = "_lstProfileList";
            this._lstProfileList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._lstProfileList.Size = new System.Drawing.Size(493, 356);
            this._lstProfileList.Sorted = true;
            this._lstProfileList.TabIndex = 3;
            this._lstProfileList.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChanged);
            this._lstProfileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this._lstProfileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // _spltContainer
            // 
            this._spltContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._spltContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._spltContainer.Location = new System.Drawing.Point(0, 0);
            this._spltContainer.Name = "_spltContainer";
            // 
            // _spltContainer.Panel1
            // 
            this._spltContainer.Panel1.Controls.Add(this._txtProfileName);
            this._spltContainer.Panel1.Controls.Add(this._cmdDeleteLocal);
            this._spltContainer.Panel1.Controls.Add(this._lblExport);
            this._spltContainer.Panel1.Controls.Add(this._cmdExport);
            this._spltContainer.Panel1.Controls.Add(this._lstProfileList);
            this._spltContainer.Panel1.Controls.Add(this._lblPath);
            this._spltContainer.Panel1.Controls.Add(this._lblDefaultPath);
            this._spltContainer.Panel1MinSize = 100;
            // 
            // _spltContainer.Panel2
            // 
            this._spltContainer.Panel2.Controls.Add(this._fileExplorer);
            this._spltContainer.Panel2.Controls.Add(this._cmdDeleteRemote);
            this._spltContainer.Panel2.Controls.Add(this._lblImport);
            this._spltContainer.Panel2.Controls.Add(this._lblRemoteFiles);
            this._spltContainer.Panel2.Controls.Add(this._cmdImport);
            this._spltContainer.Panel2MinSize = 100;
            this._spltContainer.Size = new System.Drawing.Size(1071, 469);
            this._spltContainer.SplitterDistance = 523;
            this._spltContainer.TabIndex = 0;
            // 
            // _txtProfileName
            // 
            this._txtProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtProfileName.BackColor = System.Drawing.Color.Yellow;
            this._txtProfileName.Location = new System.Drawing.Point(14, 439);
            this._txtProfileName.Name = "_txtProfileName";
            this._txtProfileName.Size = new System.Drawing.Size(492, 23);
            this._txtProfileName.TabIndex = 6;
            this._txtProfileName.Text = "Enter Profile name here...";
            this._txtProfileName.TextChanged += new System.EventHandler(this.OnProfileNameTextChanged);
            this._txtProfileName.Enter += new System.EventHandler(this.OnProfileNameEnter);
            this._txtProfileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnProfileNameKeyDown);
            // 
            // _cmdDeleteLocal
            // 
            this._cmdDeleteLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdDeleteLocal.Enabled = false;
            this._cmdDeleteLocal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdDeleteLocal.Image = global::ForceView.Properties.Resources.delete;
            this._cmdDeleteLocal.Location = new System.Drawing.Point(312, 3);
            this._cmdDeleteLocal.Name = "_cmdDeleteLocal";
            this._cmdDeleteLocal.Size = new System.Drawing.Size(95, 28);
            this._cmdDeleteLocal.TabIndex = 4;
            this._cmdDeleteLocal.Text = "Delete";
            this._cmdDeleteLocal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdDeleteLocal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdDeleteLocal.UseVisualStyleBackColor = true;
            this._cmdDeleteLocal.Click += new System.EventHandler(this.OnDeleteLocal);
            // 
            // _lblExport
            // 
            this._lblExport.AutoSize = true;
            this._lblExport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblExport.Location = new System.Drawing.Point(11, 7);
            this._lblExport.Name = "_lblExport";
            this._lblExport.Size = new System.Drawing.Size(73, 18);
            this._lblExport.TabIndex = 0;
            this._lblExport.Text = "Local Files";
            // 
            // _cmdExport
            // 
            this._cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdExport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdExport.Image = global::ForceView.Properties.Resources.arrow_right;
            this._cmdExport.Location = new System.Drawing.Point(413, 3);
            this._cmdExport.Name = "_cmdExport";
            this._cmdExport.Size = new System.Drawing.Size(94, 28);
            this._cmdExport.TabIndex = 5;
            this._cmdExport.Text = "Export";
            this._cmdExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdExport.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this._cmdExport.UseVisualStyleBackColor = true;
            this._cmdExport.Click += new System.EventHandler(this.OnExport);
            // 
            // _cmdDeleteRemote
            // 
            this._cmdDeleteRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdDeleteRemote.Enabled = false;
            this._cmdDeleteRemote.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdDeleteRemote.Image = global::ForceView.Properties.Resources.delete;
            this._cmdDeleteRemote.Location = new System.Drawing.Point(344, 3);
            this._cmdDeleteRemote.Name = "_cmdDeleteRemote";
            this._cmdDeleteRemote.Size = new System.Drawing.Size(95, 28);
            this._cmdDeleteRemote.TabIndex = 2;
            this._cmdDeleteRemote.Text = "Delete";
            this._cmdDeleteRemote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdDeleteRemote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdDeleteRemote.UseVisualStyleBackColor = true;
            this._cmdDeleteRemote.Click += new System.EventHandler(this.OnDeleteRemote);
            // 
            // _lblImport
            // 
            this._lblImport.AutoSize = true;
            this._lblImport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblImport.Location = new System.Drawing.Point(3, 7);
            this._lblImport.Name = "_lblImport";
            this._lblImport.Size = new System.Drawing.Size(86, 18);
            this._lblImport.TabIndex = 0;
            this._lblImport.Text = "Remote Files";
            // 
            // _lblRemoteFiles
            // 
            this._lblRemoteFiles.AutoSize = true;
            this._lblRemoteFiles.Location = new System.Drawing.Point(3, 29);
            this._lblRemoteFiles.Name = "_lblRemoteFiles";
            this._lblRemoteFiles.Size = new System.Drawing.Size(280, 18);
            this._lblRemoteFiles.TabIndex = 1;
            this._lblRemoteFiles.Text = "Select local files and click Import to transfer...";
            // 
            // _cmdImport
            // 
            this._cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdImport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdImport.Image = global::ForceView.Properties.Resources.arrow_left;
            this._cmdImport.Location = new System.Drawing.Point(445, 3);
            this._cmdImport.Name = "_cmdImport";
            this._cmdImport.Size = new System.Drawing.Size(94, 28);
            this._cmdImport.TabIndex = 3;
            this._cmdImport.Text = "Import";
            this._cmdImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdImport.UseVisualStyleBackColor = true;
            this._cmdImport.Click += new System.EventHandler(this.OnImport);
            // 
            // _cmdClose
            // 
            this._cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdClose.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdClose.Image = global::ForceView.Properties.Resources.cross;
            this._cmdClose.Location = new System.Drawing.Point(957, 475);
            this._cmdClose.Name = "_cmdClose";
            this._cmdClose.Size = new System.Drawing.Size(103, 30);
            this._cmdClose.TabIndex = 2;
            this._cmdClose.Tag = "Close";
            this._cmdClose.Text = "Close";
            this._cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdClose.UseVisualStyleBackColor = true;
            // 
            // _cmdSave
            // 
            this._cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdSave.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdSave.Image = global::ForceView.Properties.Resources.tick;
            this._cmdSave.Location = new System.Drawing.Point(680, 475);
            this._cmdSave.Name = "_cmdSave";
            this._cmdSave.Size = new System.Drawing.Size(103, 30);
            this._cmdSave.TabIndex = 3;
            this._cmdSave.Tag = "Save";
            this._cmdSave.Text = "Save";
            this._cmdSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdSave.UseVisualStyleBackColor = true;
            this._cmdSave.Click += new System.EventHandler(this.OnApply);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "");
            // 
            // _fileExplorer
            // 
            this._fileExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._fileExplorer.DefaultHomePath = null;
            this._fileExplorer.ExtensionFilter = ".settings";
            this._fileExplorer.Location = new System.Drawing.Point(0, 51);
            this._fileExplorer.Margin = new System.Windows.Forms.Padding(4);
            this._fileExplorer.Name = "_fileExplorer";
            this._fileExplorer.SelectedPath = "C:\\";
            this._fileExplorer.Size = new System.Drawing.Size(540, 416);
            this._fileExplorer.TabIndex = 4;
            // 
            // ProfileSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cmdClose;
            this.ClientSize = new System.Drawing.Size(1072, 515);
            this.Controls.Add(this._cmdSave);
            this.Controls.Add(this._cmdClose);
            this.Controls.Add(this._spltContainer);
            this.Controls.Add(this._cmdApply);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "ProfileSelectionForm";
            this.Text = "CFM Part Numbers";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Resize += new System.EventHandler(this.OnResize);
            this._spltContainer.Panel1.ResumeLayout(false);
            this._spltContainer.Panel1.PerformLayout();
            this._spltContainer.Panel2.ResumeLayout(false);
            this._spltContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spltContainer)).EndInit();
            this._spltContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Button _cmdApply;
        private Label _lblDefaultPath;
        private Label _lblPath;
        private ListBox _lstProfileList;
        private SplitContainer _spltContainer;
        private Label _lblExport;
        private Button _cmdExport;
        private Label _lblImport;
        private Label _lblRemoteFiles;
        private Button _cmdImport;
        private Button _cmdDeleteLocal;
        private Button _cmdClose;
        private TextBox _txtProfileName;
        private Button _cmdDeleteRemote;
        private Button _cmdSave;
        private FileExplorer.FileExplorerCtrl _fileExplorer;
        private ImageList imageList1;
    }
}
