namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    partial class LearnCfm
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
            this._cmdLearn = new System.Windows.Forms.Button();
            this._cmdProceed = new System.Windows.Forms.Button();
            this._lblLearning = new System.Windows.Forms.Label();
            this._picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _cmdLearn
            // 
            this._cmdLearn.BackColor = System.Drawing.Color.White;
            this._cmdLearn.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdLearn.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Chalkboard_x48;
            this._cmdLearn.Location = new System.Drawing.Point(3, 3);
            this._cmdLearn.Name = "_cmdLearn";
            this._cmdLearn.Size = new System.Drawing.Size(240, 77);
            this._cmdLearn.TabIndex = 0;
            this._cmdLearn.Text = "Learn CFM";
            this._cmdLearn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdLearn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdLearn.UseVisualStyleBackColor = false;
            this._cmdLearn.Click += new System.EventHandler(this.OnLeanCfm);
            // 
            // _cmdProceed
            // 
            this._cmdProceed.BackColor = System.Drawing.Color.White;
            this._cmdProceed.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdProceed.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Check_48;
            this._cmdProceed.Location = new System.Drawing.Point(3, 101);
            this._cmdProceed.Name = "_cmdProceed";
            this._cmdProceed.Size = new System.Drawing.Size(240, 77);
            this._cmdProceed.TabIndex = 1;
            this._cmdProceed.Text = "Proceed...";
            this._cmdProceed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdProceed.UseVisualStyleBackColor = false;
            this._cmdProceed.Visible = false;
            this._cmdProceed.Click += new System.EventHandler(this.OnProceedNext);
            // 
            // _lblLearning
            // 
            this._lblLearning.AutoSize = true;
            this._lblLearning.Font = new System.Drawing.Font("Trebuchet MS", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLearning.Location = new System.Drawing.Point(67, 118);
            this._lblLearning.Name = "_lblLearning";
            this._lblLearning.Size = new System.Drawing.Size(187, 43);
            this._lblLearning.TabIndex = 2;
            this._lblLearning.Text = "Learning...";
            this._lblLearning.Visible = false;
            // 
            // _picImage
            // 
            this._picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._picImage.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.crimp_good_512;
            this._picImage.Location = new System.Drawing.Point(385, 0);
            this._picImage.Name = "_picImage";
            this._picImage.Size = new System.Drawing.Size(240, 211);
            this._picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picImage.TabIndex = 7;
            this._picImage.TabStop = false;
            // 
            // LearnCfm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._picImage);
            this.Controls.Add(this._lblLearning);
            this.Controls.Add(this._cmdProceed);
            this.Controls.Add(this._cmdLearn);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "LearnCfm";
            this.Size = new System.Drawing.Size(628, 215);
            ((System.ComponentModel.ISupportInitialize)(this._picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _cmdLearn;
        private System.Windows.Forms.Button _cmdProceed;
        private System.Windows.Forms.Label _lblLearning;
        private System.Windows.Forms.PictureBox _picImage;
    }
}
