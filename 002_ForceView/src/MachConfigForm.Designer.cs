namespace ForceView
{
    partial class MachConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachConfigForm));
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._tabChannels = new System.Windows.Forms.TabControl();
            this._btnHelp = new System.Windows.Forms.Button();
            this._btnProfManager = new System.Windows.Forms.Button();
            this._btnLoadCfg = new System.Windows.Forms.Button();
            this._btnSaveCfg = new System.Windows.Forms.Button();
            this._btnDefaultsLoad = new System.Windows.Forms.Button();
            this._btnRefreshIP = new System.Windows.Forms.Button();
            this._btnDefaultsSave = new System.Windows.Forms.Button();
            this._stCfgIPStatus = new System.Windows.Forms.StatusStrip();
            this._tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblLogCount = new System.Windows.Forms.Label();
            this._cmdExport = new System.Windows.Forms.Button();
            this._stCfgIPStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::ForceView.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(846, 608);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(117, 32);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = global::ForceView.Properties.Resources.tick;
            this._btnApply.Location = new System.Drawing.Point(723, 608);
            this._btnApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(117, 32);
            this._btnApply.TabIndex = 1;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnApply.UseVisualStyleBackColor = true;
            this._btnApply.Click += new System.EventHandler(this.OnSaveToCfm);
            // 
            // _tabChannels
            // 
            this._tabChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabChannels.HotTrack = true;
            this._tabChannels.Location = new System.Drawing.Point(12, 50);
            this._tabChannels.Margin = new System.Windows.Forms.Padding(2);
            this._tabChannels.Name = "_tabChannels";
            this._tabChannels.SelectedIndex = 0;
            this._tabChannels.Size = new System.Drawing.Size(953, 525);
            this._tabChannels.TabIndex = 0;
            this._tabChannels.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabIndexChanged);
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnHelp.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnHelp.Image = global::ForceView.Properties.Resources.help;
            this._btnHelp.Location = new System.Drawing.Point(883, 12);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(80, 33);
            this._btnHelp.TabIndex = 9;
            this._btnHelp.Text = "Help";
            this._btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnHelp.UseVisualStyleBackColor = true;
            this._btnHelp.Visible = false;
            // 
            // _btnProfManager
            // 
            this._btnProfManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProfManager.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnProfManager.Image = ((System.Drawing.Image)(resources.GetObject("_btnProfManager.Image")));
            this._btnProfManager.Location = new System.Drawing.Point(674, 12);
            this._btnProfManager.Name = "_btnProfManager";
            this._btnProfManager.Size = new System.Drawing.Size(203, 33);
            this._btnProfManager.TabIndex = 8;
            this._btnProfManager.Text = "Profile Manager...";
            this._btnProfManager.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnProfManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnProfManager.UseVisualStyleBackColor = true;
            this._btnProfManager.Click += new System.EventHandler(this.OnImportExport);
            // 
            // _btnLoadCfg
            // 
            this._btnLoadCfg.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnLoadCfg.Image = ((System.Drawing.Image)(resources.GetObject("_btnLoadCfg.Image")));
            this._btnLoadCfg.Location = new System.Drawing.Point(12, 12);
            this._btnLoadCfg.Name = "_btnLoadCfg";
            this._btnLoadCfg.Size = new System.Drawing.Size(161, 33);
            this._btnLoadCfg.TabIndex = 6;
            this._btnLoadCfg.Text = "Load...";
            this._btnLoadCfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnLoadCfg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnLoadCfg.UseVisualStyleBackColor = true;
            this._btnLoadCfg.Click += new System.EventHandler(this.OnLoadConfig);
            // 
            // _btnSaveCfg
            // 
            this._btnSaveCfg.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnSaveCfg.Image = ((System.Drawing.Image)(resources.GetObject("_btnSaveCfg.Image")));
            this._btnSaveCfg.Location = new System.Drawing.Point(179, 12);
            this._btnSaveCfg.Name = "_btnSaveCfg";
            this._btnSaveCfg.Size = new System.Drawing.Size(169, 33);
            this._btnSaveCfg.TabIndex = 7;
            this._btnSaveCfg.Tag = "Save";
            this._btnSaveCfg.Text = "Save...";
            this._btnSaveCfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSaveCfg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnSaveCfg.UseVisualStyleBackColor = true;
            this._btnSaveCfg.Click += new System.EventHandler(this.OnSaveToFile);
            // 
            // _btnDefaultsLoad
            // 
            this._btnDefaultsLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaultsLoad.AutoSize = true;
            this._btnDefaultsLoad.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaultsLoad.Image = global::ForceView.Properties.Resources.arrow_refresh;
            this._btnDefaultsLoad.Location = new System.Drawing.Point(12, 608);
            this._btnDefaultsLoad.Name = "_btnDefaultsLoad";
            this._btnDefaultsLoad.Size = new System.Drawing.Size(161, 32);
            this._btnDefaultsLoad.TabIndex = 3;
            this._btnDefaultsLoad.Text = "Load Defaults";
            this._btnDefaultsLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaultsLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaultsLoad.UseVisualStyleBackColor = true;
            this._btnDefaultsLoad.Click += new System.EventHandler(this.OnLoadDefaults);
            // 
            // _btnRefreshIP
            // 
            this._btnRefreshIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnRefreshIP.Enabled = false;
            this._btnRefreshIP.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnRefreshIP.Image = global::ForceView.Properties.Resources.arrow_refresh;
            this._btnRefreshIP.Location = new System.Drawing.Point(600, 608);
            this._btnRefreshIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnRefreshIP.Name = "_btnRefreshIP";
            this._btnRefreshIP.Size = new System.Drawing.Size(117, 32);
            this._btnRefreshIP.TabIndex = 5;
            this._btnRefreshIP.Text = "Refresh IP";
            this._btnRefreshIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnRefreshIP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnRefreshIP.UseVisualStyleBackColor = true;
            this._btnRefreshIP.Visible = false;
            this._btnRefreshIP.Click += new System.EventHandler(this.OnRefreshIP);
            // 
            // _btnDefaultsSave
            // 
            this._btnDefaultsSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaultsSave.AutoSize = true;
            this._btnDefaultsSave.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaultsSave.Image = global::ForceView.Properties.Resources.table_save;
            this._btnDefaultsSave.Location = new System.Drawing.Point(179, 608);
            this._btnDefaultsSave.Name = "_btnDefaultsSave";
            this._btnDefaultsSave.Size = new System.Drawing.Size(161, 32);
            this._btnDefaultsSave.TabIndex = 4;
            this._btnDefaultsSave.Text = "Save Defaults";
            this._btnDefaultsSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaultsSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaultsSave.UseVisualStyleBackColor = true;
            this._btnDefaultsSave.Click += new System.EventHandler(this.OnSaveDefaults);
            // 
            // _stCfgIPStatus
            // 
            this._stCfgIPStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._stCfgIPStatus.AutoSize = false;
            this._stCfgIPStatus.Dock = System.Windows.Forms.DockStyle.None;
            this._stCfgIPStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsStatus});
            this._stCfgIPStatus.Location = new System.Drawing.Point(12, 579);
            this._stCfgIPStatus.Name = "_stCfgIPStatus";
            this._stCfgIPStatus.Size = new System.Drawing.Size(951, 26);
            this._stCfgIPStatus.TabIndex = 35;
            this._stCfgIPStatus.Text = "statusStrip1";
            this._stCfgIPStatus.Visible = false;
            // 
            // _tsStatus
            // 
            this._tsStatus.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsStatus.Name = "_tsStatus";
            this._tsStatus.Size = new System.Drawing.Size(936, 21);
            this._tsStatus.Spring = true;
            this._tsStatus.Text = "Network state status:";
            this._tsStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblLogCount
            // 
            this._lblLogCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblLogCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblLogCount.Location = new System.Drawing.Point(786, 581);
            this._lblLogCount.Name = "_lblLogCount";
            this._lblLogCount.Size = new System.Drawing.Size(177, 23);
            this._lblLogCount.TabIndex = 36;
            this._lblLogCount.Text = "RecID = 1";
            this._lblLogCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _cmdExport
            // 
            this._cmdExport.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdExport.Image = global::ForceView.Properties.Resources.page_excel;
            this._cmdExport.Location = new System.Drawing.Point(354, 12);
            this._cmdExport.Name = "_cmdExport";
            this._cmdExport.Size = new System.Drawing.Size(255, 33);
            this._cmdExport.TabIndex = 37;
            this._cmdExport.Tag = "Save";
            this._cmdExport.Text = "Export to CSV...";
            this._cmdExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdExport.UseVisualStyleBackColor = true;
            this._cmdExport.Click += new System.EventHandler(this.OnSaveFriendlyFormat);
            // 
            // MachConfigForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(975, 653);
            this.Controls.Add(this._cmdExport);
            this.Controls.Add(this._lblLogCount);
            this.Controls.Add(this._btnDefaultsSave);
            this.Controls.Add(this._btnDefaultsLoad);
            this.Controls.Add(this._btnHelp);
            this.Controls.Add(this._btnProfManager);
            this.Controls.Add(this._btnLoadCfg);
            this.Controls.Add(this._btnSaveCfg);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnRefreshIP);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._tabChannels);
            this.Controls.Add(this._stCfgIPStatus);
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MachConfigForm";
            this._stCfgIPStatus.ResumeLayout(false);
            this._stCfgIPStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnApply;
        private System.Windows.Forms.TabControl _tabChannels;
        private System.Windows.Forms.Button _btnHelp;
        private System.Windows.Forms.Button _btnProfManager;
        private System.Windows.Forms.Button _btnLoadCfg;
        private System.Windows.Forms.Button _btnSaveCfg;
        private System.Windows.Forms.Button _btnDefaultsLoad;
        private System.Windows.Forms.Button _btnRefreshIP;
        private System.Windows.Forms.Button _btnDefaultsSave;
        private System.Windows.Forms.StatusStrip _stCfgIPStatus;
        private System.Windows.Forms.ToolStripStatusLabel _tsStatus;
        private System.Windows.Forms.Label _lblLogCount;
        private System.Windows.Forms.Button _cmdExport;
    }
}
