namespace QpmToCfm.Interface {
  partial class QpmTestForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this._cboQpmMode = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this._cboQpmState = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this._cboFailReset = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this._cboResetMethod = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this._txtProdCntTarget = new System.Windows.Forms.TextBox();
      this._chkIncludeLearnCycles = new System.Windows.Forms.CheckBox();
      this._cmdApply = new System.Windows.Forms.Button();
      this._cmdClose = new System.Windows.Forms.Button();
      this._cmdModeON = new System.Windows.Forms.Button();
      this._cmdModeOFF = new System.Windows.Forms.Button();
      this._cmdStateLock = new System.Windows.Forms.Button();
      this._cmdStateRelease = new System.Windows.Forms.Button();
      this._cmdStateMeas = new System.Windows.Forms.Button();
      this._cmdResetShutdown = new System.Windows.Forms.Button();
      this._cmdFailResetNone = new System.Windows.Forms.Button();
      this._cmdResetOff = new System.Windows.Forms.Button();
      this._cmdResetOn = new System.Windows.Forms.Button();
      this._cmdNoChange = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // _cboQpmMode
      // 
      this._cboQpmMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._cboQpmMode.Enabled = false;
      this._cboQpmMode.FormattingEnabled = true;
      this._cboQpmMode.Location = new System.Drawing.Point(133, 32);
      this._cboQpmMode.Margin = new System.Windows.Forms.Padding(2);
      this._cboQpmMode.Name = "_cboQpmMode";
      this._cboQpmMode.Size = new System.Drawing.Size(88, 21);
      this._cboQpmMode.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(31, 35);
      this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(61, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "QPM Mode";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(31, 82);
      this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(59, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "QPM State";
      // 
      // _cboQpmState
      // 
      this._cboQpmState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._cboQpmState.Enabled = false;
      this._cboQpmState.FormattingEnabled = true;
      this._cboQpmState.Location = new System.Drawing.Point(133, 80);
      this._cboQpmState.Margin = new System.Windows.Forms.Padding(2);
      this._cboQpmState.Name = "_cboQpmState";
      this._cboQpmState.Size = new System.Drawing.Size(88, 21);
      this._cboQpmState.TabIndex = 2;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(31, 129);
      this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(54, 13);
      this.label3.TabIndex = 5;
      this.label3.Text = "Fail Reset";
      // 
      // _cboFailReset
      // 
      this._cboFailReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._cboFailReset.Enabled = false;
      this._cboFailReset.FormattingEnabled = true;
      this._cboFailReset.Location = new System.Drawing.Point(133, 127);
      this._cboFailReset.Margin = new System.Windows.Forms.Padding(2);
      this._cboFailReset.Name = "_cboFailReset";
      this._cboFailReset.Size = new System.Drawing.Size(88, 21);
      this._cboFailReset.TabIndex = 4;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(31, 176);
      this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(101, 13);
      this.label4.TabIndex = 7;
      this.label4.Text = "QPM Reset Method";
      // 
      // _cboResetMethod
      // 
      this._cboResetMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._cboResetMethod.Enabled = false;
      this._cboResetMethod.FormattingEnabled = true;
      this._cboResetMethod.Location = new System.Drawing.Point(133, 174);
      this._cboResetMethod.Margin = new System.Windows.Forms.Padding(2);
      this._cboResetMethod.Name = "_cboResetMethod";
      this._cboResetMethod.Size = new System.Drawing.Size(88, 21);
      this._cboResetMethod.TabIndex = 6;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(32, 223);
      this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(78, 13);
      this.label5.TabIndex = 8;
      this.label5.Text = "Counter Target";
      // 
      // _txtProdCntTarget
      // 
      this._txtProdCntTarget.Location = new System.Drawing.Point(133, 221);
      this._txtProdCntTarget.Margin = new System.Windows.Forms.Padding(2);
      this._txtProdCntTarget.Name = "_txtProdCntTarget";
      this._txtProdCntTarget.Size = new System.Drawing.Size(88, 20);
      this._txtProdCntTarget.TabIndex = 9;
      // 
      // _chkIncludeLearnCycles
      // 
      this._chkIncludeLearnCycles.AutoSize = true;
      this._chkIncludeLearnCycles.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this._chkIncludeLearnCycles.Location = new System.Drawing.Point(99, 254);
      this._chkIncludeLearnCycles.Margin = new System.Windows.Forms.Padding(2);
      this._chkIncludeLearnCycles.Name = "_chkIncludeLearnCycles";
      this._chkIncludeLearnCycles.Size = new System.Drawing.Size(125, 17);
      this._chkIncludeLearnCycles.TabIndex = 10;
      this._chkIncludeLearnCycles.Text = "Include Learn Cycles";
      this._chkIncludeLearnCycles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this._chkIncludeLearnCycles.UseVisualStyleBackColor = true;
      this._chkIncludeLearnCycles.CheckedChanged += new System.EventHandler(this.OnQpmSetupChanged);
      this._chkIncludeLearnCycles.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdApply
      // 
      this._cmdApply.Location = new System.Drawing.Point(224, 214);
      this._cmdApply.Margin = new System.Windows.Forms.Padding(2);
      this._cmdApply.Name = "_cmdApply";
      this._cmdApply.Size = new System.Drawing.Size(105, 32);
      this._cmdApply.TabIndex = 11;
      this._cmdApply.Text = "Apply";
      this._cmdApply.UseVisualStyleBackColor = true;
      this._cmdApply.Click += new System.EventHandler(this.OnApply);
      // 
      // _cmdClose
      // 
      this._cmdClose.Location = new System.Drawing.Point(431, 264);
      this._cmdClose.Margin = new System.Windows.Forms.Padding(2);
      this._cmdClose.Name = "_cmdClose";
      this._cmdClose.Size = new System.Drawing.Size(90, 32);
      this._cmdClose.TabIndex = 11;
      this._cmdClose.Text = "Close";
      this._cmdClose.UseVisualStyleBackColor = true;
      this._cmdClose.Click += new System.EventHandler(this.OnClose);
      // 
      // _cmdModeON
      // 
      this._cmdModeON.Location = new System.Drawing.Point(224, 24);
      this._cmdModeON.Margin = new System.Windows.Forms.Padding(2);
      this._cmdModeON.Name = "_cmdModeON";
      this._cmdModeON.Size = new System.Drawing.Size(50, 34);
      this._cmdModeON.TabIndex = 12;
      this._cmdModeON.Tag = "modeon";
      this._cmdModeON.Text = "ON";
      this._cmdModeON.UseVisualStyleBackColor = true;
      this._cmdModeON.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdModeOFF
      // 
      this._cmdModeOFF.Location = new System.Drawing.Point(279, 24);
      this._cmdModeOFF.Margin = new System.Windows.Forms.Padding(2);
      this._cmdModeOFF.Name = "_cmdModeOFF";
      this._cmdModeOFF.Size = new System.Drawing.Size(50, 34);
      this._cmdModeOFF.TabIndex = 12;
      this._cmdModeOFF.Tag = "modeoff";
      this._cmdModeOFF.Text = "OFF";
      this._cmdModeOFF.UseVisualStyleBackColor = true;
      this._cmdModeOFF.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdStateLock
      // 
      this._cmdStateLock.Location = new System.Drawing.Point(298, 72);
      this._cmdStateLock.Margin = new System.Windows.Forms.Padding(2);
      this._cmdStateLock.Name = "_cmdStateLock";
      this._cmdStateLock.Size = new System.Drawing.Size(69, 34);
      this._cmdStateLock.TabIndex = 13;
      this._cmdStateLock.Tag = "statelock";
      this._cmdStateLock.Text = "Lock";
      this._cmdStateLock.UseVisualStyleBackColor = true;
      this._cmdStateLock.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdStateRelease
      // 
      this._cmdStateRelease.Location = new System.Drawing.Point(224, 72);
      this._cmdStateRelease.Margin = new System.Windows.Forms.Padding(2);
      this._cmdStateRelease.Name = "_cmdStateRelease";
      this._cmdStateRelease.Size = new System.Drawing.Size(69, 34);
      this._cmdStateRelease.TabIndex = 14;
      this._cmdStateRelease.Tag = "staterelease";
      this._cmdStateRelease.Text = "Release";
      this._cmdStateRelease.UseVisualStyleBackColor = true;
      this._cmdStateRelease.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdStateMeas
      // 
      this._cmdStateMeas.Location = new System.Drawing.Point(371, 72);
      this._cmdStateMeas.Margin = new System.Windows.Forms.Padding(2);
      this._cmdStateMeas.Name = "_cmdStateMeas";
      this._cmdStateMeas.Size = new System.Drawing.Size(69, 34);
      this._cmdStateMeas.TabIndex = 15;
      this._cmdStateMeas.Tag = "statemeasure";
      this._cmdStateMeas.Text = "Measure";
      this._cmdStateMeas.UseVisualStyleBackColor = true;
      this._cmdStateMeas.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdResetShutdown
      // 
      this._cmdResetShutdown.Location = new System.Drawing.Point(298, 119);
      this._cmdResetShutdown.Margin = new System.Windows.Forms.Padding(2);
      this._cmdResetShutdown.Name = "_cmdResetShutdown";
      this._cmdResetShutdown.Size = new System.Drawing.Size(142, 34);
      this._cmdResetShutdown.TabIndex = 16;
      this._cmdResetShutdown.Tag = "resetshutdown";
      this._cmdResetShutdown.Text = "Reset Shutdown";
      this._cmdResetShutdown.UseVisualStyleBackColor = true;
      this._cmdResetShutdown.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdFailResetNone
      // 
      this._cmdFailResetNone.Location = new System.Drawing.Point(224, 119);
      this._cmdFailResetNone.Margin = new System.Windows.Forms.Padding(2);
      this._cmdFailResetNone.Name = "_cmdFailResetNone";
      this._cmdFailResetNone.Size = new System.Drawing.Size(69, 34);
      this._cmdFailResetNone.TabIndex = 17;
      this._cmdFailResetNone.Tag = "resetnone";
      this._cmdFailResetNone.Text = "None";
      this._cmdFailResetNone.UseVisualStyleBackColor = true;
      this._cmdFailResetNone.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdResetOff
      // 
      this._cmdResetOff.Location = new System.Drawing.Point(279, 166);
      this._cmdResetOff.Margin = new System.Windows.Forms.Padding(2);
      this._cmdResetOff.Name = "_cmdResetOff";
      this._cmdResetOff.Size = new System.Drawing.Size(50, 34);
      this._cmdResetOff.TabIndex = 18;
      this._cmdResetOff.Tag = "resetoff";
      this._cmdResetOff.Text = "OFF";
      this._cmdResetOff.UseVisualStyleBackColor = true;
      this._cmdResetOff.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdResetOn
      // 
      this._cmdResetOn.Location = new System.Drawing.Point(224, 166);
      this._cmdResetOn.Margin = new System.Windows.Forms.Padding(2);
      this._cmdResetOn.Name = "_cmdResetOn";
      this._cmdResetOn.Size = new System.Drawing.Size(50, 34);
      this._cmdResetOn.TabIndex = 19;
      this._cmdResetOn.Tag = "reseton";
      this._cmdResetOn.Text = "ON";
      this._cmdResetOn.UseVisualStyleBackColor = true;
      this._cmdResetOn.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // _cmdNoChange
      // 
      this._cmdNoChange.Location = new System.Drawing.Point(444, 72);
      this._cmdNoChange.Margin = new System.Windows.Forms.Padding(2);
      this._cmdNoChange.Name = "_cmdNoChange";
      this._cmdNoChange.Size = new System.Drawing.Size(69, 34);
      this._cmdNoChange.TabIndex = 20;
      this._cmdNoChange.Tag = "statenochange";
      this._cmdNoChange.Text = "No Change";
      this._cmdNoChange.UseVisualStyleBackColor = true;
      this._cmdNoChange.Click += new System.EventHandler(this.OnQpmSetupChanged);
      // 
      // QpmTestForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(531, 306);
      this.Controls.Add(this._cmdNoChange);
      this.Controls.Add(this._cmdResetOff);
      this.Controls.Add(this._cmdResetOn);
      this.Controls.Add(this._cmdResetShutdown);
      this.Controls.Add(this._cmdFailResetNone);
      this.Controls.Add(this._cmdStateMeas);
      this.Controls.Add(this._cmdStateLock);
      this.Controls.Add(this._cmdStateRelease);
      this.Controls.Add(this._cmdModeOFF);
      this.Controls.Add(this._cmdModeON);
      this.Controls.Add(this._cmdClose);
      this.Controls.Add(this._cmdApply);
      this.Controls.Add(this._chkIncludeLearnCycles);
      this.Controls.Add(this._txtProdCntTarget);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this._cboResetMethod);
      this.Controls.Add(this.label3);
      this.Controls.Add(this._cboFailReset);
      this.Controls.Add(this.label2);
      this.Controls.Add(this._cboQpmState);
      this.Controls.Add(this.label1);
      this.Controls.Add(this._cboQpmMode);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(2);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "QpmTestForm";
      this.Text = "QPM Test Form";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ComboBox _cboQpmMode;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox _cboQpmState;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox _cboFailReset;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox _cboResetMethod;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox _txtProdCntTarget;
    private System.Windows.Forms.CheckBox _chkIncludeLearnCycles;
    private System.Windows.Forms.Button _cmdApply;
    private System.Windows.Forms.Button _cmdClose;
    private System.Windows.Forms.Button _cmdModeON;
    private System.Windows.Forms.Button _cmdModeOFF;
    private System.Windows.Forms.Button _cmdStateLock;
    private System.Windows.Forms.Button _cmdStateRelease;
    private System.Windows.Forms.Button _cmdStateMeas;
    private System.Windows.Forms.Button _cmdResetShutdown;
    private System.Windows.Forms.Button _cmdFailResetNone;
    private System.Windows.Forms.Button _cmdResetOff;
    private System.Windows.Forms.Button _cmdResetOn;
    private System.Windows.Forms.Button _cmdNoChange;
  }
}
