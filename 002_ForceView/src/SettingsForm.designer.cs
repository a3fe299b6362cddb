namespace ForceView
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class SettingsForm : System.Windows.Forms.Form, Talrenix.Utilities.ITranslatable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._lstSettings = new System.Windows.Forms.ListBox();
            this._group = new System.Windows.Forms.GroupBox();
            this._scrollbar = new System.Windows.Forms.HScrollBar();
            this._lblLogCount = new System.Windows.Forms.Label();
            this._tabChannels = new System.Windows.Forms.TabControl();
            this._btnHelp = new System.Windows.Forms.Button();
            this._btnProfManager = new System.Windows.Forms.Button();
            this._btnLoadCfg = new System.Windows.Forms.Button();
            this._btnSaveCfg = new System.Windows.Forms.Button();
            this._btnDefaultsLoad = new System.Windows.Forms.Button();
            this._btnSetAllChans = new System.Windows.Forms.Button();
            this._btnDefaultsSave = new System.Windows.Forms.Button();
            this._cmdExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F);
            this._btnCancel.Image = global::ForceView.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(856, 552);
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
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 11.25F);
            this._btnApply.Image = global::ForceView.Properties.Resources.tick;
            this._btnApply.Location = new System.Drawing.Point(733, 552);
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
            // _lstSettings
            // 
            this._lstSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._lstSettings.FormattingEnabled = true;
            this._lstSettings.IntegralHeight = false;
            this._lstSettings.ItemHeight = 18;
            this._lstSettings.Location = new System.Drawing.Point(18, 102);
            this._lstSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._lstSettings.Name = "_lstSettings";
            this._lstSettings.Size = new System.Drawing.Size(184, 418);
            this._lstSettings.TabIndex = 11;
            // 
            // _group
            // 
            this._group.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._group.Location = new System.Drawing.Point(208, 94);
            this._group.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._group.Name = "_group";
            this._group.Padding = new System.Windows.Forms.Padding(7, 11, 3, 4);
            this._group.Size = new System.Drawing.Size(758, 427);
            this._group.TabIndex = 0;
            this._group.TabStop = false;
            // 
            // _scrollbar
            // 
            this._scrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._scrollbar.Location = new System.Drawing.Point(12, 528);
            this._scrollbar.Name = "_scrollbar";
            this._scrollbar.Size = new System.Drawing.Size(824, 20);
            this._scrollbar.TabIndex = 12;
            this._scrollbar.Value = 1;
            this._scrollbar.ValueChanged += new System.EventHandler(this.OnScrollChanged);
            // 
            // _lblLogCount
            // 
            this._lblLogCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblLogCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblLogCount.Location = new System.Drawing.Point(839, 527);
            this._lblLogCount.Name = "_lblLogCount";
            this._lblLogCount.Size = new System.Drawing.Size(128, 23);
            this._lblLogCount.TabIndex = 13;
            this._lblLogCount.Text = "RecID = 1";
            this._lblLogCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this._tabChannels.Size = new System.Drawing.Size(963, 476);
            this._tabChannels.TabIndex = 10;
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnHelp.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnHelp.Image = global::ForceView.Properties.Resources.help;
            this._btnHelp.Location = new System.Drawing.Point(893, 12);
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
            this._btnProfManager.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnProfManager.Image = global::ForceView.Properties.Resources.ImportExport;
            this._btnProfManager.Location = new System.Drawing.Point(615, 12);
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
            this._btnLoadCfg.Font = new System.Drawing.Font("Trebuchet MS", 12F);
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
            this._btnSaveCfg.Font = new System.Drawing.Font("Trebuchet MS", 12F);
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
            this._btnSaveCfg.Click += new System.EventHandler(this.OnSaveConfigFile);
            // 
            // _btnDefaultsLoad
            // 
            this._btnDefaultsLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaultsLoad.AutoSize = true;
            this._btnDefaultsLoad.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnDefaultsLoad.Image = global::ForceView.Properties.Resources.arrow_refresh;
            this._btnDefaultsLoad.Location = new System.Drawing.Point(12, 552);
            this._btnDefaultsLoad.Name = "_btnDefaultsLoad";
            this._btnDefaultsLoad.Size = new System.Drawing.Size(161, 32);
            this._btnDefaultsLoad.TabIndex = 3;
            this._btnDefaultsLoad.Text = "Load Defaults";
            this._btnDefaultsLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaultsLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaultsLoad.UseVisualStyleBackColor = true;
            this._btnDefaultsLoad.Click += new System.EventHandler(this.OnLoadDefaults);
            // 
            // _btnSetAllChans
            // 
            this._btnSetAllChans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSetAllChans.Font = new System.Drawing.Font("Trebuchet MS", 11.25F);
            this._btnSetAllChans.Image = global::ForceView.Properties.Resources.applyAll;
            this._btnSetAllChans.Location = new System.Drawing.Point(503, 552);
            this._btnSetAllChans.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnSetAllChans.Name = "_btnSetAllChans";
            this._btnSetAllChans.Size = new System.Drawing.Size(224, 32);
            this._btnSetAllChans.TabIndex = 5;
            this._btnSetAllChans.Text = "Set all channels...";
            this._btnSetAllChans.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSetAllChans.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnSetAllChans.UseVisualStyleBackColor = true;
            this._btnSetAllChans.Click += new System.EventHandler(this.OnSetAllChannels);
            // 
            // _btnDefaultsSave
            // 
            this._btnDefaultsSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaultsSave.AutoSize = true;
            this._btnDefaultsSave.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnDefaultsSave.Image = global::ForceView.Properties.Resources.table_save;
            this._btnDefaultsSave.Location = new System.Drawing.Point(179, 552);
            this._btnDefaultsSave.Name = "_btnDefaultsSave";
            this._btnDefaultsSave.Size = new System.Drawing.Size(161, 32);
            this._btnDefaultsSave.TabIndex = 4;
            this._btnDefaultsSave.Text = "Save Defaults";
            this._btnDefaultsSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaultsSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaultsSave.UseVisualStyleBackColor = true;
            this._btnDefaultsSave.Click += new System.EventHandler(this.OnSaveDefaults);
            // 
            // _cmdExport
            // 
            this._cmdExport.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._cmdExport.Image = global::ForceView.Properties.Resources.page_excel1;
            this._cmdExport.Location = new System.Drawing.Point(354, 12);
            this._cmdExport.Name = "_cmdExport";
            this._cmdExport.Size = new System.Drawing.Size(255, 33);
            this._cmdExport.TabIndex = 38;
            this._cmdExport.Tag = "Save";
            this._cmdExport.Text = "Export to CSV...";
            this._cmdExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdExport.UseVisualStyleBackColor = true;
            this._cmdExport.Click += new System.EventHandler(this.OnSaveFriendlyFormat);
            // 
            // SettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(985, 597);
            this.Controls.Add(this._cmdExport);
            this.Controls.Add(this._btnSetAllChans);
            this.Controls.Add(this._btnDefaultsSave);
            this.Controls.Add(this._btnDefaultsLoad);
            this.Controls.Add(this._btnHelp);
            this.Controls.Add(this._btnProfManager);
            this.Controls.Add(this._btnLoadCfg);
            this.Controls.Add(this._btnSaveCfg);
            this.Controls.Add(this._scrollbar);
            this.Controls.Add(this._lblLogCount);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._group);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._lstSettings);
            this.Controls.Add(this._tabChannels);
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button _btnCancel;
        private Button _btnApply;
        private ListBox _lstSettings;
        private GroupBox _group;
        private HScrollBar _scrollbar;
        private Label _lblLogCount;
        private TabControl _tabChannels;
        private Button _btnHelp;
        private Button _btnProfManager;
        private Button _btnLoadCfg;
        private Button _btnSaveCfg;
        private Button _btnDefaultsLoad;
        private Button _btnSetAllChans;
        private Button _btnDefaultsSave;
        private Button _cmdExport;
    }
}
