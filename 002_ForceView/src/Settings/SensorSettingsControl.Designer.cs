namespace ForceView.Settings
{
    partial class SensorSettingsControl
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
            this._cbUnits = new System.Windows.Forms.ComboBox();
            this._lblRange = new System.Windows.Forms.Label();
            this._lblUnits = new System.Windows.Forms.Label();
            this._cbMode = new System.Windows.Forms.ComboBox();
            this._lblMode = new System.Windows.Forms.Label();
            this._radManSensScale = new System.Windows.Forms.RadioButton();
            this._radAdvScaling = new System.Windows.Forms.RadioButton();
            this._numInputScale = new System.Windows.Forms.NumericUpDown();
            this._cbInputUnits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._numOutputScale = new System.Windows.Forms.NumericUpDown();
            this._cbOutputUnits = new System.Windows.Forms.ComboBox();
            this._numScalingRange = new System.Windows.Forms.NumericUpDown();
            this._cbScalingUnits = new System.Windows.Forms.ComboBox();
            this._lblScalingRange = new System.Windows.Forms.Label();
            this._lblScalingUnits = new System.Windows.Forms.Label();
            this._grpAdvSens = new System.Windows.Forms.GroupBox();
            this._cmdAdvanced = new System.Windows.Forms.Button();
            this._lblSensCalibrateExpiry = new System.Windows.Forms.Label();
            this._lblSensCalibrated = new System.Windows.Forms.Label();
            this._lblFSRange = new System.Windows.Forms.Label();            
            this._numRange = new System.Windows.Forms.NumericUpDown();
            this._pnlCalData = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numInputScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numOutputScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numScalingRange)).BeginInit();
            this._grpAdvSens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numRange)).BeginInit();
            this._pnlCalData.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "lblRangeUnit";
            label1.Size = new System.Drawing.Size(100, 23);
            label1.TabIndex = 0;
            // 
            // _cbUnits
            // 
            this._cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbUnits.FormattingEnabled = true;
            this._cbUnits.Location = new System.Drawing.Point(153, 43);
            this._cbUnits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cbUnits.Name = "_cbUnits";
            this._cbUnits.Size = new System.Drawing.Size(128, 26);
            this._cbUnits.TabIndex = 3;
            // 
            // _lblRange
            // 
            this._lblRange.AutoSize = true;
            this._lblRange.BackColor = System.Drawing.SystemColors.Control;
            this._lblRange.Location = new System.Drawing.Point(13, 16);
            this._lblRange.Name = "_lblRange";
            this._lblRange.Size = new System.Drawing.Size(51, 18);
            this._lblRange.TabIndex = 0;
            this._lblRange.Text = "Range:";
            // 
            // _lblUnits
            // 
            this._lblUnits.AutoSize = true;
            this._lblUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblUnits.Location = new System.Drawing.Point(13, 46);
            this._lblUnits.Name = "_lblUnits";
            this._lblUnits.Size = new System.Drawing.Size(46, 18);
            this._lblUnits.TabIndex = 2;
            this._lblUnits.Text = "Units:";
            // 
            // _cbMode
            // 
            this._cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbMode.FormattingEnabled = true;
            this._cbMode.Location = new System.Drawing.Point(179, 25);
            this._cbMode.Name = "_cbMode";
            this._cbMode.Size = new System.Drawing.Size(128, 26);
            this._cbMode.TabIndex = 1;
            // 
            // _lblMode
            // 
            this._lblMode.AutoSize = true;
            this._lblMode.BackColor = System.Drawing.SystemColors.Control;
            this._lblMode.Location = new System.Drawing.Point(13, 28);
            this._lblMode.Name = "_lblMode";
            this._lblMode.Size = new System.Drawing.Size(94, 18);
            this._lblMode.TabIndex = 0;
            this._lblMode.Text = "Sensor Mode:";
            // 
            // _radManSensScale
            // 
            this._radManSensScale.AutoSize = true;
            this._radManSensScale.Location = new System.Drawing.Point(13, 57);
            this._radManSensScale.Name = "_radManSensScale";
            this._radManSensScale.Size = new System.Drawing.Size(161, 22);
            this._radManSensScale.TabIndex = 2;
            this._radManSensScale.Text = "Manual sensor scaling";
            this._radManSensScale.UseVisualStyleBackColor = true;
            // 
            // _radAdvScaling
            // 
            this._radAdvScaling.AutoSize = true;
            this._radAdvScaling.Location = new System.Drawing.Point(13, 142);
            this._radAdvScaling.Name = "_radAdvScaling";
            this._radAdvScaling.Size = new System.Drawing.Size(197, 22);
            this._radAdvScaling.TabIndex = 7;
            this._radAdvScaling.TabStop = true;
            this._radAdvScaling.Text = "Use sensor calibration data";
            this._radAdvScaling.UseVisualStyleBackColor = true;
            // 
            // _numInputScale
            // 
            this._numInputScale.DecimalPlaces = 3;
            this._numInputScale.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numInputScale.Location = new System.Drawing.Point(44, 171);
            this._numInputScale.Margin = new System.Windows.Forms.Padding(2);
            this._numInputScale.Name = "_numInputScale";
            this._numInputScale.Size = new System.Drawing.Size(128, 26);
            this._numInputScale.TabIndex = 8;
            this._numInputScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _cbInputUnits
            // 
            this._cbInputUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbInputUnits.FormattingEnabled = true;
            this._cbInputUnits.Location = new System.Drawing.Point(44, 203);
            this._cbInputUnits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cbInputUnits.Name = "_cbInputUnits";
            this._cbInputUnits.Size = new System.Drawing.Size(128, 26);
            this._cbInputUnits.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(196, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 22);
            this.label1.TabIndex = 9;
            this.label1.Text = "=";
            // 
            // _numOutputScale
            // 
            this._numOutputScale.DecimalPlaces = 3;
            this._numOutputScale.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numOutputScale.Location = new System.Drawing.Point(233, 171);
            this._numOutputScale.Margin = new System.Windows.Forms.Padding(2);
            this._numOutputScale.Name = "_numOutputScale";
            this._numOutputScale.Size = new System.Drawing.Size(128, 26);
            this._numOutputScale.TabIndex = 10;
            this._numOutputScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _cbOutputUnits
            // 
            this._cbOutputUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbOutputUnits.FormattingEnabled = true;
            this._cbOutputUnits.Location = new System.Drawing.Point(233, 203);
            this._cbOutputUnits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cbOutputUnits.Name = "_cbOutputUnits";
            this._cbOutputUnits.Size = new System.Drawing.Size(128, 26);
            this._cbOutputUnits.TabIndex = 12;
            // 
            // _numScalingRange
            // 
            this._numScalingRange.Location = new System.Drawing.Point(179, 80);
            this._numScalingRange.Margin = new System.Windows.Forms.Padding(2);
            this._numScalingRange.Name = "_numScalingRange";
            this._numScalingRange.Size = new System.Drawing.Size(128, 23);
            this._numScalingRange.TabIndex = 4;
            this._numScalingRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _cbScalingUnits
            // 
            this._cbScalingUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbScalingUnits.FormattingEnabled = true;
            this._cbScalingUnits.Location = new System.Drawing.Point(179, 109);
            this._cbScalingUnits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cbScalingUnits.Name = "_cbScalingUnits";
            this._cbScalingUnits.Size = new System.Drawing.Size(128, 26);
            this._cbScalingUnits.TabIndex = 6;
            // 
            // _lblScalingRange
            // 
            this._lblScalingRange.AutoSize = true;
            this._lblScalingRange.BackColor = System.Drawing.SystemColors.Control;
            this._lblScalingRange.Location = new System.Drawing.Point(41, 82);
            this._lblScalingRange.Name = "_lblScalingRange";
            this._lblScalingRange.Size = new System.Drawing.Size(51, 18);
            this._lblScalingRange.TabIndex = 3;
            this._lblScalingRange.Text = "Range:";
            // 
            // _lblScalingUnits
            // 
            this._lblScalingUnits.AutoSize = true;
            this._lblScalingUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblScalingUnits.Location = new System.Drawing.Point(41, 112);
            this._lblScalingUnits.Name = "_lblScalingUnits";
            this._lblScalingUnits.Size = new System.Drawing.Size(46, 18);
            this._lblScalingUnits.TabIndex = 5;
            this._lblScalingUnits.Text = "Units:";
            // 
            // _grpAdvSens
            // 
            this._grpAdvSens.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpAdvSens.Controls.Add(this._radAdvScaling);
            this._grpAdvSens.Controls.Add(this._numScalingRange);
            this._grpAdvSens.Controls.Add(this._radManSensScale);
            this._grpAdvSens.Controls.Add(this._cbScalingUnits);
            this._grpAdvSens.Controls.Add(this._cbInputUnits);
            this._grpAdvSens.Controls.Add(this._lblMode);
            this._grpAdvSens.Controls.Add(this._lblScalingRange);
            this._grpAdvSens.Controls.Add(this._numInputScale);
            this._grpAdvSens.Controls.Add(this._lblScalingUnits);
            this._grpAdvSens.Controls.Add(this.label1);
            this._grpAdvSens.Controls.Add(this._cbMode);
            this._grpAdvSens.Controls.Add(this._numOutputScale);
            this._grpAdvSens.Controls.Add(this._cbOutputUnits);
            this._grpAdvSens.Location = new System.Drawing.Point(13, 84);
            this._grpAdvSens.Name = "_grpAdvSens";
            this._grpAdvSens.Size = new System.Drawing.Size(618, 276);
            this._grpAdvSens.TabIndex = 5;
            this._grpAdvSens.TabStop = false;
            this._grpAdvSens.Text = "Sensor Settings";
            // 
            // _cmdAdvanced
            // 
            this._cmdAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdAdvanced.AutoSize = true;
            this._cmdAdvanced.BackColor = System.Drawing.Color.SlateGray;
            this._cmdAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cmdAdvanced.ForeColor = System.Drawing.Color.White;
            this._cmdAdvanced.Location = new System.Drawing.Point(88, 40);
            this._cmdAdvanced.Name = "_cmdAdvanced";
            this._cmdAdvanced.Size = new System.Drawing.Size(154, 30);
            this._cmdAdvanced.TabIndex = 2;
            this._cmdAdvanced.Text = "Edit Settings";
            this._cmdAdvanced.UseVisualStyleBackColor = false;
            // 
            // _lblSensCalibrateExpiry
            // 
            this._lblSensCalibrateExpiry.AutoSize = true;
            this._lblSensCalibrateExpiry.BackColor = System.Drawing.Color.Transparent;
            this._lblSensCalibrateExpiry.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblSensCalibrateExpiry.Location = new System.Drawing.Point(15, 20);
            this._lblSensCalibrateExpiry.Name = "_lblSensCalibrateExpiry";
            this._lblSensCalibrateExpiry.Size = new System.Drawing.Size(86, 18);
            this._lblSensCalibrateExpiry.TabIndex = 1;
            this._lblSensCalibrateExpiry.Text = "Expiry Date:";
            // 
            // _lblSensCalibrated
            // 
            this._lblSensCalibrated.AutoSize = true;
            this._lblSensCalibrated.BackColor = System.Drawing.Color.Transparent;
            this._lblSensCalibrated.ForeColor = System.Drawing.Color.Red;
            this._lblSensCalibrated.Location = new System.Drawing.Point(15, 2);
            this._lblSensCalibrated.Name = "_lblSensCalibrated";
            this._lblSensCalibrated.Size = new System.Drawing.Size(77, 18);
            this._lblSensCalibrated.TabIndex = 0;
            this._lblSensCalibrated.Text = "Calibrated:";
            // 
            // _lblFSRange
            // 
            this._lblFSRange.BackColor = System.Drawing.Color.WhiteSmoke;
            this._lblFSRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblFSRange.Location = new System.Drawing.Point(153, 14);
            this._lblFSRange.Name = "_lblFSRange";
            this._lblFSRange.Size = new System.Drawing.Size(128, 22);
            this._lblFSRange.TabIndex = 1;
            this._lblFSRange.Text = "0";            
            this._lblFSRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _numRange
            // 
            this._numRange.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numRange.Location = new System.Drawing.Point(153, 14);
            this._numRange.Margin = new System.Windows.Forms.Padding(2);
            this._numRange.Name = "_numRange";
            this._numRange.Size = new System.Drawing.Size(128, 26);
            this._numRange.TabIndex = 6;
            this._numRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _pnlCalData
            // 
            this._pnlCalData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlCalData.BackColor = System.Drawing.Color.Cornsilk;
            this._pnlCalData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pnlCalData.Controls.Add(this._cmdAdvanced);
            this._pnlCalData.Controls.Add(this._lblSensCalibrateExpiry);
            this._pnlCalData.Controls.Add(this._lblSensCalibrated);
            this._pnlCalData.Location = new System.Drawing.Point(384, 2);
            this._pnlCalData.Name = "_pnlCalData";
            this._pnlCalData.Size = new System.Drawing.Size(247, 74);
            this._pnlCalData.TabIndex = 4;
            // 
            // SensorSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlCalData);
            this.Controls.Add(this._lblFSRange);
            this.Controls.Add(this._grpAdvSens);
            this.Controls.Add(this._cbUnits);
            this.Controls.Add(this._lblRange);
            this.Controls.Add(this._numRange);            
            this.Controls.Add(this._lblUnits);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SensorSettingsControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(634, 361);
            ((System.ComponentModel.ISupportInitialize)(this._numInputScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numOutputScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numScalingRange)).EndInit();
            this._grpAdvSens.ResumeLayout(false);
            this._grpAdvSens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numRange)).EndInit();
            this._pnlCalData.ResumeLayout(false);
            this._pnlCalData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox _cbUnits;
        private System.Windows.Forms.Label _lblRange;
        private System.Windows.Forms.Label _lblUnits;
        private System.Windows.Forms.ComboBox _cbMode;
        private System.Windows.Forms.Label _lblMode;
        private System.Windows.Forms.RadioButton _radManSensScale;
        private System.Windows.Forms.RadioButton _radAdvScaling;
        private System.Windows.Forms.NumericUpDown _numInputScale;
        private System.Windows.Forms.ComboBox _cbInputUnits;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _numOutputScale;
        private System.Windows.Forms.ComboBox _cbOutputUnits;
        private System.Windows.Forms.NumericUpDown _numScalingRange;
        private System.Windows.Forms.ComboBox _cbScalingUnits;
        private System.Windows.Forms.Label _lblScalingRange;
        private System.Windows.Forms.Label _lblScalingUnits;        
        private System.Windows.Forms.GroupBox _grpAdvSens;
        private System.Windows.Forms.Label _lblFSRange;
        private System.Windows.Forms.NumericUpDown _numRange;
        private System.Windows.Forms.Label _lblSensCalibrated;
        private System.Windows.Forms.Label _lblSensCalibrateExpiry;
        private System.Windows.Forms.Button _cmdAdvanced;
        private System.Windows.Forms.Panel _pnlCalData;
    }
}
