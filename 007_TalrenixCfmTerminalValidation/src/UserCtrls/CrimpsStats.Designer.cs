namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    partial class CrimpsStats
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblTotalCrimps = new System.Windows.Forms.Label();
            this._lblCountTotal = new System.Windows.Forms.Label();
            this._picImage = new System.Windows.Forms.PictureBox();
            this._cmdRestart = new System.Windows.Forms.Button();
            this._cmdReset = new System.Windows.Forms.Button();
            this._cmdReject = new System.Windows.Forms.Button();
            this._cmdProceed = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblTotalCrimps
            // 
            this._lblTotalCrimps.AutoSize = true;
            this._lblTotalCrimps.Font = new System.Drawing.Font("Trebuchet MS", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTotalCrimps.Location = new System.Drawing.Point(3, 10);
            this._lblTotalCrimps.Name = "_lblTotalCrimps";
            this._lblTotalCrimps.Size = new System.Drawing.Size(255, 43);
            this._lblTotalCrimps.TabIndex = 0;
            this._lblTotalCrimps.Text = "Crimp Samples:";
            // 
            // _lblCountTotal
            // 
            this._lblCountTotal.AutoSize = true;
            this._lblCountTotal.Font = new System.Drawing.Font("Trebuchet MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCountTotal.Location = new System.Drawing.Point(248, 10);
            this._lblCountTotal.Name = "_lblCountTotal";
            this._lblCountTotal.Size = new System.Drawing.Size(39, 43);
            this._lblCountTotal.TabIndex = 1;
            this._lblCountTotal.Text = "0";
            // 
            // _picImage
            // 
            this._picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._picImage.Location = new System.Drawing.Point(385, 0);
            this._picImage.Name = "_picImage";
            this._picImage.Size = new System.Drawing.Size(240, 211);
            this._picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picImage.TabIndex = 6;
            this._picImage.TabStop = false;
            // 
            // _cmdRestart
            // 
            this._cmdRestart.BackColor = System.Drawing.Color.White;
            this._cmdRestart.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdRestart.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.ProdFail;
            this._cmdRestart.Location = new System.Drawing.Point(256, 129);
            this._cmdRestart.Name = "_cmdRestart";
            this._cmdRestart.Size = new System.Drawing.Size(240, 77);
            this._cmdRestart.TabIndex = 5;
            this._cmdRestart.Text = "Restart";
            this._cmdRestart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdRestart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdRestart.UseVisualStyleBackColor = false;
            this._cmdRestart.Visible = false;
            // 
            // _cmdReset
            // 
            this._cmdReset.BackColor = System.Drawing.Color.White;
            this._cmdReset.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdReset.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Reset_x24;
            this._cmdReset.Location = new System.Drawing.Point(249, 84);
            this._cmdReset.Name = "_cmdReset";
            this._cmdReset.Size = new System.Drawing.Size(130, 39);
            this._cmdReset.TabIndex = 3;
            this._cmdReset.Text = "Clear All";
            this._cmdReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdReset.UseVisualStyleBackColor = false;
            this._cmdReset.Visible = false;
            this._cmdReset.Click += new System.EventHandler(this.OnReset);
            // 
            // _cmdReject
            // 
            this._cmdReject.BackColor = System.Drawing.Color.White;
            this._cmdReject.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdReject.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Cancel_24;
            this._cmdReject.Location = new System.Drawing.Point(3, 84);
            this._cmdReject.Name = "_cmdReject";
            this._cmdReject.Size = new System.Drawing.Size(240, 39);
            this._cmdReject.TabIndex = 2;
            this._cmdReject.Text = "Reject Last Sample";
            this._cmdReject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdReject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdReject.UseVisualStyleBackColor = false;
            this._cmdReject.Visible = false;
            this._cmdReject.Click += new System.EventHandler(this.OnRejectSample);
            // 
            // _cmdProceed
            // 
            this._cmdProceed.BackColor = System.Drawing.Color.White;
            this._cmdProceed.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdProceed.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Check_48;
            this._cmdProceed.Location = new System.Drawing.Point(3, 129);
            this._cmdProceed.Name = "_cmdProceed";
            this._cmdProceed.Size = new System.Drawing.Size(240, 77);
            this._cmdProceed.TabIndex = 4;
            this._cmdProceed.Text = "Proceed...";
            this._cmdProceed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdProceed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdProceed.UseVisualStyleBackColor = false;
            this._cmdProceed.Visible = false;
            this._cmdProceed.Click += new System.EventHandler(this.OnProceedNext);
            // 
            // CrimpsStats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._picImage);
            this.Controls.Add(this._cmdRestart);
            this.Controls.Add(this._cmdReset);
            this.Controls.Add(this._cmdReject);
            this.Controls.Add(this._cmdProceed);
            this.Controls.Add(this._lblCountTotal);
            this.Controls.Add(this._lblTotalCrimps);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CrimpsStats";
            this.Size = new System.Drawing.Size(628, 215);
            ((System.ComponentModel.ISupportInitialize)(this._picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblTotalCrimps;
        private System.Windows.Forms.Label _lblCountTotal;
        private System.Windows.Forms.Button _cmdProceed;
        private System.Windows.Forms.Button _cmdReject;
        private System.Windows.Forms.Button _cmdReset;
        private System.Windows.Forms.Button _cmdRestart;
        private System.Windows.Forms.PictureBox _picImage;
    }
}
