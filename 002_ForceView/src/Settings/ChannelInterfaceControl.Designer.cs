namespace ForceView.Settings
{
    partial class ChannelInterfaceControl
    {
        /// &lt;summary&gt; 
        /// Required designer variable.
        /// &lt;/summary&gt;
        private System.ComponentModel.IContainer components = null;

        /// &lt;summary&gt; 
        /// Clean up any resources being used.
        /// &lt;/summary&gt;
        /// &lt;param name="disposing"&gt;true if managed resources should be disposed; otherwise, false.&lt;/param&gt;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// &lt;summary&gt; 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// &lt;/summary&gt;
        private void InitializeComponent()
        {
            this._lblResetMethodG = new System.Windows.Forms.Label();
            this._cbResetMethodG = new System.Windows.Forms.ComboBox();
            this._lblExternalTimeout = new System.Windows.Forms.Label();
            this._numExternalTimeout = new System.Windows.Forms.NumericUpDown();
            this._numGross = new System.Windows.Forms.NumericUpDown();
            this._lblGrossUnits = new System.Windows.Forms.Label();
            this._lblGross = new System.Windows.Forms.Label();
            this._lblConsecFails = new System.Windows.Forms.Label();
            this._lblSigmaUnits = new System.Windows.Forms.Label();
            this._numSigmaFail = new System.Windows.Forms.NumericUpDown();
            this._lblSigmaFail = new System.Windows.Forms.Label();
            this._lblResetMethodS = new System.Windows.Forms.Label();
            this._cbResetMethodS = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label _lblExternalTimeoutUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numExternalTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numGross)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSigmaFail)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblExternalTimeoutUnit
            // 
            _lblExternalTimeoutUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblExternalTimeoutUnit.AutoSize = true;
            _lblExternalTimeoutUnit.BackColor = System.Drawing.SystemColors.Control;
            _lblExternalTimeoutUnit.Location = new System.Drawing.Point(297, 63);
            _lblExternalTimeoutUnit.Name = "_lblExternalTimeoutUnit";
            _lblExternalTimeoutUnit.Size = new System.Drawing.Size(32, 23);
            _lblExternalTimeoutUnit.TabIndex = 6;
            _lblExternalTimeoutUnit.Text = "ms";
            // 
            // _lblResetMethodG
            // 
            this._lblResetMethodG.BackColor = System.Drawing.SystemColors.Control;
            this._lblResetMethodG.Location = new System.Drawing.Point(3, 6);
            this._lblResetMethodG.Name = "_lblResetMethodG";
            this._lblResetMethodG.Size = new System.Drawing.Size(175, 43);
            this._lblResetMethodG.TabIndex = 0;
            this._lblResetMethodG.Text = "Gross Output Reset Method";
            // 
            // _cbResetMethodG
            // 
            this._cbResetMethodG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cbResetMethodG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbResetMethodG.FormattingEnabled = true;
            this._cbResetMethodG.Location = new System.Drawing.Point(235, 3);
            this._cbResetMethodG.Name = "_cbResetMethodG";
            this._cbResetMethodG.Size = new System.Drawing.Size(103, 30);
            this._cbResetMethodG.TabIndex = 1;
            // 
            // _lblExternalTimeout
            // 
            this._lblExternalTimeout.BackColor = System.Drawing.SystemColors.Control;
            this._lblExternalTimeout.Location = new System.Drawing.Point(3, 63);
            this._lblExternalTimeout.Name = "_lblExternalTimeout";
            this._lblExternalTimeout.Size = new System.Drawing.Size(175, 49);
            this._lblExternalTimeout.TabIndex = 4;
            this._lblExternalTimeout.Text = "External Trigger Timeout";
            // 
            // _numExternalTimeout
            // 
            this._numExternalTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numExternalTimeout.Location = new System.Drawing.Point(235, 61);
            this._numExternalTimeout.Name = "_numExternalTimeout";
            this._numExternalTimeout.Size = new System.Drawing.Size(61, 26);
            this._numExternalTimeout.TabIndex = 5;
            this._numExternalTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numGross
            // 
            this._numGross.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numGross.Location = new System.Drawing.Point(235, 124);
            this._numGross.Margin = new System.Windows.Forms.Padding(2);
            this._numGross.Name = "_numGross";
            this._numGross.Size = new System.Drawing.Size(61, 26);
            this._numGross.TabIndex = 9;
            this._numGross.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblGrossUnits
            // 
            this._lblGrossUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblGrossUnits.AutoSize = true;
            this._lblGrossUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblGrossUnits.Font = new System.Drawing.Font("Trebuchet MS", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGrossUnits.Location = new System.Drawing.Point(294, 126);
            this._lblGrossUnits.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblGrossUnits.Name = "_lblGrossUnits";
            this._lblGrossUnits.Size = new System.Drawing.Size(46, 18);
            this._lblGrossUnits.TabIndex = 10;
            this._lblGrossUnits.Text = "cycles";
            // 
            // _lblGross
            // 
            this._lblGross.AutoSize = true;
            this._lblGross.BackColor = System.Drawing.SystemColors.Control;
            this._lblGross.Location = new System.Drawing.Point(104, 126);
            this._lblGross.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblGross.Name = "_lblGross";
            this._lblGross.Size = new System.Drawing.Size(93, 23);
            this._lblGross.TabIndex = 8;
            this._lblGross.Text = "Gross Fail:";
            // 
            // _lblConsecFails
            // 
            this._lblConsecFails.AutoSize = true;
            this._lblConsecFails.BackColor = System.Drawing.SystemColors.Control;
            this._lblConsecFails.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this._lblConsecFails.Location = new System.Drawing.Point(3, 112);
            this._lblConsecFails.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblConsecFails.Name = "_lblConsecFails";
            this._lblConsecFails.Size = new System.Drawing.Size(108, 23);
            this._lblConsecFails.TabIndex = 7;
            this._lblConsecFails.Text = "Consecutive:";
            // 
            // _lblSigmaUnits
            // 
            this._lblSigmaUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSigmaUnits.AutoSize = true;
            this._lblSigmaUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblSigmaUnits.Font = new System.Drawing.Font("Trebuchet MS", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSigmaUnits.Location = new System.Drawing.Point(294, 153);
            this._lblSigmaUnits.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblSigmaUnits.Name = "_lblSigmaUnits";
            this._lblSigmaUnits.Size = new System.Drawing.Size(46, 18);
            this._lblSigmaUnits.TabIndex = 13;
            this._lblSigmaUnits.Text = "cycles";
            this._lblSigmaUnits.Visible = false;
            // 
            // _numSigmaFail
            // 
            this._numSigmaFail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSigmaFail.Location = new System.Drawing.Point(235, 151);
            this._numSigmaFail.Margin = new System.Windows.Forms.Padding(2);
            this._numSigmaFail.Name = "_numSigmaFail";
            this._numSigmaFail.Size = new System.Drawing.Size(61, 26);
            this._numSigmaFail.TabIndex = 12;
            this._numSigmaFail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numSigmaFail.Visible = false;
            // 
            // _lblSigmaFail
            // 
            this._lblSigmaFail.AutoSize = true;
            this._lblSigmaFail.BackColor = System.Drawing.SystemColors.Control;
            this._lblSigmaFail.Location = new System.Drawing.Point(104, 153);
            this._lblSigmaFail.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblSigmaFail.Name = "_lblSigmaFail";
            this._lblSigmaFail.Size = new System.Drawing.Size(94, 23);
            this._lblSigmaFail.TabIndex = 11;
            this._lblSigmaFail.Text = "Sigma Fail:";
            this._lblSigmaFail.Visible = false;
            // 
            // _lblResetMethodS
            // 
            this._lblResetMethodS.BackColor = System.Drawing.SystemColors.Control;
            this._lblResetMethodS.Location = new System.Drawing.Point(3, 35);
            this._lblResetMethodS.Name = "_lblResetMethodS";
            this._lblResetMethodS.Size = new System.Drawing.Size(225, 23);
            this._lblResetMethodS.TabIndex = 2;
            this._lblResetMethodS.Text = "Sigma Output Reset Method";
            this._lblResetMethodS.Visible = false;
            // 
            // _cbResetMethodS
            // 
            this._cbResetMethodS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cbResetMethodS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbResetMethodS.FormattingEnabled = true;
            this._cbResetMethodS.Location = new System.Drawing.Point(235, 32);
            this._cbResetMethodS.Name = "_cbResetMethodS";
            this._cbResetMethodS.Size = new System.Drawing.Size(103, 30);
            this._cbResetMethodS.TabIndex = 3;
            this._cbResetMethodS.Visible = false;
            // 
            // ChannelInterfaceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblSigmaUnits);
            this.Controls.Add(this._numSigmaFail);
            this.Controls.Add(this._lblSigmaFail);
            this.Controls.Add(this._lblResetMethodS);
            this.Controls.Add(this._numGross);
            this.Controls.Add(this._cbResetMethodS);
            this.Controls.Add(this._lblGrossUnits);
            this.Controls.Add(this._lblGross);
            this.Controls.Add(this._numExternalTimeout);
            this.Controls.Add(this._lblConsecFails);
            this.Controls.Add(this._lblResetMethodG);
            this.Controls.Add(this._cbResetMethodG);
            this.Controls.Add(_lblExternalTimeoutUnit);
            this.Controls.Add(this._lblExternalTimeout);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ChannelInterfaceControl";
            this.Size = new System.Drawing.Size(341, 202);
            ((System.ComponentModel.ISupportInitialize)(this._numExternalTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numGross)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSigmaFail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private global::System.Windows.Forms.Label _lblResetMethodG;
        private global::System.Windows.Forms.ComboBox _cbResetMethodG;
        private global::System.Windows.Forms.Label _lblExternalTimeout;
        private global::System.Windows.Forms.NumericUpDown _numExternalTimeout;
        private global::System.Windows.Forms.NumericUpDown _numGross;
        private global::System.Windows.Forms.Label _lblGrossUnits;
        private global::System.Windows.Forms.Label _lblGross;
        private global::System.Windows.Forms.Label _lblConsecFails;
        private global::System.Windows.Forms.Label _lblResetMethodS;
        private global::System.Windows.Forms.ComboBox _cbResetMethodS;
        private global::System.Windows.Forms.NumericUpDown _numSigmaFail;
        private global::System.Windows.Forms.Label _lblSigmaFail;
        private global::System.Windows.Forms.Label _lblSigmaUnits;
    }
}
