namespace ForceView
{
    partial class OptionsForm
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
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._numAutoSignOut = new System.Windows.Forms.NumericUpDown();
            this._lblAutoSignout = new System.Windows.Forms.Label();
            this._chkAutoPopup = new System.Windows.Forms.CheckBox();
            this._chkMultiChannel = new System.Windows.Forms.CheckBox();
            this._lblDefaultUnitName = new System.Windows.Forms.Label();
            this._txtDefaultUnitName = new System.Windows.Forms.TextBox();
            this._chkSinglePopup = new System.Windows.Forms.CheckBox();
            this._chkHidePopupBorder = new System.Windows.Forms.CheckBox();
            this._chkHidePopupTol = new System.Windows.Forms.CheckBox();
            this._txtPopupTop = new System.Windows.Forms.TextBox();
            this._txtPopupLeft = new System.Windows.Forms.TextBox();
            this._lblTop = new System.Windows.Forms.Label();
            this._lblLeft = new System.Windows.Forms.Label();
            this._lblWidth = new System.Windows.Forms.Label();
            this._lblHeight = new System.Windows.Forms.Label();
            this._txtPopupWidth = new System.Windows.Forms.TextBox();
            this._txtPopupHeight = new System.Windows.Forms.TextBox();
            this._grpPopup = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this._chkDisablePopup = new System.Windows.Forms.CheckBox();
            this._lblProfileLocation = new System.Windows.Forms.Label();
            this._btnBrowseProfPath = new System.Windows.Forms.Button();
            this._txtProfDir = new System.Windows.Forms.TextBox();
            this._lblGrossChgLimit = new System.Windows.Forms.Label();
            this._numGrossChgLimits = new System.Windows.Forms.NumericUpDown();
            this._lblPopupOpac = new System.Windows.Forms.Label();
            this._numOpacity = new System.Windows.Forms.NumericUpDown();
            this._lblLogFileLocation = new System.Windows.Forms.Label();
            this._btnBrowseLogPath = new System.Windows.Forms.Button();
            this._txtLogDir = new System.Windows.Forms.TextBox();
            this._chkMinimizeToTray = new System.Windows.Forms.CheckBox();
            this._chkStartInSystemTray = new System.Windows.Forms.CheckBox();
            this._chkPermissionToRestoreSysTray = new System.Windows.Forms.CheckBox();
            this._lblAutoLogFileLoc = new System.Windows.Forms.Label();
            this._btnBrowseAutoLogPath = new System.Windows.Forms.Button();
            this._txtAutoLogDir = new System.Windows.Forms.TextBox();
            this._chkDisableAutoLog = new System.Windows.Forms.CheckBox();
            this._lblAutoDelete = new System.Windows.Forms.Label();
            this._numDaysDelete = new System.Windows.Forms.NumericUpDown();
            this._lblDays = new System.Windows.Forms.Label();
            this._chkDisableAutoSignOut = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numAutoSignOut)).BeginInit();
            this._grpPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numGrossChgLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numDaysDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(290, 253);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(14, 18);
            label1.TabIndex = 17;
            label1.Text = "s";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(288, 282);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(16, 18);
            label2.TabIndex = 20;
            label2.Text = "%";
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::ForceView.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(319, 588);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(129, 33);
            this._btnCancel.TabIndex = 34;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = global::ForceView.Properties.Resources.tick;
            this._btnApply.Location = new System.Drawing.Point(180, 588);
            this._btnApply.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(129, 33);
            this._btnApply.TabIndex = 33;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnApply.UseVisualStyleBackColor = true;
            this._btnApply.Click += new System.EventHandler(this.OnApply);
            // 
            // _numAutoSignOut
            // 
            this._numAutoSignOut.Location = new System.Drawing.Point(210, 251);
            this._numAutoSignOut.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this._numAutoSignOut.Minimum = new decimal(new int[] { 60, 0, 0, 0 });
            this._numAutoSignOut.Name = "_numAutoSignOut";
            this._numAutoSignOut.Size = new System.Drawing.Size(74, 23);
            this._numAutoSignOut.TabIndex = 16;
            this._numAutoSignOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numAutoSignOut.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // _lblAutoSignout
            // 
            this._lblAutoSignout.AutoSize = true;
            this._lblAutoSignout.Location = new System.Drawing.Point(12, 250);
            this._lblAutoSignout.Name = "_lblAutoSignout";
            this._lblAutoSignout.Size = new System.Drawing.Size(139, 18);
            this._lblAutoSignout.TabIndex = 15;
            this._lblAutoSignout.Text = "Auto-Sign Out Interval";
            // 
            // _chkAutoPopup
            // 
            this._chkAutoPopup.AutoSize = true;
            this._chkAutoPopup.Location = new System.Drawing.Point(12, 390);
            this._chkAutoPopup.Name = "_chkAutoPopup";
            this._chkAutoPopup.Size = new System.Drawing.Size(158, 22);
            this._chkAutoPopup.TabIndex = 25;
            this._chkAutoPopup.Text = "Startup In Popup Mode";
            this._chkAutoPopup.UseVisualStyleBackColor = true;
            // 
            // _chkMultiChannel
            // 
            this._chkMultiChannel.AutoSize = true;
            this._chkMultiChannel.Location = new System.Drawing.Point(12, 474);
            this._chkMultiChannel.Name = "_chkMultiChannel";
            this._chkMultiChannel.Size = new System.Drawing.Size(142, 22);
            this._chkMultiChannel.TabIndex = 29;
            this._chkMultiChannel.Text = "Multi-Channel Mode";
            this._chkMultiChannel.UseVisualStyleBackColor = true;
            this._chkMultiChannel.Visible = false;
            // 
            // _lblDefaultUnitName
            // 
            this._lblDefaultUnitName.AutoSize = true;
            this._lblDefaultUnitName.Location = new System.Drawing.Point(12, 22);
            this._lblDefaultUnitName.Name = "_lblDefaultUnitName";
            this._lblDefaultUnitName.Size = new System.Drawing.Size(115, 18);
            this._lblDefaultUnitName.TabIndex = 0;
            this._lblDefaultUnitName.Text = "Default Unit Name";
            // 
            // _txtDefaultUnitName
            // 
            this._txtDefaultUnitName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._txtDefaultUnitName.Location = new System.Drawing.Point(207, 21);
            this._txtDefaultUnitName.Name = "_txtDefaultUnitName";
            this._txtDefaultUnitName.Size = new System.Drawing.Size(241, 23);
            this._txtDefaultUnitName.TabIndex = 1;
            // 
            // _chkSinglePopup
            // 
            this._chkSinglePopup.AutoSize = true;
            this._chkSinglePopup.Location = new System.Drawing.Point(12, 418);
            this._chkSinglePopup.Name = "_chkSinglePopup";
            this._chkSinglePopup.Size = new System.Drawing.Size(150, 22);
            this._chkSinglePopup.TabIndex = 26;
            this._chkSinglePopup.Text = "Single Popup Window";
            this._chkSinglePopup.UseVisualStyleBackColor = true;
            // 
            // _chkHidePopupBorder
            // 
            this._chkHidePopupBorder.AutoSize = true;
            this._chkHidePopupBorder.Location = new System.Drawing.Point(12, 334);
            this._chkHidePopupBorder.Name = "_chkHidePopupBorder";
            this._chkHidePopupBorder.Size = new System.Drawing.Size(134, 22);
            this._chkHidePopupBorder.TabIndex = 23;
            this._chkHidePopupBorder.Text = "Hide Popup Border";
            this._chkHidePopupBorder.UseVisualStyleBackColor = true;
            // 
            // _chkHidePopupTol
            // 
            this._chkHidePopupTol.AutoSize = true;
            this._chkHidePopupTol.Location = new System.Drawing.Point(12, 362);
            this._chkHidePopupTol.Name = "_chkHidePopupTol";
            this._chkHidePopupTol.Size = new System.Drawing.Size(157, 22);
            this._chkHidePopupTol.TabIndex = 24;
            this._chkHidePopupTol.Text = "Hide Popup Tolerances";
            this._chkHidePopupTol.UseVisualStyleBackColor = true;
            // 
            // _txtPopupTop
            // 
            this._txtPopupTop.Location = new System.Drawing.Point(19, 50);
            this._txtPopupTop.Name = "_txtPopupTop";
            this._txtPopupTop.Size = new System.Drawing.Size(66, 23);
            this._txtPopupTop.TabIndex = 1;
            // 
            // _txtPopupLeft
            // 
            this._txtPopupLeft.Location = new System.Drawing.Point(19, 106);
            this._txtPopupLeft.Name = "_txtPopupLeft";
            this._txtPopupLeft.Size = new System.Drawing.Size(66, 23);
            this._txtPopupLeft.TabIndex = 5;
            // 
            // _lblTop
            // 
            this._lblTop.AutoSize = true;
            this._lblTop.Location = new System.Drawing.Point(16, 29);
            this._lblTop.Name = "_lblTop";
            this._lblTop.Size = new System.Drawing.Size(28, 18);
            this._lblTop.TabIndex = 0;
            this._lblTop.Text = "Top";
            // 
            // _lblLeft
            // 
            this._lblLeft.AutoSize = true;
            this._lblLeft.Location = new System.Drawing.Point(16, 85);
            this._lblLeft.Name = "_lblLeft";
            this._lblLeft.Size = new System.Drawing.Size(32, 18);
            this._lblLeft.TabIndex = 4;
            this._lblLeft.Text = "Left";
            // 
            // _lblWidth
            // 
            this._lblWidth.AutoSize = true;
            this._lblWidth.Location = new System.Drawing.Point(142, 85);
            this._lblWidth.Name = "_lblWidth";
            this._lblWidth.Size = new System.Drawing.Size(43, 18);
            this._lblWidth.TabIndex = 6;
            this._lblWidth.Text = "Width";
            // 
            // _lblHeight
            // 
            this._lblHeight.AutoSize = true;
            this._lblHeight.Location = new System.Drawing.Point(142, 29);
            this._lblHeight.Name = "_lblHeight";
            this._lblHeight.Size = new System.Drawing.Size(47, 18);
            this._lblHeight.TabIndex = 2;
            this._lblHeight.Text = "Height";
            // 
            // _txtPopupWidth
            // 
            this._txtPopupWidth.Location = new System.Drawing.Point(145, 106);
            this._txtPopupWidth.Name = "_txtPopupWidth";
            this._txtPopupWidth.Size = new System.Drawing.Size(66, 23);
            this._txtPopupWidth.TabIndex = 7;
            // 
            // _txtPopupHeight
            // 
            this._txtPopupHeight.Location = new System.Drawing.Point(145, 50);
            this._txtPopupHeight.Name = "_txtPopupHeight";
            this._txtPopupHeight.Size = new System.Drawing.Size(66, 23);
            this._txtPopupHeight.TabIndex = 3;
            // 
            // _grpPopup
            // 
            this._grpPopup.Controls.Add(this._lblWidth);
            this._grpPopup.Controls.Add(this._lblHeight);
            this._grpPopup.Controls.Add(this._txtPopupWidth);
            this._grpPopup.Controls.Add(this._txtPopupHeight);
            this._grpPopup.Controls.Add(this._lblLeft);
            this._grpPopup.Controls.Add(this._lblTop);
            this._grpPopup.Controls.Add(this._txtPopupLeft);
            this._grpPopup.Controls.Add(this._txtPopupTop);
            this._grpPopup.Controls.Add(this.button3);
            this._grpPopup.Controls.Add(this.button4);
            this._grpPopup.Location = new System.Drawing.Point(210, 336);
            this._grpPopup.Name = "_grpPopup";
            this._grpPopup.Size = new System.Drawing.Size(241, 144);
            this._grpPopup.TabIndex = 28;
            this._grpPopup.TabStop = false;
            this._grpPopup.Text = "Popup Size and Position";
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button3.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Image = global::ForceView.Properties.Resources.tick;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(-119, 161);
            this.button3.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(129, 33);
            this.button3.TabIndex = 8;
            this.button3.Text = "Apply";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.OnApply);
            // 
            // button4
            // 
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Image = global::ForceView.Properties.Resources.cross;
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.Location = new System.Drawing.Point(20, 161);
            this.button4.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(129, 33);
            this.button4.TabIndex = 9;
            this.button4.Text = "Cancel";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button4.UseVisualStyleBackColor = true;
            // 
            // _chkDisablePopup
            // 
            this._chkDisablePopup.AutoSize = true;
            this._chkDisablePopup.Location = new System.Drawing.Point(12, 446);
            this._chkDisablePopup.Name = "_chkDisablePopup";
            this._chkDisablePopup.Size = new System.Drawing.Size(107, 22);
            this._chkDisablePopup.TabIndex = 27;
            this._chkDisablePopup.Text = "Disable Popup";
            this._chkDisablePopup.UseVisualStyleBackColor = true;
            // 
            // _lblProfileLocation
            // 
            this._lblProfileLocation.AutoSize = true;
            this._lblProfileLocation.Location = new System.Drawing.Point(12, 50);
            this._lblProfileLocation.Name = "_lblProfileLocation";
            this._lblProfileLocation.Size = new System.Drawing.Size(144, 18);
            this._lblProfileLocation.TabIndex = 2;
            this._lblProfileLocation.Text = "Profile Folder Location:";
            // 
            // _btnBrowseProfPath
            // 
            this._btnBrowseProfPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseProfPath.Image = global::ForceView.Properties.Resources.folder;
            this._btnBrowseProfPath.Location = new System.Drawing.Point(334, 67);
            this._btnBrowseProfPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._btnBrowseProfPath.Name = "_btnBrowseProfPath";
            this._btnBrowseProfPath.Size = new System.Drawing.Size(116, 31);
            this._btnBrowseProfPath.TabIndex = 4;
            this._btnBrowseProfPath.Text = "Browse ...";
            this._btnBrowseProfPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseProfPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnBrowseProfPath.UseVisualStyleBackColor = true;
            this._btnBrowseProfPath.Click += new System.EventHandler(this.OnBrowseProfPath);
            // 
            // _txtProfDir
            // 
            this._txtProfDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._txtProfDir.BackColor = System.Drawing.Color.White;
            this._txtProfDir.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtProfDir.Location = new System.Drawing.Point(15, 72);
            this._txtProfDir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._txtProfDir.Name = "_txtProfDir";
            this._txtProfDir.ReadOnly = true;
            this._txtProfDir.Size = new System.Drawing.Size(310, 20);
            this._txtProfDir.TabIndex = 3;
            // 
            // _lblGrossChgLimit
            // 
            this._lblGrossChgLimit.AutoSize = true;
            this._lblGrossChgLimit.Location = new System.Drawing.Point(12, 279);
            this._lblGrossChgLimit.Name = "_lblGrossChgLimit";
            this._lblGrossChgLimit.Size = new System.Drawing.Size(153, 18);
            this._lblGrossChgLimit.TabIndex = 18;
            this._lblGrossChgLimit.Text = "User Gross Change Limit";
            // 
            // _numGrossChgLimits
            // 
            this._numGrossChgLimits.Location = new System.Drawing.Point(210, 279);
            this._numGrossChgLimits.Name = "_numGrossChgLimits";
            this._numGrossChgLimits.Size = new System.Drawing.Size(74, 23);
            this._numGrossChgLimits.TabIndex = 19;
            this._numGrossChgLimits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numGrossChgLimits.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // _lblPopupOpac
            // 
            this._lblPopupOpac.AutoSize = true;
            this._lblPopupOpac.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPopupOpac.Location = new System.Drawing.Point(12, 307);
            this._lblPopupOpac.Name = "_lblPopupOpac";
            this._lblPopupOpac.Size = new System.Drawing.Size(112, 18);
            this._lblPopupOpac.TabIndex = 21;
            this._lblPopupOpac.Text = "Popup Opacity (%)";
            // 
            // _numOpacity
            // 
            this._numOpacity.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numOpacity.Location = new System.Drawing.Point(210, 307);
            this._numOpacity.Minimum = new decimal(new int[] { 25, 0, 0, 0 });
            this._numOpacity.Name = "_numOpacity";
            this._numOpacity.Size = new System.Drawing.Size(74, 23);
            this._numOpacity.TabIndex = 22;
            this._numOpacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numOpacity.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // _lblLogFileLocation
            // 
            this._lblLogFileLocation.AutoSize = true;
            this._lblLogFileLocation.Location = new System.Drawing.Point(12, 97);
            this._lblLogFileLocation.Name = "_lblLogFileLocation";
            this._lblLogFileLocation.Size = new System.Drawing.Size(153, 18);
            this._lblLogFileLocation.TabIndex = 5;
            this._lblLogFileLocation.Text = "Log File Folder Location:";
            // 
            // _btnBrowseLogPath
            // 
            this._btnBrowseLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseLogPath.Image = global::ForceView.Properties.Resources.folder;
            this._btnBrowseLogPath.Location = new System.Drawing.Point(332, 114);
            this._btnBrowseLogPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._btnBrowseLogPath.Name = "_btnBrowseLogPath";
            this._btnBrowseLogPath.Size = new System.Drawing.Size(116, 31);
            this._btnBrowseLogPath.TabIndex = 7;
            this._btnBrowseLogPath.Text = "Browse ...";
            this._btnBrowseLogPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseLogPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnBrowseLogPath.UseVisualStyleBackColor = true;
            this._btnBrowseLogPath.Click += new System.EventHandler(this.OnBrowseLogPath);
            // 
            // _txtLogDir
            // 
            this._txtLogDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._txtLogDir.BackColor = System.Drawing.Color.White;
            this._txtLogDir.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtLogDir.Location = new System.Drawing.Point(15, 119);
            this._txtLogDir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._txtLogDir.Name = "_txtLogDir";
            this._txtLogDir.ReadOnly = true;
            this._txtLogDir.Size = new System.Drawing.Size(310, 20);
            this._txtLogDir.TabIndex = 6;
            // 
            // _chkMinimizeToTray
            // 
            this._chkMinimizeToTray.AutoSize = true;
            this._chkMinimizeToTray.Location = new System.Drawing.Point(12, 530);
            this._chkMinimizeToTray.Name = "_chkMinimizeToTray";
            this._chkMinimizeToTray.Size = new System.Drawing.Size(171, 22);
            this._chkMinimizeToTray.TabIndex = 31;
            this._chkMinimizeToTray.Text = "Minimize to System Tray";
            this._chkMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // _chkStartInSystemTray
            // 
            this._chkStartInSystemTray.AutoSize = true;
            this._chkStartInSystemTray.Location = new System.Drawing.Point(12, 558);
            this._chkStartInSystemTray.Name = "_chkStartInSystemTray";
            this._chkStartInSystemTray.Size = new System.Drawing.Size(146, 22);
            this._chkStartInSystemTray.TabIndex = 32;
            this._chkStartInSystemTray.Text = "Start in System Tray";
            this._chkStartInSystemTray.UseVisualStyleBackColor = true;
            this._chkStartInSystemTray.CheckedChanged += new System.EventHandler(this._chkStartInSystemTray_CheckedChanged);
            // 
            // _chkPermissionToRestoreSysTray
            // 
            this._chkPermissionToRestoreSysTray.AutoSize = true;
            this._chkPermissionToRestoreSysTray.Location = new System.Drawing.Point(12, 502);
            this._chkPermissionToRestoreSysTray.Name = "_chkPermissionToRestoreSysTray";
            this._chkPermissionToRestoreSysTray.Size = new System.Drawing.Size(312, 22);
            this._chkPermissionToRestoreSysTray.TabIndex = 30;
            this._chkPermissionToRestoreSysTray.Text = "Permission required to restore from System Tray";
            this._chkPermissionToRestoreSysTray.UseVisualStyleBackColor = true;
            // 
            // _lblAutoLogFileLoc
            // 
            this._lblAutoLogFileLoc.AutoSize = true;
            this._lblAutoLogFileLoc.Location = new System.Drawing.Point(12, 143);
            this._lblAutoLogFileLoc.Name = "_lblAutoLogFileLoc";
            this._lblAutoLogFileLoc.Size = new System.Drawing.Size(185, 18);
            this._lblAutoLogFileLoc.TabIndex = 8;
            this._lblAutoLogFileLoc.Text = "Auto-Log File Folder Location:";
            // 
            // _btnBrowseAutoLogPath
            // 
            this._btnBrowseAutoLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseAutoLogPath.Image = global::ForceView.Properties.Resources.folder;
            this._btnBrowseAutoLogPath.Location = new System.Drawing.Point(332, 160);
            this._btnBrowseAutoLogPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._btnBrowseAutoLogPath.Name = "_btnBrowseAutoLogPath";
            this._btnBrowseAutoLogPath.Size = new System.Drawing.Size(116, 31);
            this._btnBrowseAutoLogPath.TabIndex = 10;
            this._btnBrowseAutoLogPath.Text = "Browse ...";
            this._btnBrowseAutoLogPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseAutoLogPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnBrowseAutoLogPath.UseVisualStyleBackColor = true;
            this._btnBrowseAutoLogPath.Click += new System.EventHandler(this.OnBrowseAutoLogPath);
            // 
            // _txtAutoLogDir
            // 
            this._txtAutoLogDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._txtAutoLogDir.BackColor = System.Drawing.Color.White;
            this._txtAutoLogDir.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtAutoLogDir.Location = new System.Drawing.Point(15, 165);
            this._txtAutoLogDir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._txtAutoLogDir.Name = "_txtAutoLogDir";
            this._txtAutoLogDir.ReadOnly = true;
            this._txtAutoLogDir.Size = new System.Drawing.Size(310, 20);
            this._txtAutoLogDir.TabIndex = 9;
            // 
            // _chkDisableAutoLog
            // 
            this._chkDisableAutoLog.AutoSize = true;
            this._chkDisableAutoLog.Location = new System.Drawing.Point(325, 217);
            this._chkDisableAutoLog.Name = "_chkDisableAutoLog";
            this._chkDisableAutoLog.Size = new System.Drawing.Size(125, 22);
            this._chkDisableAutoLog.TabIndex = 14;
            this._chkDisableAutoLog.Text = "Disable Auto-Log";
            this._chkDisableAutoLog.UseVisualStyleBackColor = true;
            this._chkDisableAutoLog.Visible = false;
            // 
            // _lblAutoDelete
            // 
            this._lblAutoDelete.Location = new System.Drawing.Point(6, 196);
            this._lblAutoDelete.Name = "_lblAutoDelete";
            this._lblAutoDelete.Size = new System.Drawing.Size(252, 18);
            this._lblAutoDelete.TabIndex = 11;
            this._lblAutoDelete.Text = "Delete Auto-log files older than:";
            this._lblAutoDelete.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _numDaysDelete
            // 
            this._numDaysDelete.Location = new System.Drawing.Point(261, 194);
            this._numDaysDelete.Maximum = new decimal(new int[] { 1095, 0, 0, 0 });
            this._numDaysDelete.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numDaysDelete.Name = "_numDaysDelete";
            this._numDaysDelete.Size = new System.Drawing.Size(63, 23);
            this._numDaysDelete.TabIndex = 12;
            this._numDaysDelete.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numDaysDelete.Value = new decimal(new int[] { 365, 0, 0, 0 });
            // 
            // _lblDays
            // 
            this._lblDays.AutoSize = true;
            this._lblDays.Location = new System.Drawing.Point(331, 196);
            this._lblDays.Name = "_lblDays";
            this._lblDays.Size = new System.Drawing.Size(39, 18);
            this._lblDays.TabIndex = 13;
            this._lblDays.Text = "days.";
            // 
            // _chkDisableAutoSignOut
            // 
            this._chkDisableAutoSignOut.AutoSize = true;
            this._chkDisableAutoSignOut.Location = new System.Drawing.Point(15, 225);
            this._chkDisableAutoSignOut.Name = "_chkDisableAutoSignOut";
            this._chkDisableAutoSignOut.Size = new System.Drawing.Size(154, 22);
            this._chkDisableAutoSignOut.TabIndex = 35;
            this._chkDisableAutoSignOut.Text = "Disable Auto-Sign Out";
            this._chkDisableAutoSignOut.UseVisualStyleBackColor = true;
            this._chkDisableAutoSignOut.CheckedChanged += new System.EventHandler(this.OnAutoSignOutChanged);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(462, 637);
            this.Controls.Add(this._chkDisableAutoSignOut);
            this.Controls.Add(this._lblDays);
            this.Controls.Add(this._numDaysDelete);
            this.Controls.Add(this._lblAutoDelete);
            this.Controls.Add(this._chkDisableAutoLog);
            this.Controls.Add(this._lblAutoLogFileLoc);
            this.Controls.Add(this._btnBrowseAutoLogPath);
            this.Controls.Add(this._txtAutoLogDir);
            this.Controls.Add(this._chkPermissionToRestoreSysTray);
            this.Controls.Add(this._chkStartInSystemTray);
            this.Controls.Add(this._chkMinimizeToTray);
            this.Controls.Add(this._lblLogFileLocation);
            this.Controls.Add(this._btnBrowseLogPath);
            this.Controls.Add(this._txtLogDir);
            this.Controls.Add(this._lblPopupOpac);
            this.Controls.Add(this._numOpacity);
            this.Controls.Add(label2);
            this.Controls.Add(this._lblGrossChgLimit);
            this.Controls.Add(this._numGrossChgLimits);
            this.Controls.Add(this._lblProfileLocation);
            this.Controls.Add(this._btnBrowseProfPath);
            this.Controls.Add(this._txtProfDir);
            this.Controls.Add(this._chkDisablePopup);
            this.Controls.Add(this._chkHidePopupTol);
            this.Controls.Add(this._grpPopup);
            this.Controls.Add(this._chkHidePopupBorder);
            this.Controls.Add(this._chkSinglePopup);
            this.Controls.Add(this._txtDefaultUnitName);
            this.Controls.Add(this._lblDefaultUnitName);
            this.Controls.Add(this._chkMultiChannel);
            this.Controls.Add(this._chkAutoPopup);
            this.Controls.Add(label1);
            this.Controls.Add(this._lblAutoSignout);
            this.Controls.Add(this._numAutoSignOut);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnApply);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OptionsForm";
            this.Text = "Program Options";
            ((System.ComponentModel.ISupportInitialize)(this._numAutoSignOut)).EndInit();
            this._grpPopup.ResumeLayout(false);
            this._grpPopup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numGrossChgLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numDaysDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnApply;
        private System.Windows.Forms.NumericUpDown _numAutoSignOut;
        private System.Windows.Forms.Label _lblAutoSignout;
        private System.Windows.Forms.CheckBox _chkAutoPopup;
        private System.Windows.Forms.CheckBox _chkMultiChannel;
        private System.Windows.Forms.Label _lblDefaultUnitName;
        private System.Windows.Forms.TextBox _txtDefaultUnitName;
        private System.Windows.Forms.CheckBox _chkSinglePopup;
        private System.Windows.Forms.CheckBox _chkHidePopupBorder;
        private System.Windows.Forms.TextBox _txtPopupTop;
        private System.Windows.Forms.TextBox _txtPopupLeft;
        private System.Windows.Forms.Label _lblTop;
        private System.Windows.Forms.Label _lblLeft;
        private System.Windows.Forms.Label _lblWidth;
        private System.Windows.Forms.Label _lblHeight;
        private System.Windows.Forms.TextBox _txtPopupWidth;
        private System.Windows.Forms.TextBox _txtPopupHeight;
        private System.Windows.Forms.GroupBox _grpPopup;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.CheckBox _chkHidePopupTol;
        private System.Windows.Forms.CheckBox _chkDisablePopup;
        private System.Windows.Forms.Label _lblProfileLocation;
        private System.Windows.Forms.Button _btnBrowseProfPath;
        private System.Windows.Forms.TextBox _txtProfDir;
        private System.Windows.Forms.Label _lblGrossChgLimit;
        private System.Windows.Forms.NumericUpDown _numGrossChgLimits;
        private System.Windows.Forms.Label _lblPopupOpac;
        private System.Windows.Forms.NumericUpDown _numOpacity;
        private System.Windows.Forms.Label _lblLogFileLocation;
        private System.Windows.Forms.Button _btnBrowseLogPath;
        private System.Windows.Forms.TextBox _txtLogDir;
        private System.Windows.Forms.CheckBox _chkMinimizeToTray;
        private System.Windows.Forms.CheckBox _chkStartInSystemTray;
        private System.Windows.Forms.CheckBox _chkPermissionToRestoreSysTray;
        private System.Windows.Forms.Label _lblAutoLogFileLoc;
        private System.Windows.Forms.Button _btnBrowseAutoLogPath;
        private System.Windows.Forms.TextBox _txtAutoLogDir;
        private System.Windows.Forms.CheckBox _chkDisableAutoLog;
        private System.Windows.Forms.Label _lblAutoDelete;
        private System.Windows.Forms.NumericUpDown _numDaysDelete;
        private System.Windows.Forms.Label _lblDays;
        private System.Windows.Forms.CheckBox _chkDisableAutoSignOut;
    }
}
