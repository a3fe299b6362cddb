namespace Talrenix.Cfm.Controls
{
    partial class BaseUserPrivileges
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.chkLearn = new System.Windows.Forms.CheckBox();
            this.chkConfig = new System.Windows.Forms.CheckBox();
            this.chkRealtime = new System.Windows.Forms.CheckBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkCounters = new System.Windows.Forms.CheckBox();
            this.chkProfiler = new System.Windows.Forms.CheckBox();
            this.chkResetDefaults = new System.Windows.Forms.CheckBox();
            this.chkMovePopups = new System.Windows.Forms.CheckBox();
            this.chkAutogen = new System.Windows.Forms.CheckBox();
            this.chkConnection = new System.Windows.Forms.CheckBox();
            this.chkProgramOptions = new System.Windows.Forms.CheckBox();
            this.chkInterface = new System.Windows.Forms.CheckBox();
            this.chkGrossChgLimit = new System.Windows.Forms.CheckBox();
            this.chkATCBatchLog = new System.Windows.Forms.CheckBox();
            this.chkSystemTray = new System.Windows.Forms.CheckBox();
            this.chkAdvConfig = new System.Windows.Forms.CheckBox();
            this.grpFunction = new System.Windows.Forms.GroupBox();
            this.chkAdvCdaLZero = new System.Windows.Forms.CheckBox();
            this.grpVisible = new System.Windows.Forms.GroupBox();
            this.chkShowAnalysisBtn = new System.Windows.Forms.CheckBox();
            this.chkShowPopupBtn = new System.Windows.Forms.CheckBox();
            this.chkShowMaintBtn = new System.Windows.Forms.CheckBox();
            this.chkShowClearbtn = new System.Windows.Forms.CheckBox();
            this.chkShowCfmBtn = new System.Windows.Forms.CheckBox();
            this.chkShowLogBtn = new System.Windows.Forms.CheckBox();
            this.chkShowPartNoBtn = new System.Windows.Forms.CheckBox();
            this.chkShowLearnBtn = new System.Windows.Forms.CheckBox();
            this.grpFunction.SuspendLayout();
            this.grpVisible.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkLearn
            // 
            this.chkLearn.Location = new System.Drawing.Point(6, 19);
            this.chkLearn.Name = "chkLearn";
            this.chkLearn.Size = new System.Drawing.Size(232, 17);
            this.chkLearn.TabIndex = 0;
            this.chkLearn.Text = "Learn";
            this.chkLearn.CheckStateChanged += new System.EventHandler(this.OnCheckLearn);
            // 
            // chkConfig
            // 
            this.chkConfig.Location = new System.Drawing.Point(6, 41);
            this.chkConfig.Name = "chkConfig";
            this.chkConfig.Size = new System.Drawing.Size(232, 17);
            this.chkConfig.TabIndex = 1;
            this.chkConfig.Text = "Configuration";
            this.chkConfig.CheckedChanged += new System.EventHandler(this.OnCheckConfiguration);
            // 
            // chkRealtime
            // 
            this.chkRealtime.Location = new System.Drawing.Point(6, 85);
            this.chkRealtime.Name = "chkRealtime";
            this.chkRealtime.Size = new System.Drawing.Size(232, 17);
            this.chkRealtime.TabIndex = 3;
            this.chkRealtime.Text = "Realtime";
            this.chkRealtime.CheckStateChanged += new System.EventHandler(this.OnCheckRealtime);
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(3, 3);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(252, 19);
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "Username";
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsername.Location = new System.Drawing.Point(6, 25);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(587, 20);
            this.txtUsername.TabIndex = 1;
            this.txtUsername.WordWrap = false;
            this.txtUsername.Validated += new System.EventHandler(this.OnUsernameChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(6, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(587, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.WordWrap = false;
            this.txtPassword.Validated += new System.EventHandler(this.OnPasswordChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(3, 48);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(252, 21);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // chkCounters
            // 
            this.chkCounters.Location = new System.Drawing.Point(6, 107);
            this.chkCounters.Name = "chkCounters";
            this.chkCounters.Size = new System.Drawing.Size(232, 17);
            this.chkCounters.TabIndex = 4;
            this.chkCounters.Text = "Clear Counters";
            this.chkCounters.CheckStateChanged += new System.EventHandler(this.OnCheckClearCounters);
            // 
            // chkProfiler
            // 
            this.chkProfiler.Location = new System.Drawing.Point(6, 151);
            this.chkProfiler.Name = "chkProfiler";
            this.chkProfiler.Size = new System.Drawing.Size(232, 17);
            this.chkProfiler.TabIndex = 6;
            this.chkProfiler.Text = "Profiler";
            this.chkProfiler.CheckStateChanged += new System.EventHandler(this.OnCheckProfiler);
            // 
            // chkResetDefaults
            // 
            this.chkResetDefaults.Location = new System.Drawing.Point(6, 129);
            this.chkResetDefaults.Name = "chkResetDefaults";
            this.chkResetDefaults.Size = new System.Drawing.Size(232, 17);
            this.chkResetDefaults.TabIndex = 5;
            this.chkResetDefaults.Text = "Reset Defaults";
            this.chkResetDefaults.CheckStateChanged += new System.EventHandler(this.OnCheckResetDefaults);
            // 
            // chkMovePopups
            // 
            this.chkMovePopups.Location = new System.Drawing.Point(6, 195);
            this.chkMovePopups.Name = "chkMovePopups";
            this.chkMovePopups.Size = new System.Drawing.Size(232, 17);
            this.chkMovePopups.TabIndex = 8;
            this.chkMovePopups.Text = "Can Move Popups";
            this.chkMovePopups.CheckStateChanged += new System.EventHandler(this.OnCanMovePopups);
            // 
            // chkAutogen
            // 
            this.chkAutogen.Location = new System.Drawing.Point(6, 217);
            this.chkAutogen.Name = "chkAutogen";
            this.chkAutogen.Size = new System.Drawing.Size(232, 17);
            this.chkAutogen.TabIndex = 9;
            this.chkAutogen.Text = "Can Access Autogen";
            this.chkAutogen.CheckStateChanged += new System.EventHandler(this.OnAutogen);
            // 
            // chkConnection
            // 
            this.chkConnection.Location = new System.Drawing.Point(6, 173);
            this.chkConnection.Name = "chkConnection";
            this.chkConnection.Size = new System.Drawing.Size(232, 17);
            this.chkConnection.TabIndex = 7;
            this.chkConnection.Text = "Change Connection";
            this.chkConnection.CheckStateChanged += new System.EventHandler(this.OnChangeConnection);
            // 
            // chkProgramOptions
            // 
            this.chkProgramOptions.Location = new System.Drawing.Point(6, 239);
            this.chkProgramOptions.Name = "chkProgramOptions";
            this.chkProgramOptions.Size = new System.Drawing.Size(232, 17);
            this.chkProgramOptions.TabIndex = 10;
            this.chkProgramOptions.Text = "Can Access Program Options";
            this.chkProgramOptions.CheckStateChanged += new System.EventHandler(this.OnProgramOptions);
            // 
            // chkInterface
            // 
            this.chkInterface.Location = new System.Drawing.Point(199, 329);
            this.chkInterface.Name = "chkInterface";
            this.chkInterface.Size = new System.Drawing.Size(232, 17);
            this.chkInterface.TabIndex = 14;
            this.chkInterface.Text = "Change Profile Interface";
            this.chkInterface.CheckStateChanged += new System.EventHandler(this.OnInterface);
            // 
            // chkGrossChgLimit
            // 
            this.chkGrossChgLimit.Location = new System.Drawing.Point(6, 261);
            this.chkGrossChgLimit.Name = "chkGrossChgLimit";
            this.chkGrossChgLimit.Size = new System.Drawing.Size(232, 17);
            this.chkGrossChgLimit.TabIndex = 11;
            this.chkGrossChgLimit.Text = "Gross Change Limit";
            this.chkGrossChgLimit.CheckStateChanged += new System.EventHandler(this.OnGrossLimits);
            // 
            // chkATCBatchLog
            // 
            this.chkATCBatchLog.Location = new System.Drawing.Point(199, 306);
            this.chkATCBatchLog.Name = "chkATCBatchLog";
            this.chkATCBatchLog.Size = new System.Drawing.Size(232, 17);
            this.chkATCBatchLog.TabIndex = 13;
            this.chkATCBatchLog.Text = "ATC Batch Logging";
            this.chkATCBatchLog.Visible = false;
            this.chkATCBatchLog.CheckStateChanged += new System.EventHandler(this.OnATCBatchLog);
            // 
            // chkSystemTray
            // 
            this.chkSystemTray.Location = new System.Drawing.Point(6, 283);
            this.chkSystemTray.Name = "chkSystemTray";
            this.chkSystemTray.Size = new System.Drawing.Size(232, 17);
            this.chkSystemTray.TabIndex = 12;
            this.chkSystemTray.Text = "Restore from System Tray";
            this.chkSystemTray.CheckedChanged += new System.EventHandler(this.OnSystemTray);
            // 
            // chkAdvConfig
            // 
            this.chkAdvConfig.Location = new System.Drawing.Point(6, 63);
            this.chkAdvConfig.Name = "chkAdvConfig";
            this.chkAdvConfig.Size = new System.Drawing.Size(232, 17);
            this.chkAdvConfig.TabIndex = 2;
            this.chkAdvConfig.Text = "Advanced Configuration";
            this.chkAdvConfig.CheckedChanged += new System.EventHandler(this.OnCheckAdvConfig);
            // 
            // grpFunction
            // 
            this.grpFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpFunction.Controls.Add(this.chkLearn);
            this.grpFunction.Controls.Add(this.chkSystemTray);
            this.grpFunction.Controls.Add(this.chkATCBatchLog);
            this.grpFunction.Controls.Add(this.chkGrossChgLimit);
            this.grpFunction.Controls.Add(this.chkAdvCdaLZero);
            this.grpFunction.Controls.Add(this.chkInterface);
            this.grpFunction.Controls.Add(this.chkProgramOptions);
            this.grpFunction.Controls.Add(this.chkAutogen);
            this.grpFunction.Controls.Add(this.chkMovePopups);
            this.grpFunction.Controls.Add(this.chkAdvConfig);
            this.grpFunction.Controls.Add(this.chkConnection);
            this.grpFunction.Controls.Add(this.chkConfig);
            this.grpFunction.Controls.Add(this.chkResetDefaults);
            this.grpFunction.Controls.Add(this.chkRealtime);
            this.grpFunction.Controls.Add(this.chkProfiler);
            this.grpFunction.Controls.Add(this.chkCounters);
            this.grpFunction.Location = new System.Drawing.Point(6, 98);
            this.grpFunction.Name = "grpFunction";
            this.grpFunction.Size = new System.Drawing.Size(285, 370);
            this.grpFunction.TabIndex = 4;
            this.grpFunction.TabStop = false;
            this.grpFunction.Text = "Functionality";
            // 
            // chkAdvCdaLZero
            // 
            this.chkAdvCdaLZero.Location = new System.Drawing.Point(6, 306);
            this.chkAdvCdaLZero.Name = "chkAdvCdaLZero";
            this.chkAdvCdaLZero.Size = new System.Drawing.Size(232, 17);
            this.chkAdvCdaLZero.TabIndex = 14;
            this.chkAdvCdaLZero.Text = "Allow Zero CDA Limit";
            this.chkAdvCdaLZero.CheckStateChanged += new System.EventHandler(this.OnAllowZeroCdaL);
            // 
            // grpVisible
            // 
            this.grpVisible.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpVisible.Controls.Add(this.chkShowAnalysisBtn);
            this.grpVisible.Controls.Add(this.chkShowPopupBtn);
            this.grpVisible.Controls.Add(this.chkShowMaintBtn);
            this.grpVisible.Controls.Add(this.chkShowClearbtn);
            this.grpVisible.Controls.Add(this.chkShowCfmBtn);
            this.grpVisible.Controls.Add(this.chkShowLogBtn);
            this.grpVisible.Controls.Add(this.chkShowPartNoBtn);
            this.grpVisible.Controls.Add(this.chkShowLearnBtn);
            this.grpVisible.Location = new System.Drawing.Point(297, 98);
            this.grpVisible.Name = "grpVisible";
            this.grpVisible.Size = new System.Drawing.Size(296, 370);
            this.grpVisible.TabIndex = 5;
            this.grpVisible.TabStop = false;
            this.grpVisible.Text = "Control Visibility";
            // 
            // chkShowAnalysisBtn
            // 
            this.chkShowAnalysisBtn.Location = new System.Drawing.Point(6, 63);
            this.chkShowAnalysisBtn.Name = "chkShowAnalysisBtn";
            this.chkShowAnalysisBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowAnalysisBtn.TabIndex = 2;
            this.chkShowAnalysisBtn.Text = "Show Analysis Setup Button";
            this.chkShowAnalysisBtn.CheckedChanged += new System.EventHandler(this.OnShowAnalsysisBtn);
            // 
            // chkShowPopupBtn
            // 
            this.chkShowPopupBtn.Location = new System.Drawing.Point(6, 173);
            this.chkShowPopupBtn.Name = "chkShowPopupBtn";
            this.chkShowPopupBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowPopupBtn.TabIndex = 7;
            this.chkShowPopupBtn.Text = "Show Popup Button";
            this.chkShowPopupBtn.CheckedChanged += new System.EventHandler(this.OnShowPopupBtn);
            // 
            // chkShowMaintBtn
            // 
            this.chkShowMaintBtn.Location = new System.Drawing.Point(6, 151);
            this.chkShowMaintBtn.Name = "chkShowMaintBtn";
            this.chkShowMaintBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowMaintBtn.TabIndex = 6;
            this.chkShowMaintBtn.Text = "Show Maintenance Button";
            this.chkShowMaintBtn.CheckedChanged += new System.EventHandler(this.OnShowMaintBtn);
            // 
            // chkShowClearbtn
            // 
            this.chkShowClearbtn.Location = new System.Drawing.Point(6, 129);
            this.chkShowClearbtn.Name = "chkShowClearbtn";
            this.chkShowClearbtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowClearbtn.TabIndex = 5;
            this.chkShowClearbtn.Text = "Show Clear Button";
            this.chkShowClearbtn.CheckedChanged += new System.EventHandler(this.OnShowClearBtn);
            // 
            // chkShowCfmBtn
            // 
            this.chkShowCfmBtn.Location = new System.Drawing.Point(6, 107);
            this.chkShowCfmBtn.Name = "chkShowCfmBtn";
            this.chkShowCfmBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowCfmBtn.TabIndex = 4;
            this.chkShowCfmBtn.Text = "Show CFM Setup Button";
            this.chkShowCfmBtn.CheckedChanged += new System.EventHandler(this.OnShowCfmBtn);
            // 
            // chkShowLogBtn
            // 
            this.chkShowLogBtn.Location = new System.Drawing.Point(6, 85);
            this.chkShowLogBtn.Name = "chkShowLogBtn";
            this.chkShowLogBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowLogBtn.TabIndex = 3;
            this.chkShowLogBtn.Text = "Show Log Button";
            this.chkShowLogBtn.CheckedChanged += new System.EventHandler(this.OnShowLogBtn);
            // 
            // chkShowPartNoBtn
            // 
            this.chkShowPartNoBtn.Location = new System.Drawing.Point(6, 41);
            this.chkShowPartNoBtn.Name = "chkShowPartNoBtn";
            this.chkShowPartNoBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowPartNoBtn.TabIndex = 1;
            this.chkShowPartNoBtn.Text = "Show Part Number Button";
            this.chkShowPartNoBtn.CheckedChanged += new System.EventHandler(this.OnShowPartNoBtn);
            // 
            // chkShowLearnBtn
            // 
            this.chkShowLearnBtn.Location = new System.Drawing.Point(6, 19);
            this.chkShowLearnBtn.Name = "chkShowLearnBtn";
            this.chkShowLearnBtn.Size = new System.Drawing.Size(232, 17);
            this.chkShowLearnBtn.TabIndex = 0;
            this.chkShowLearnBtn.Text = "Show Learn Button";
            this.chkShowLearnBtn.CheckedChanged += new System.EventHandler(this.OnShowLearnBtn);
            // 
            // BaseUserPrivileges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grpVisible);
            this.Controls.Add(this.grpFunction);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.MinimumSize = new System.Drawing.Size(560, 471);
            this.Name = "BaseUserPrivileges";
            this.Size = new System.Drawing.Size(596, 471);
            this.grpFunction.ResumeLayout(false);
            this.grpVisible.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.CheckBox chkLearn;
        protected System.Windows.Forms.CheckBox chkConfig;
        protected System.Windows.Forms.CheckBox chkRealtime;
        protected System.Windows.Forms.Label lblUsername;
        protected System.Windows.Forms.TextBox txtUsername;
        protected System.Windows.Forms.TextBox txtPassword;
        protected System.Windows.Forms.Label lblPassword;
        protected System.Windows.Forms.CheckBox chkCounters;
        protected System.Windows.Forms.CheckBox chkProfiler;
        protected System.Windows.Forms.CheckBox chkResetDefaults;
        protected System.Windows.Forms.CheckBox chkMovePopups;
        protected System.Windows.Forms.CheckBox chkAutogen;
        protected System.Windows.Forms.CheckBox chkConnection;
        protected System.Windows.Forms.CheckBox chkProgramOptions;
        protected System.Windows.Forms.CheckBox chkInterface;
        protected System.Windows.Forms.CheckBox chkGrossChgLimit;
        protected System.Windows.Forms.CheckBox chkATCBatchLog;
        protected System.Windows.Forms.CheckBox chkSystemTray;
        protected System.Windows.Forms.CheckBox chkAdvConfig;
        private System.Windows.Forms.GroupBox grpFunction;
        private System.Windows.Forms.GroupBox grpVisible;
        protected System.Windows.Forms.CheckBox chkShowLearnBtn;
        protected System.Windows.Forms.CheckBox chkShowPartNoBtn;
        protected System.Windows.Forms.CheckBox chkShowLogBtn;
        protected System.Windows.Forms.CheckBox chkShowClearbtn;
        protected System.Windows.Forms.CheckBox chkShowCfmBtn;
        protected System.Windows.Forms.CheckBox chkShowMaintBtn;
        protected System.Windows.Forms.CheckBox chkShowPopupBtn;
        protected System.Windows.Forms.CheckBox chkShowAnalysisBtn;
        protected System.Windows.Forms.CheckBox chkAdvCdaLZero;
    }
}
