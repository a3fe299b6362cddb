namespace ForceView
{
    partial class ExportCsvForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _lblProgress;
        private System.Windows.Forms.Button _btnBrowseCsv;
        private System.Windows.Forms.Button _btnBrowseLog;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Button _btnExport;
        private System.Windows.Forms.TextBox _txtCsvPath;
        private System.Windows.Forms.TextBox _txtLogPath;
        private System.Windows.Forms.Label _lblTargetCsv;
        private System.Windows.Forms.Label _lblLogFile;
        private System.Windows.Forms.GroupBox _groupOptions;
        private System.Windows.Forms.RadioButton _rdoLogData;
        private System.Windows.Forms.CheckBox _chkAutoSplit;
        private System.Windows.Forms.Label _lblChannel;
        private System.Windows.Forms.TextBox _txtChanNum;
        private System.Windows.Forms.Label _lblProgValue;
        private System.Windows.Forms.ProgressBar _progress;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.RadioButton _rdoSettings;
        private System.Windows.Forms.NumericUpDown _numRecID;
        private System.Windows.Forms.Label _lblRecID;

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
            this._lblProgress = new System.Windows.Forms.Label();
            this._btnBrowseCsv = new System.Windows.Forms.Button();
            this._btnBrowseLog = new System.Windows.Forms.Button();
            this._txtCsvPath = new System.Windows.Forms.TextBox();
            this._txtLogPath = new System.Windows.Forms.TextBox();
            this._lblTargetCsv = new System.Windows.Forms.Label();
            this._lblLogFile = new System.Windows.Forms.Label();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnExport = new System.Windows.Forms.Button();
            this._groupOptions = new System.Windows.Forms.GroupBox();
            this._numRecID = new System.Windows.Forms.NumericUpDown();
            this._lblRecID = new System.Windows.Forms.Label();
            this._rdoSettings = new System.Windows.Forms.RadioButton();
            this._rdoLogData = new System.Windows.Forms.RadioButton();
            this._chkAutoSplit = new System.Windows.Forms.CheckBox();
            this._lblChannel = new System.Windows.Forms.Label();
            this._txtChanNum = new System.Windows.Forms.TextBox();
            this._lblProgValue = new System.Windows.Forms.Label();
            this._progress = new System.Windows.Forms.ProgressBar();
            this._btnCancel = new System.Windows.Forms.Button();
            this._groupOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numRecID)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblProgress
            // 
            this._lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblProgress.AutoSize = true;
            this._lblProgress.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblProgress.Location = new System.Drawing.Point(12, 278);
            this._lblProgress.Name = "_lblProgress";
            this._lblProgress.Size = new System.Drawing.Size(74, 22);
            this._lblProgress.TabIndex = 14;
            this._lblProgress.Text = "Progress:";
            this._lblProgress.Visible = false;
            // 
            // _btnBrowseCsv
            // 
            this._btnBrowseCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseCsv.Enabled = false;
            this._btnBrowseCsv.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnBrowseCsv.Image = global::ForceView.Properties.Resources.table_save;
            this._btnBrowseCsv.Location = new System.Drawing.Point(519, 85);
            this._btnBrowseCsv.Name = "_btnBrowseCsv";
            this._btnBrowseCsv.Size = new System.Drawing.Size(127, 32);
            this._btnBrowseCsv.TabIndex = 13;
            this._btnBrowseCsv.Text = "Save As...";
            this._btnBrowseCsv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseCsv.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // _btnBrowseLog
            // 
            this._btnBrowseLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseLog.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnBrowseLog.Image = global::ForceView.Properties.Resources.folder;
            this._btnBrowseLog.Location = new System.Drawing.Point(519, 31);
            this._btnBrowseLog.Name = "_btnBrowseLog";
            this._btnBrowseLog.Size = new System.Drawing.Size(127, 32);
            this._btnBrowseLog.TabIndex = 11;
            this._btnBrowseLog.Text = "Browse ...";
            this._btnBrowseLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // _txtCsvPath
            // 
            this._txtCsvPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtCsvPath.BackColor = System.Drawing.Color.White;
            this._txtCsvPath.Enabled = false;
            this._txtCsvPath.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtCsvPath.Location = new System.Drawing.Point(16, 88);
            this._txtCsvPath.Name = "_txtCsvPath";
            this._txtCsvPath.Size = new System.Drawing.Size(499, 26);
            this._txtCsvPath.TabIndex = 16;
            // 
            // _txtLogPath
            // 
            this._txtLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtLogPath.BackColor = System.Drawing.Color.White;
            this._txtLogPath.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtLogPath.Location = new System.Drawing.Point(16, 34);
            this._txtLogPath.Name = "_txtLogPath";
            this._txtLogPath.ReadOnly = true;
            this._txtLogPath.Size = new System.Drawing.Size(499, 26);
            this._txtLogPath.TabIndex = 15;
            // 
            // _lblTargetCsv
            // 
            this._lblTargetCsv.AutoSize = true;
            this._lblTargetCsv.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblTargetCsv.Location = new System.Drawing.Point(12, 63);
            this._lblTargetCsv.Name = "_lblTargetCsv";
            this._lblTargetCsv.Size = new System.Drawing.Size(123, 22);
            this._lblTargetCsv.TabIndex = 19;
            this._lblTargetCsv.Text = "Target CSV File:";
            // 
            // _lblLogFile
            // 
            this._lblLogFile.AutoSize = true;
            this._lblLogFile.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblLogFile.Location = new System.Drawing.Point(12, 9);
            this._lblLogFile.Name = "_lblLogFile";
            this._lblLogFile.Size = new System.Drawing.Size(106, 22);
            this._lblLogFile.TabIndex = 20;
            this._lblLogFile.Text = "CFM Log File:";
            // 
            // _btnClose
            // 
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnClose.Image = global::ForceView.Properties.Resources.cross;
            this._btnClose.Location = new System.Drawing.Point(519, 228);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(127, 38);
            this._btnClose.TabIndex = 18;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // _btnExport
            // 
            this._btnExport.Enabled = false;
            this._btnExport.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnExport.Image = global::ForceView.Properties.Resources.page_excel;
            this._btnExport.Location = new System.Drawing.Point(388, 228);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(125, 38);
            this._btnExport.TabIndex = 17;
            this._btnExport.Text = "Export";
            this._btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // _groupOptions
            // 
            this._groupOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupOptions.Controls.Add(this._numRecID);
            this._groupOptions.Controls.Add(this._lblRecID);
            this._groupOptions.Controls.Add(this._rdoSettings);
            this._groupOptions.Controls.Add(this._rdoLogData);
            this._groupOptions.Location = new System.Drawing.Point(16, 123);
            this._groupOptions.Name = "_groupOptions";
            this._groupOptions.Size = new System.Drawing.Size(630, 62);
            this._groupOptions.TabIndex = 27;
            this._groupOptions.TabStop = false;
            this._groupOptions.Text = "Export";
            // 
            // _numRecID
            // 
            this._numRecID.Enabled = false;
            this._numRecID.Location = new System.Drawing.Point(503, 25);
            this._numRecID.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this._numRecID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numRecID.Name = "_numRecID";
            this._numRecID.Size = new System.Drawing.Size(121, 26);
            this._numRecID.TabIndex = 31;
            this._numRecID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _lblRecID
            // 
            this._lblRecID.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblRecID.Location = new System.Drawing.Point(317, 27);
            this._lblRecID.Name = "_lblRecID";
            this._lblRecID.Size = new System.Drawing.Size(182, 26);
            this._lblRecID.TabIndex = 30;
            this._lblRecID.Text = "Record";
            this._lblRecID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _rdoSettings
            // 
            this._rdoSettings.Location = new System.Drawing.Point(167, 25);
            this._rdoSettings.Name = "_rdoSettings";
            this._rdoSettings.Size = new System.Drawing.Size(186, 26);
            this._rdoSettings.TabIndex = 1;
            this._rdoSettings.Tag = "Settings";
            this._rdoSettings.Text = "Settings";
            this._rdoSettings.UseVisualStyleBackColor = true;
            // 
            // _rdoLogData
            // 
            this._rdoLogData.Checked = true;
            this._rdoLogData.Location = new System.Drawing.Point(12, 25);
            this._rdoLogData.Name = "_rdoLogData";
            this._rdoLogData.Size = new System.Drawing.Size(128, 26);
            this._rdoLogData.TabIndex = 0;
            this._rdoLogData.TabStop = true;
            this._rdoLogData.Tag = "Production";
            this._rdoLogData.Text = "Production";
            this._rdoLogData.UseVisualStyleBackColor = true;
            // 
            // _chkAutoSplit
            // 
            this._chkAutoSplit.AutoSize = true;
            this._chkAutoSplit.Location = new System.Drawing.Point(16, 206);
            this._chkAutoSplit.Name = "_chkAutoSplit";
            this._chkAutoSplit.Size = new System.Drawing.Size(180, 26);
            this._chkAutoSplit.TabIndex = 28;
            this._chkAutoSplit.Text = "Auto-Split Large Files";
            this._chkAutoSplit.UseVisualStyleBackColor = true;
            // 
            // _lblChannel
            // 
            this._lblChannel.AutoSize = true;
            this._lblChannel.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblChannel.Location = new System.Drawing.Point(12, 242);
            this._lblChannel.Name = "_lblChannel";
            this._lblChannel.Size = new System.Drawing.Size(72, 22);
            this._lblChannel.TabIndex = 29;
            this._lblChannel.Text = "Channel:";
            // 
            // _txtChanNum
            // 
            this._txtChanNum.BackColor = System.Drawing.Color.White;
            this._txtChanNum.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtChanNum.Location = new System.Drawing.Point(143, 239);
            this._txtChanNum.Name = "_txtChanNum";
            this._txtChanNum.Size = new System.Drawing.Size(53, 26);
            this._txtChanNum.TabIndex = 30;
            this._txtChanNum.Text = "1";
            this._txtChanNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _lblProgValue
            // 
            this._lblProgValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblProgValue.AutoSize = true;
            this._lblProgValue.Location = new System.Drawing.Point(140, 278);
            this._lblProgValue.Name = "_lblProgValue";
            this._lblProgValue.Size = new System.Drawing.Size(78, 22);
            this._lblProgValue.TabIndex = 14;
            this._lblProgValue.Text = "0 Records";
            this._lblProgValue.Visible = false;
            // 
            // _progress
            // 
            this._progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progress.Location = new System.Drawing.Point(16, 303);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(588, 10);
            this._progress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this._progress.TabIndex = 31;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnCancel.Image = global::ForceView.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(620, 291);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(26, 22);
            this._btnCancel.TabIndex = 32;
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.Visible = false;
            // 
            // ExportCsvForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(658, 322);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._progress);
            this.Controls.Add(this._txtChanNum);
            this.Controls.Add(this._lblChannel);
            this.Controls.Add(this._chkAutoSplit);
            this.Controls.Add(this._groupOptions);
            this.Controls.Add(this._lblProgValue);
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._btnBrowseCsv);
            this.Controls.Add(this._btnBrowseLog);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this._txtCsvPath);
            this.Controls.Add(this._txtLogPath);
            this.Controls.Add(this._lblTargetCsv);
            this.Controls.Add(this._lblLogFile);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(455, 258);
            this.Name = "ExportCsvForm";
            this.Text = "Log CSV Exporter";
            this._groupOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._numRecID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
