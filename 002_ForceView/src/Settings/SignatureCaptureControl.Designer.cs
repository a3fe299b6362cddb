namespace ForceView.Settings
{
    partial class SignatureCaptureControl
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
            System.Windows.Forms.Label lblPreTriggerUnits;
            System.Windows.Forms.Label lblDurationUnits;
            this._cbEdge = new System.Windows.Forms.ComboBox();
            this._lblFilter = new System.Windows.Forms.Label();
            this._lblStartLevel = new System.Windows.Forms.Label();
            this._lblDuration = new System.Windows.Forms.Label();
            this._numPreTrigger = new System.Windows.Forms.NumericUpDown();
            this._numDuration = new System.Windows.Forms.NumericUpDown();
            this._numStartLevel = new System.Windows.Forms.NumericUpDown();
            this._numFilter = new System.Windows.Forms.NumericUpDown();
            this._lblPreTrigger = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblFilterUnits;
            System.Windows.Forms.Label lblStartLevelUnits;
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._lblAlignment = new System.Windows.Forms.Label();
            this._numAlignment = new System.Windows.Forms.NumericUpDown();
            this._lblPercent = new System.Windows.Forms.Label();
            this._lblTrigForce = new System.Windows.Forms.Label();
            this._lblPercentOfRange = new System.Windows.Forms.Label();
            lblPreTriggerUnits = new System.Windows.Forms.Label();
            lblDurationUnits = new System.Windows.Forms.Label();
            lblFilterUnits = new System.Windows.Forms.Label();
            lblStartLevelUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numPreTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStartLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numAlignment)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPreTriggerUnits
            // 
            lblPreTriggerUnits.AutoSize = true;
            lblPreTriggerUnits.BackColor = System.Drawing.Color.White;
            lblPreTriggerUnits.Location = new System.Drawing.Point(150, 225);
            lblPreTriggerUnits.Name = "lblPreTriggerUnits";
            lblPreTriggerUnits.Size = new System.Drawing.Size(25, 18);
            lblPreTriggerUnits.TabIndex = 2;
            lblPreTriggerUnits.Text = "ms";
            // 
            // lblDurationUnits
            // 
            lblDurationUnits.AutoSize = true;
            lblDurationUnits.BackColor = System.Drawing.Color.White;
            lblDurationUnits.Location = new System.Drawing.Point(322, 225);
            lblDurationUnits.Name = "lblDurationUnits";
            lblDurationUnits.Size = new System.Drawing.Size(25, 18);
            lblDurationUnits.TabIndex = 5;
            lblDurationUnits.Text = "ms";
            // 
            // lblFilterUnits
            // 
            lblFilterUnits.AutoSize = true;
            lblFilterUnits.BackColor = System.Drawing.Color.White;
            lblFilterUnits.Location = new System.Drawing.Point(289, 143);
            lblFilterUnits.Name = "lblFilterUnits";
            lblFilterUnits.Size = new System.Drawing.Size(25, 18);
            lblFilterUnits.TabIndex = 12;
            lblFilterUnits.Text = "ms";
            // 
            // lblStartLevelUnits
            // 
            lblStartLevelUnits.AutoSize = true;
            lblStartLevelUnits.BackColor = System.Drawing.Color.White;
            lblStartLevelUnits.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblStartLevelUnits.Location = new System.Drawing.Point(125, 113);
            lblStartLevelUnits.Name = "lblStartLevelUnits";
            lblStartLevelUnits.Size = new System.Drawing.Size(18, 18);
            lblStartLevelUnits.TabIndex = 9;
            lblStartLevelUnits.Text = "%";
            // 
            // _cbEdge
            // 
            this._cbEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbEdge.FormattingEnabled = true;
            this._cbEdge.Location = new System.Drawing.Point(225, 281);
            this._cbEdge.Name = "_cbEdge";
            this._cbEdge.Size = new System.Drawing.Size(156, 26);
            this._cbEdge.TabIndex = 15;
            // 
            // _lblFilter
            // 
            this._lblFilter.AutoSize = true;
            this._lblFilter.BackColor = System.Drawing.Color.White;
            this._lblFilter.Location = new System.Drawing.Point(222, 120);
            this._lblFilter.Name = "_lblFilter";
            this._lblFilter.Size = new System.Drawing.Size(46, 18);
            this._lblFilter.TabIndex = 10;
            this._lblFilter.Text = "Filter:";
            // 
            // _lblStartLevel
            // 
            this._lblStartLevel.AutoSize = true;
            this._lblStartLevel.BackColor = System.Drawing.Color.White;
            this._lblStartLevel.Location = new System.Drawing.Point(50, 74);
            this._lblStartLevel.Name = "_lblStartLevel";
            this._lblStartLevel.Size = new System.Drawing.Size(81, 18);
            this._lblStartLevel.TabIndex = 7;
            this._lblStartLevel.Text = "Start Level:";
            // 
            // _lblDuration
            // 
            this._lblDuration.AutoSize = true;
            this._lblDuration.BackColor = System.Drawing.Color.White;
            this._lblDuration.Location = new System.Drawing.Point(248, 202);
            this._lblDuration.Name = "_lblDuration";
            this._lblDuration.Size = new System.Drawing.Size(68, 18);
            this._lblDuration.TabIndex = 3;
            this._lblDuration.Text = "Duration:";
            // 
            // _numPreTrigger
            // 
            this._numPreTrigger.BackColor = System.Drawing.Color.White;
            this._numPreTrigger.Location = new System.Drawing.Point(84, 223);
            this._numPreTrigger.Name = "_numPreTrigger";
            this._numPreTrigger.Size = new System.Drawing.Size(66, 23);
            this._numPreTrigger.TabIndex = 1;
            this._numPreTrigger.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numDuration
            // 
            this._numDuration.Location = new System.Drawing.Point(251, 223);
            this._numDuration.Name = "_numDuration";
            this._numDuration.Size = new System.Drawing.Size(72, 23);
            this._numDuration.TabIndex = 4;
            this._numDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numStartLevel
            // 
            this._numStartLevel.Location = new System.Drawing.Point(53, 111);
            this._numStartLevel.Name = "_numStartLevel";
            this._numStartLevel.Size = new System.Drawing.Size(72, 23);
            this._numStartLevel.TabIndex = 8;
            this._numStartLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numFilter
            // 
            this._numFilter.Location = new System.Drawing.Point(225, 141);
            this._numFilter.Name = "_numFilter";
            this._numFilter.Size = new System.Drawing.Size(64, 23);
            this._numFilter.TabIndex = 11;
            this._numFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblPreTrigger
            // 
            this._lblPreTrigger.AutoSize = true;
            this._lblPreTrigger.BackColor = System.Drawing.Color.White;
            this._lblPreTrigger.Location = new System.Drawing.Point(81, 202);
            this._lblPreTrigger.Name = "_lblPreTrigger";
            this._lblPreTrigger.Size = new System.Drawing.Size(75, 18);
            this._lblPreTrigger.TabIndex = 3;
            this._lblPreTrigger.Text = "Pre-Trigger";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = global::ForceView.Properties.Resources.SigCapture;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(397, 273);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            // 
            // _lblAlignment
            // 
            this._lblAlignment.AutoSize = true;
            this._lblAlignment.BackColor = System.Drawing.SystemColors.Control;
            this._lblAlignment.Location = new System.Drawing.Point(45, 284);
            this._lblAlignment.Name = "_lblAlignment";
            this._lblAlignment.Size = new System.Drawing.Size(77, 18);
            this._lblAlignment.TabIndex = 22;
            this._lblAlignment.Text = "Alignment:";
            this._lblAlignment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _numAlignment
            // 
            this._numAlignment.BackColor = System.Drawing.Color.White;
            this._numAlignment.Location = new System.Drawing.Point(128, 282);
            this._numAlignment.Name = "_numAlignment";
            this._numAlignment.Size = new System.Drawing.Size(55, 23);
            this._numAlignment.TabIndex = 23;
            this._numAlignment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblPercent
            // 
            this._lblPercent.AutoSize = true;
            this._lblPercent.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPercent.Location = new System.Drawing.Point(189, 284);
            this._lblPercent.Name = "_lblPercent";
            this._lblPercent.Size = new System.Drawing.Size(18, 18);
            this._lblPercent.TabIndex = 24;
            this._lblPercent.Text = "%";
            // 
            // _lblTrigForce
            // 
            this._lblTrigForce.BackColor = System.Drawing.Color.White;
            this._lblTrigForce.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTrigForce.ForeColor = System.Drawing.Color.DodgerBlue;
            this._lblTrigForce.Location = new System.Drawing.Point(21, 137);
            this._lblTrigForce.Name = "_lblTrigForce";
            this._lblTrigForce.Size = new System.Drawing.Size(104, 24);
            this._lblTrigForce.TabIndex = 26;
            this._lblTrigForce.Text = "0";
            this._lblTrigForce.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblPercentOfRange
            // 
            this._lblPercentOfRange.AutoSize = true;
            this._lblPercentOfRange.BackColor = System.Drawing.Color.White;
            this._lblPercentOfRange.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPercentOfRange.Location = new System.Drawing.Point(50, 92);
            this._lblPercentOfRange.Name = "_lblPercentOfRange";
            this._lblPercentOfRange.Size = new System.Drawing.Size(92, 16);
            this._lblPercentOfRange.TabIndex = 28;
            this._lblPercentOfRange.Text = "(% Sensor Range)";
            // 
            // SignatureCaptureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblPercentOfRange);
            this.Controls.Add(this._lblTrigForce);
            this.Controls.Add(this._lblPercent);
            this.Controls.Add(this._numAlignment);
            this.Controls.Add(this._lblAlignment);
            this.Controls.Add(lblFilterUnits);
            this.Controls.Add(this._numFilter);
            this.Controls.Add(this._lblFilter);
            this.Controls.Add(this._numPreTrigger);
            this.Controls.Add(this._cbEdge);
            this.Controls.Add(lblPreTriggerUnits);
            this.Controls.Add(this._lblStartLevel);
            this.Controls.Add(this._lblPreTrigger);
            this.Controls.Add(this._lblDuration);
            this.Controls.Add(lblStartLevelUnits);
            this.Controls.Add(this._numDuration);
            this.Controls.Add(this._numStartLevel);
            this.Controls.Add(lblDurationUnits);
            this.Controls.Add(this.pictureBox1);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.Name = "SignatureCaptureControl";
            this.Size = new System.Drawing.Size(407, 314);
            ((System.ComponentModel.ISupportInitialize)(this._numPreTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStartLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numAlignment)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox _cbEdge;
        private System.Windows.Forms.Label _lblFilter;
        private System.Windows.Forms.Label _lblStartLevel;
        private System.Windows.Forms.Label _lblDuration;
        private System.Windows.Forms.NumericUpDown _numPreTrigger;
        private System.Windows.Forms.NumericUpDown _numDuration;
        private System.Windows.Forms.NumericUpDown _numStartLevel;
        private System.Windows.Forms.NumericUpDown _numFilter;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label _lblPreTrigger;
        private System.Windows.Forms.Label _lblAlignment;
        private System.Windows.Forms.NumericUpDown _numAlignment;
        private System.Windows.Forms.Label _lblPercent;
        private System.Windows.Forms.Label _lblTrigForce;
        private System.Windows.Forms.Label _lblPercentOfRange;
    }
}
