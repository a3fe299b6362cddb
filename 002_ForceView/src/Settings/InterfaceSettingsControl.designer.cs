namespace ForceView.Settings
{
	partial class InterfaceSettingsControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._grpOutputs = new System.Windows.Forms.GroupBox();
			this._lstOutputs = new System.Windows.Forms.ListBox();
			this._pnlOutputs = new System.Windows.Forms.Panel();
			this._chkStop = new System.Windows.Forms.CheckBox();
			this._cmbLearnAuth = new System.Windows.Forms.ComboBox();
			this._lblLearnFailReset = new System.Windows.Forms.Label();
			this._lblLearnAuth = new System.Windows.Forms.Label();
			this._cmbLearnFailReset = new System.Windows.Forms.ComboBox();
			this._grpInputs = new System.Windows.Forms.GroupBox();
			this._pnlInputs = new System.Windows.Forms.Panel();
			this._lstInputs = new System.Windows.Forms.ListBox();
			this._grpInterface = new System.Windows.Forms.GroupBox();
			this._pnlInterfaces = new System.Windows.Forms.Panel();
			this._lstInterfaces = new System.Windows.Forms.ListBox();
			this._grpLearn = new System.Windows.Forms.GroupBox();
			this._numLearnTimeout = new System.Windows.Forms.NumericUpDown();
			this._lblLearnTimeout = new System.Windows.Forms.Label();
			this._chkLearnTimeout = new System.Windows.Forms.CheckBox();
			this._chkDisableAutoGain = new System.Windows.Forms.CheckBox();
			this._grpOutputs.SuspendLayout();
			this._grpInputs.SuspendLayout();
			this._grpInterface.SuspendLayout();
			this._grpLearn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numLearnTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// _grpOutputs
			// 
			this._grpOutputs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this._grpOutputs.Controls.Add(this._lstOutputs);
			this._grpOutputs.Controls.Add(this._pnlOutputs);
			this._grpOutputs.Location = new System.Drawing.Point(328, 4);
			this._grpOutputs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._grpOutputs.Name = "_grpOutputs";
			this._grpOutputs.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._grpOutputs.Size = new System.Drawing.Size(374, 234);
			this._grpOutputs.TabIndex = 1;
			this._grpOutputs.TabStop = false;
			this._grpOutputs.Text = "Output Settings";
			// 
			// _lstOutputs
			// 
			this._lstOutputs.FormattingEnabled = true;
			this._lstOutputs.ItemHeight = 18;
			this._lstOutputs.Location = new System.Drawing.Point(7, 30);
			this._lstOutputs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._lstOutputs.Name = "_lstOutputs";
			this._lstOutputs.Size = new System.Drawing.Size(39, 112);
			this._lstOutputs.TabIndex = 0;
			// 
			// _pnlOutputs
			// 
			this._pnlOutputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right));
			this._pnlOutputs.Location = new System.Drawing.Point(52, 30);
			this._pnlOutputs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._pnlOutputs.Name = "_pnlOutputs";
			this._pnlOutputs.Size = new System.Drawing.Size(316, 195);
			this._pnlOutputs.TabIndex = 1;
			// 
			// _chkStop
			// 
			this._chkStop.AutoSize = true;
			this._chkStop.BackColor = System.Drawing.SystemColors.Control;
			this._chkStop.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkStop.Location = new System.Drawing.Point(43, 26);
			this._chkStop.Margin = new System.Windows.Forms.Padding(0);
			this._chkStop.Name = "_chkStop";
			this._chkStop.Size = new System.Drawing.Size(126, 22);
			this._chkStop.TabIndex = 0;
			this._chkStop.Text = "Stop after learn";
			this._chkStop.UseVisualStyleBackColor = false;
			// 
			// _cmbLearnAuth
			// 
			this._cmbLearnAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._cmbLearnAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbLearnAuth.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._cmbLearnAuth.FormattingEnabled = true;
			this._cmbLearnAuth.Location = new System.Drawing.Point(265, 71);
			this._cmbLearnAuth.Margin = new System.Windows.Forms.Padding(0);
			this._cmbLearnAuth.Name = "_cmbLearnAuth";
			this._cmbLearnAuth.Size = new System.Drawing.Size(103, 26);
			this._cmbLearnAuth.TabIndex = 4;
			// 
			// _lblLearnFailReset
			// 
			this._lblLearnFailReset.AutoSize = true;
			this._lblLearnFailReset.BackColor = System.Drawing.SystemColors.Control;
			this._lblLearnFailReset.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblLearnFailReset.Location = new System.Drawing.Point(40, 49);
			this._lblLearnFailReset.Margin = new System.Windows.Forms.Padding(0);
			this._lblLearnFailReset.Name = "_lblLearnFailReset";
			this._lblLearnFailReset.Size = new System.Drawing.Size(112, 18);
			this._lblLearnFailReset.TabIndex = 1;
			this._lblLearnFailReset.Text = "Learn Fail Reset:";
			// 
			// _lblLearnAuth
			// 
			this._lblLearnAuth.AutoSize = true;
			this._lblLearnAuth.BackColor = System.Drawing.SystemColors.Control;
			this._lblLearnAuth.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblLearnAuth.Location = new System.Drawing.Point(40, 74);
			this._lblLearnAuth.Margin = new System.Windows.Forms.Padding(0);
			this._lblLearnAuth.Name = "_lblLearnAuth";
			this._lblLearnAuth.Size = new System.Drawing.Size(139, 18);
			this._lblLearnAuth.TabIndex = 3;
			this._lblLearnAuth.Text = "Learn Authorization:";
			// 
			// _cmbLearnFailReset
			// 
			this._cmbLearnFailReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._cmbLearnFailReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbLearnFailReset.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._cmbLearnFailReset.FormattingEnabled = true;
			this._cmbLearnFailReset.Location = new System.Drawing.Point(265, 46);
			this._cmbLearnFailReset.Margin = new System.Windows.Forms.Padding(0);
			this._cmbLearnFailReset.Name = "_cmbLearnFailReset";
			this._cmbLearnFailReset.Size = new System.Drawing.Size(103, 26);
			this._cmbLearnFailReset.TabIndex = 2;
			// 
			// _grpInputs
			// 
			this._grpInputs.Controls.Add(this._pnlInputs);
			this._grpInputs.Controls.Add(this._lstInputs);
			this._grpInputs.Location = new System.Drawing.Point(3, 4);
			this._grpInputs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._grpInputs.Name = "_grpInputs";
			this._grpInputs.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._grpInputs.Size = new System.Drawing.Size(319, 160);
			this._grpInputs.TabIndex = 0;
			this._grpInputs.TabStop = false;
			this._grpInputs.Text = "Input Settings";
			// 
			// _pnlInputs
			// 
			this._pnlInputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right));
			this._pnlInputs.Location = new System.Drawing.Point(52, 30);
			this._pnlInputs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._pnlInputs.Name = "_pnlInputs";
			this._pnlInputs.Size = new System.Drawing.Size(260, 113);
			this._pnlInputs.TabIndex = 1;
			// 
			// _lstInputs
			// 
			this._lstInputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this._lstInputs.FormattingEnabled = true;
			this._lstInputs.ItemHeight = 18;
			this._lstInputs.Location = new System.Drawing.Point(7, 30);
			this._lstInputs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._lstInputs.Name = "_lstInputs";
			this._lstInputs.Size = new System.Drawing.Size(39, 76);
			this._lstInputs.TabIndex = 0;
			// 
			// _grpInterface
			// 
			this._grpInterface.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this._grpInterface.Controls.Add(this._pnlInterfaces);
			this._grpInterface.Controls.Add(this._lstInterfaces);
			this._grpInterface.Location = new System.Drawing.Point(3, 171);
			this._grpInterface.Name = "_grpInterface";
			this._grpInterface.Size = new System.Drawing.Size(319, 325);
			this._grpInterface.TabIndex = 2;
			this._grpInterface.TabStop = false;
			this._grpInterface.Text = "Machine Interface";
			// 
			// _pnlInterfaces
			// 
			this._pnlInterfaces.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this._pnlInterfaces.AutoScroll = true;
			this._pnlInterfaces.Location = new System.Drawing.Point(52, 26);
			this._pnlInterfaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._pnlInterfaces.Name = "_pnlInterfaces";
			this._pnlInterfaces.Size = new System.Drawing.Size(261, 292);
			this._pnlInterfaces.TabIndex = 1;
			// 
			// _lstInterfaces
			// 
			this._lstInterfaces.FormattingEnabled = true;
			this._lstInterfaces.ItemHeight = 18;
			this._lstInterfaces.Location = new System.Drawing.Point(7, 26);
			this._lstInterfaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._lstInterfaces.Name = "_lstInterfaces";
			this._lstInterfaces.Size = new System.Drawing.Size(39, 76);
			this._lstInterfaces.TabIndex = 0;
			// 
			// _grpLearn
			// 
			this._grpLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this._grpLearn.Controls.Add(this._chkDisableAutoGain);
			this._grpLearn.Controls.Add(this._numLearnTimeout);
			this._grpLearn.Controls.Add(this._lblLearnTimeout);
			this._grpLearn.Controls.Add(this._chkLearnTimeout);
			this._grpLearn.Controls.Add(this._chkStop);
			this._grpLearn.Controls.Add(this._cmbLearnAuth);
			this._grpLearn.Controls.Add(this._cmbLearnFailReset);
			this._grpLearn.Controls.Add(this._lblLearnFailReset);
			this._grpLearn.Controls.Add(this._lblLearnAuth);
			this._grpLearn.Location = new System.Drawing.Point(328, 234);
			this._grpLearn.Name = "_grpLearn";
			this._grpLearn.Size = new System.Drawing.Size(374, 254);
			this._grpLearn.TabIndex = 3;
			this._grpLearn.TabStop = false;
			this._grpLearn.Text = "Learn Settings";
			// 
			// _numLearnTimeout
			// 
			this._numLearnTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numLearnTimeout.Enabled = false;
			this._numLearnTimeout.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._numLearnTimeout.Location = new System.Drawing.Point(264, 128);
			this._numLearnTimeout.Name = "_numLearnTimeout";
			this._numLearnTimeout.Size = new System.Drawing.Size(104, 23);
			this._numLearnTimeout.TabIndex = 7;
			this._numLearnTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _lblLearnTimeout
			// 
			this._lblLearnTimeout.AutoSize = true;
			this._lblLearnTimeout.BackColor = System.Drawing.SystemColors.Control;
			this._lblLearnTimeout.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblLearnTimeout.Location = new System.Drawing.Point(39, 131);
			this._lblLearnTimeout.Margin = new System.Windows.Forms.Padding(0);
			this._lblLearnTimeout.Name = "_lblLearnTimeout";
			this._lblLearnTimeout.Size = new System.Drawing.Size(124, 18);
			this._lblLearnTimeout.TabIndex = 6;
			this._lblLearnTimeout.Text = "Learn Timeout (s):";
			// 
			// _chkLearnTimeout
			// 
			this._chkLearnTimeout.AutoSize = true;
			this._chkLearnTimeout.BackColor = System.Drawing.SystemColors.Control;
			this._chkLearnTimeout.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkLearnTimeout.Location = new System.Drawing.Point(43, 109);
			this._chkLearnTimeout.Margin = new System.Windows.Forms.Padding(0);
			this._chkLearnTimeout.Name = "_chkLearnTimeout";
			this._chkLearnTimeout.Size = new System.Drawing.Size(164, 22);
			this._chkLearnTimeout.TabIndex = 5;
			this._chkLearnTimeout.Text = "Enable Learn Timeout";
			this._chkLearnTimeout.UseVisualStyleBackColor = false;
			// 
			// _chkDisableAutoGain
			// 
			this._chkDisableAutoGain.AutoSize = true;
			this._chkDisableAutoGain.BackColor = System.Drawing.SystemColors.Control;
			this._chkDisableAutoGain.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkDisableAutoGain.Location = new System.Drawing.Point(43, 92);
			this._chkDisableAutoGain.Margin = new System.Windows.Forms.Padding(0);
			this._chkDisableAutoGain.Name = "_chkDisableAutoGain";
			this._chkDisableAutoGain.Size = new System.Drawing.Size(139, 22);
			this._chkDisableAutoGain.TabIndex = 8;
			this._chkDisableAutoGain.Text = "Disable Auto-Gain";
			this._chkDisableAutoGain.UseVisualStyleBackColor = false;
			// 
			// InterfaceSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._grpLearn);
			this.Controls.Add(this._grpInterface);
			this.Controls.Add(this._grpOutputs);
			this.Controls.Add(this._grpInputs);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "InterfaceSettingsControl";
			this.Size = new System.Drawing.Size(705, 499);
			this._grpOutputs.ResumeLayout(false);
			this._grpInputs.ResumeLayout(false);
			this._grpInterface.ResumeLayout(false);
			this._grpLearn.ResumeLayout(false);
			this._grpLearn.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numLearnTimeout)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox _grpOutputs;
		private System.Windows.Forms.ListBox _lstOutputs;
		private System.Windows.Forms.Panel _pnlOutputs;
		private System.Windows.Forms.GroupBox _grpInputs;
		private System.Windows.Forms.Panel _pnlInputs;
		private System.Windows.Forms.ListBox _lstInputs;
		private System.Windows.Forms.GroupBox _grpInterface;
		private System.Windows.Forms.ListBox _lstInterfaces;
		private System.Windows.Forms.Panel _pnlInterfaces;
		private System.Windows.Forms.CheckBox _chkStop;
		private System.Windows.Forms.ComboBox _cmbLearnAuth;
		private System.Windows.Forms.Label _lblLearnFailReset;
		private System.Windows.Forms.Label _lblLearnAuth;
		private System.Windows.Forms.ComboBox _cmbLearnFailReset;
		private System.Windows.Forms.GroupBox _grpLearn;
		private System.Windows.Forms.NumericUpDown _numLearnTimeout;
		private System.Windows.Forms.Label _lblLearnTimeout;
		private System.Windows.Forms.CheckBox _chkLearnTimeout;
		private System.Windows.Forms.CheckBox _chkDisableAutoGain;
	}
}
