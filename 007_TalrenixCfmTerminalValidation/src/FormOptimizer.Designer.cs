namespace Talrenix.Cfm.TerminalValidation
{
	partial class FormOptimizer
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptimizer));
			_chkLoop1 = new System.Windows.Forms.CheckBox();
			_chkLoop2 = new System.Windows.Forms.CheckBox();
			_chkLoop3 = new System.Windows.Forms.CheckBox();
			_chkLoop4 = new System.Windows.Forms.CheckBox();
			_cmdOK = new System.Windows.Forms.Button();
			_cmdCancel = new System.Windows.Forms.Button();
			_chkLoop6 = new System.Windows.Forms.CheckBox();
			_chkLoop5 = new System.Windows.Forms.CheckBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			groupBox3 = new System.Windows.Forms.GroupBox();
			_chkCDALimit = new System.Windows.Forms.CheckBox();
			groupBox4 = new System.Windows.Forms.GroupBox();
			_lblPercent = new System.Windows.Forms.Label();
			_numAlignment = new System.Windows.Forms.NumericUpDown();
			_lblAlignment = new System.Windows.Forms.Label();
			_radAlignPeak = new System.Windows.Forms.RadioButton();
			_radAlignFall = new System.Windows.Forms.RadioButton();
			_radAlignRise = new System.Windows.Forms.RadioButton();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_numAlignment).BeginInit();
			SuspendLayout();
			// 
			// _chkLoop1
			// 
			_chkLoop1.AutoSize = true;
			_chkLoop1.Checked = true;
			_chkLoop1.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkLoop1.Location = new System.Drawing.Point(22, 23);
			_chkLoop1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkLoop1.Name = "_chkLoop1";
			_chkLoop1.Size = new System.Drawing.Size(184, 27);
			_chkLoop1.TabIndex = 18;
			_chkLoop1.Text = "Find optimal weight";
			_chkLoop1.UseVisualStyleBackColor = true;
			// 
			// _chkLoop2
			// 
			_chkLoop2.AutoSize = true;
			_chkLoop2.Checked = true;
			_chkLoop2.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkLoop2.Location = new System.Drawing.Point(22, 47);
			_chkLoop2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkLoop2.Name = "_chkLoop2";
			_chkLoop2.Size = new System.Drawing.Size(237, 27);
			_chkLoop2.TabIndex = 19;
			_chkLoop2.Text = "Find optimal compensation";
			_chkLoop2.UseVisualStyleBackColor = true;
			// 
			// _chkLoop3
			// 
			_chkLoop3.AutoSize = true;
			_chkLoop3.Checked = true;
			_chkLoop3.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkLoop3.Location = new System.Drawing.Point(22, 23);
			_chkLoop3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkLoop3.Name = "_chkLoop3";
			_chkLoop3.Size = new System.Drawing.Size(184, 27);
			_chkLoop3.TabIndex = 20;
			_chkLoop3.Text = "Find optimal weight";
			_chkLoop3.UseVisualStyleBackColor = true;
			// 
			// _chkLoop4
			// 
			_chkLoop4.AutoSize = true;
			_chkLoop4.Checked = true;
			_chkLoop4.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkLoop4.Location = new System.Drawing.Point(22, 47);
			_chkLoop4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkLoop4.Name = "_chkLoop4";
			_chkLoop4.Size = new System.Drawing.Size(237, 27);
			_chkLoop4.TabIndex = 21;
			_chkLoop4.Text = "Find optimal compensation";
			_chkLoop4.UseVisualStyleBackColor = true;
			// 
			// _cmdOK
			// 
			_cmdOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_cmdOK.Image = Properties.Resources.arrow_go_next;
			_cmdOK.Location = new System.Drawing.Point(15, 239);
			_cmdOK.Name = "_cmdOK";
			_cmdOK.Size = new System.Drawing.Size(290, 55);
			_cmdOK.TabIndex = 22;
			_cmdOK.Text = "Start Optimization";
			_cmdOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			_cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			_cmdOK.UseVisualStyleBackColor = true;
			_cmdOK.Click += OnOK;
			// 
			// _cmdCancel
			// 
			_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cmdCancel.Image = (System.Drawing.Image)resources.GetObject("_cmdCancel.Image");
			_cmdCancel.Location = new System.Drawing.Point(159, 311);
			_cmdCancel.Name = "_cmdCancel";
			_cmdCancel.Size = new System.Drawing.Size(146, 38);
			_cmdCancel.TabIndex = 23;
			_cmdCancel.Text = "Cancel";
			_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			_cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			_cmdCancel.UseVisualStyleBackColor = true;
			_cmdCancel.Click += OnCancel;
			// 
			// _chkLoop6
			// 
			_chkLoop6.AutoSize = true;
			_chkLoop6.Checked = true;
			_chkLoop6.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkLoop6.Location = new System.Drawing.Point(22, 47);
			_chkLoop6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkLoop6.Name = "_chkLoop6";
			_chkLoop6.Size = new System.Drawing.Size(237, 27);
			_chkLoop6.TabIndex = 25;
			_chkLoop6.Text = "Find optimal compensation";
			_chkLoop6.UseVisualStyleBackColor = true;
			// 
			// _chkLoop5
			// 
			_chkLoop5.AutoSize = true;
			_chkLoop5.Checked = true;
			_chkLoop5.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkLoop5.Location = new System.Drawing.Point(22, 23);
			_chkLoop5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkLoop5.Name = "_chkLoop5";
			_chkLoop5.Size = new System.Drawing.Size(184, 27);
			_chkLoop5.TabIndex = 24;
			_chkLoop5.Text = "Find optimal weight";
			_chkLoop5.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(_chkLoop1);
			groupBox1.Controls.Add(_chkLoop2);
			groupBox1.Location = new System.Drawing.Point(-291, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(300, 80);
			groupBox1.TabIndex = 26;
			groupBox1.TabStop = false;
			groupBox1.Text = "Vertical Region 1";
			groupBox1.Visible = false;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(_chkLoop3);
			groupBox2.Controls.Add(_chkLoop4);
			groupBox2.Location = new System.Drawing.Point(-291, 110);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(300, 80);
			groupBox2.TabIndex = 27;
			groupBox2.TabStop = false;
			groupBox2.Text = "Vertical Region 2";
			groupBox2.Visible = false;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(_chkLoop5);
			groupBox3.Controls.Add(_chkLoop6);
			groupBox3.Location = new System.Drawing.Point(-291, 208);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(300, 80);
			groupBox3.TabIndex = 28;
			groupBox3.TabStop = false;
			groupBox3.Text = "Vertical Region 3";
			groupBox3.Visible = false;
			// 
			// _chkCDALimit
			// 
			_chkCDALimit.AutoSize = true;
			_chkCDALimit.Checked = true;
			_chkCDALimit.CheckState = System.Windows.Forms.CheckState.Checked;
			_chkCDALimit.Location = new System.Drawing.Point(15, 197);
			_chkCDALimit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			_chkCDALimit.Name = "_chkCDALimit";
			_chkCDALimit.Size = new System.Drawing.Size(203, 27);
			_chkCDALimit.TabIndex = 32;
			_chkCDALimit.Text = "Find optimal CDA limit";
			_chkCDALimit.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(_lblPercent);
			groupBox4.Controls.Add(_numAlignment);
			groupBox4.Controls.Add(_lblAlignment);
			groupBox4.Controls.Add(_radAlignPeak);
			groupBox4.Controls.Add(_radAlignFall);
			groupBox4.Controls.Add(_radAlignRise);
			groupBox4.Location = new System.Drawing.Point(15, 12);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(290, 178);
			groupBox4.TabIndex = 34;
			groupBox4.TabStop = false;
			groupBox4.Text = "Alignment Options";
			// 
			// _lblPercent
			// 
			_lblPercent.AutoSize = true;
			_lblPercent.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_lblPercent.Location = new System.Drawing.Point(243, 136);
			_lblPercent.Name = "_lblPercent";
			_lblPercent.Size = new System.Drawing.Size(23, 23);
			_lblPercent.TabIndex = 31;
			_lblPercent.Text = "%";
			// 
			// _numAlignment
			// 
			_numAlignment.BackColor = System.Drawing.Color.White;
			_numAlignment.Enabled = false;
			_numAlignment.Location = new System.Drawing.Point(182, 134);
			_numAlignment.Name = "_numAlignment";
			_numAlignment.Size = new System.Drawing.Size(55, 26);
			_numAlignment.TabIndex = 30;
			_numAlignment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _lblAlignment
			// 
			_lblAlignment.AutoSize = true;
			_lblAlignment.BackColor = System.Drawing.SystemColors.Control;
			_lblAlignment.Location = new System.Drawing.Point(82, 136);
			_lblAlignment.Name = "_lblAlignment";
			_lblAlignment.Size = new System.Drawing.Size(94, 23);
			_lblAlignment.TabIndex = 29;
			_lblAlignment.Text = "Alignment:";
			_lblAlignment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _radAlignPeak
			// 
			_radAlignPeak.AutoSize = true;
			_radAlignPeak.Location = new System.Drawing.Point(58, 36);
			_radAlignPeak.Name = "_radAlignPeak";
			_radAlignPeak.Size = new System.Drawing.Size(66, 27);
			_radAlignPeak.TabIndex = 2;
			_radAlignPeak.TabStop = true;
			_radAlignPeak.Tag = "peak";
			_radAlignPeak.Text = "Peak";
			_radAlignPeak.UseVisualStyleBackColor = true;
			_radAlignPeak.Click += OnAlignmentChanged;
			// 
			// _radAlignFall
			// 
			_radAlignFall.AutoSize = true;
			_radAlignFall.Checked = true;
			_radAlignFall.Location = new System.Drawing.Point(58, 102);
			_radAlignFall.Name = "_radAlignFall";
			_radAlignFall.Size = new System.Drawing.Size(123, 27);
			_radAlignFall.TabIndex = 1;
			_radAlignFall.TabStop = true;
			_radAlignFall.Tag = "falling";
			_radAlignFall.Text = "Falling edge";
			_radAlignFall.UseVisualStyleBackColor = true;
			_radAlignFall.Click += OnAlignmentChanged;
			// 
			// _radAlignRise
			// 
			_radAlignRise.AutoSize = true;
			_radAlignRise.Location = new System.Drawing.Point(58, 69);
			_radAlignRise.Name = "_radAlignRise";
			_radAlignRise.Size = new System.Drawing.Size(118, 27);
			_radAlignRise.TabIndex = 0;
			_radAlignRise.TabStop = true;
			_radAlignRise.Tag = "rising";
			_radAlignRise.Text = "Rising edge";
			_radAlignRise.UseVisualStyleBackColor = true;
			_radAlignRise.Click += OnAlignmentChanged;
			// 
			// FormOptimizer
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = _cmdCancel;
			ClientSize = new System.Drawing.Size(319, 361);
			Controls.Add(groupBox4);
			Controls.Add(_chkCDALimit);
			Controls.Add(groupBox3);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Controls.Add(_cmdOK);
			Controls.Add(_cmdCancel);
			Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			Name = "FormOptimizer";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Optimizer Control";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)_numAlignment).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#region Component Designer generated code

		private System.Windows.Forms.CheckBox _chkLoop1;
		private System.Windows.Forms.CheckBox _chkLoop2;
		private System.Windows.Forms.CheckBox _chkLoop3;
		private System.Windows.Forms.CheckBox _chkLoop4;
		private System.Windows.Forms.Button _cmdOK;
		private System.Windows.Forms.Button _cmdCancel;
		private System.Windows.Forms.CheckBox _chkLoop6;
		private System.Windows.Forms.CheckBox _chkLoop5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox _chkCDALimit;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton _radAlignPeak;
		private System.Windows.Forms.RadioButton _radAlignFall;
		private System.Windows.Forms.RadioButton _radAlignRise;
		private System.Windows.Forms.Label _lblPercent;
		private System.Windows.Forms.NumericUpDown _numAlignment;
		private System.Windows.Forms.Label _lblAlignment;

		#endregion
	}
}
