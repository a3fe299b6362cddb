namespace ForceView
{
    partial class ATCControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar _progBatch;
        private System.Windows.Forms.Label _lblProgress;
        private System.Windows.Forms.Button _cmdCancelATC;
        private System.Windows.Forms.Button _cmdDelete;
        private System.Windows.Forms.Label _lblATC;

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
            this._progBatch = new System.Windows.Forms.ProgressBar();
            this._lblProgress = new System.Windows.Forms.Label();
            this._cmdCancelATC = new System.Windows.Forms.Button();
            this._cmdDelete = new System.Windows.Forms.Button();
            this._lblATC = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _progBatch
            // 
            this._progBatch.Location = new System.Drawing.Point(6, 36);
            this._progBatch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._progBatch.Name = "_progBatch";
            this._progBatch.Size = new System.Drawing.Size(140, 13);
            this._progBatch.TabIndex = 26;
            // 
            // _lblProgress
            // 
            this._lblProgress.AutoSize = true;
            this._lblProgress.Location = new System.Drawing.Point(3, 15);
            this._lblProgress.Name = "_lblProgress";
            this._lblProgress.Size = new System.Drawing.Size(114, 16);
            this._lblProgress.TabIndex = 25;
            this._lblProgress.Text = "Sample 999 of 1000...";
            // 
            // _cmdCancelATC
            // 
            this._cmdCancelATC.Location = new System.Drawing.Point(86, 57);
            this._cmdCancelATC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdCancelATC.Name = "_cmdCancelATC";
            this._cmdCancelATC.Size = new System.Drawing.Size(60, 44);
            this._cmdCancelATC.TabIndex = 24;
            this._cmdCancelATC.Text = "Cancel ATC";
            this._cmdCancelATC.UseVisualStyleBackColor = true;
            this._cmdCancelATC.Click += new System.EventHandler(this._cmdCancelATC_Click);
            // 
            // _cmdDelete
            // 
            this._cmdDelete.Enabled = false;
            this._cmdDelete.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdDelete.Image = global::ForceView.Properties.Resources.cross;
            this._cmdDelete.Location = new System.Drawing.Point(6, 57);
            this._cmdDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdDelete.Name = "_cmdDelete";
            this._cmdDelete.Size = new System.Drawing.Size(74, 44);
            this._cmdDelete.TabIndex = 23;
            this._cmdDelete.Text = "Delete Sample";
            this._cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdDelete.UseVisualStyleBackColor = true;
            this._cmdDelete.Click += new System.EventHandler(this._cmdDelete_Click);
            // 
            // _lblATC
            // 
            this._lblATC.AutoSize = true;
            this._lblATC.Location = new System.Drawing.Point(3, 0);
            this._lblATC.Name = "_lblATC";
            this._lblATC.Size = new System.Drawing.Size(143, 16);
            this._lblATC.TabIndex = 28;
            this._lblATC.Text = "Automatic Tol. Calculations";
            // 
            // ATCControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this._lblATC);
            this.Controls.Add(this._progBatch);
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._cmdCancelATC);
            this.Controls.Add(this._cmdDelete);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ATCControl";
            this.Size = new System.Drawing.Size(157, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
