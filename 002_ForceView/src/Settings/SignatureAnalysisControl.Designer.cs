namespace ForceView.Settings
{
    partial class SignatureAnalysisControl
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._numVR1 = new System.Windows.Forms.NumericUpDown();
            this._numVR2 = new System.Windows.Forms.NumericUpDown();
            this._numVR3 = new System.Windows.Forms.NumericUpDown();
            this._numCDA = new System.Windows.Forms.NumericUpDown();
            this._lblCDA = new System.Windows.Forms.Label();
            this._btnAdvanced = new System.Windows.Forms.Button();
            this._lblVR3Units = new System.Windows.Forms.Label();
            this._lblVR2Units = new System.Windows.Forms.Label();
            this._lblVR1Units = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();

           
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numVR1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numVR2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numVR3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCDA)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ForceView.Properties.Resources.CDA_Curve;
            this.pictureBox1.Location = new System.Drawing.Point(3, 36);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(393, 194);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // _numVR1
            // 
            this._numVR1.Location = new System.Drawing.Point(36, 232);
            this._numVR1.Name = "_numVR1";
            this._numVR1.Size = new System.Drawing.Size(55, 23);
            this._numVR1.TabIndex = 2;
            this._numVR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numVR2
            // 
            this._numVR2.Location = new System.Drawing.Point(112, 232);
            this._numVR2.Name = "_numVR2";
            this._numVR2.Size = new System.Drawing.Size(55, 23);
            this._numVR2.TabIndex = 4;
            this._numVR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numVR3
            // 
            this._numVR3.Location = new System.Drawing.Point(196, 232);
            this._numVR3.Name = "_numVR3";
            this._numVR3.Size = new System.Drawing.Size(55, 23);
            this._numVR3.TabIndex = 6;
            this._numVR3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numCDA
            // 
            this._numCDA.DecimalPlaces = 1;
            this._numCDA.Location = new System.Drawing.Point(284, 7);
            this._numCDA.Name = "_numCDA";
            this._numCDA.Size = new System.Drawing.Size(64, 23);
            this._numCDA.TabIndex = 1;
            this._numCDA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblCDA
            // 
            this._lblCDA.AutoSize = true;
            this._lblCDA.Location = new System.Drawing.Point(236, 9);
            this._lblCDA.Name = "_lblCDA";
            this._lblCDA.Size = new System.Drawing.Size(46, 18);
            this._lblCDA.TabIndex = 0;
            this._lblCDA.Text = "CDA-L";
            // 
            // _btnAdvanced
            // 
            this._btnAdvanced.Location = new System.Drawing.Point(284, 236);
            this._btnAdvanced.Name = "_btnAdvanced";
            this._btnAdvanced.Size = new System.Drawing.Size(112, 33);
            this._btnAdvanced.TabIndex = 8;
            this._btnAdvanced.Text = "Advanced";
            this._btnAdvanced.UseVisualStyleBackColor = true;
            this._btnAdvanced.Visible = false;
            this._btnAdvanced.Click += new System.EventHandler(this._btnAdvanced_Click);
            // 
            // _lblVR3Units
            // 
            this._lblVR3Units.AutoSize = true;
            this._lblVR3Units.Location = new System.Drawing.Point(251, 234);
            this._lblVR3Units.Name = "_lblVR3Units";
            this._lblVR3Units.Size = new System.Drawing.Size(16, 18);
            this._lblVR3Units.TabIndex = 7;
            this._lblVR3Units.Text = "%";
            // 
            // _lblVR2Units
            // 
            this._lblVR2Units.AutoSize = true;
            this._lblVR2Units.Location = new System.Drawing.Point(169, 234);
            this._lblVR2Units.Name = "_lblVR2Units";
            this._lblVR2Units.Size = new System.Drawing.Size(16, 18);
            this._lblVR2Units.TabIndex = 5;
            this._lblVR2Units.Text = "%";
            // 
            // _lblVR1Units
            // 
            this._lblVR1Units.AutoSize = true;
            this._lblVR1Units.Location = new System.Drawing.Point(92, 234);
            this._lblVR1Units.Name = "_lblVR1Units";
            this._lblVR1Units.Size = new System.Drawing.Size(16, 18);
            this._lblVR1Units.TabIndex = 3;
            this._lblVR1Units.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(206, 258);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 18);
            this.label1.TabIndex = 11;
            this.label1.Text = "VR3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 258);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "VR1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(124, 258);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 18);
            this.label3.TabIndex = 10;
            this.label3.Text = "VR2";
            // 
            // SignatureAnalysisControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnAdvanced);
            this.Controls.Add(this._lblVR2Units);
            this.Controls.Add(this._lblVR3Units);
            this.Controls.Add(this._lblCDA);
            this.Controls.Add(this._numCDA);
            this.Controls.Add(this._numVR3);
            this.Controls.Add(this._numVR2);
            this.Controls.Add(this._numVR1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._lblVR1Units);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SignatureAnalysisControl";
            this.Size = new System.Drawing.Size(435, 287);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numVR1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numVR2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numVR3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCDA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NumericUpDown _numVR1;
        private System.Windows.Forms.NumericUpDown _numVR2;
        private System.Windows.Forms.NumericUpDown _numVR3;
        private System.Windows.Forms.NumericUpDown _numCDA;
        private System.Windows.Forms.Label _lblCDA;
        private System.Windows.Forms.Button _btnAdvanced;
        private System.Windows.Forms.Label _lblVR3Units;
        private System.Windows.Forms.Label _lblVR2Units;
        private System.Windows.Forms.Label _lblVR1Units;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
