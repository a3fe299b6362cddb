namespace ForceView.Activation
{
    partial class FormSentinelActivation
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
            this._cmdExport = new System.Windows.Forms.Button();
            this._cmdImport = new System.Windows.Forms.Button();
            this._cmdCancel = new System.Windows.Forms.Button();
            this._cmdActivate = new System.Windows.Forms.Button();
            this._txtExportFile = new System.Windows.Forms.TextBox();
            this._txtImportFile = new System.Windows.Forms.TextBox();
            this._lblC2VFilePath = new System.Windows.Forms.Label();
            this._lblV2CFilePath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _cmdExport
            // 
            this._cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdExport.Image = global::ForceView.Properties.Resources.database_key;
            this._cmdExport.Location = new System.Drawing.Point(445, 13);
            this._cmdExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdExport.Name = "_cmdExport";
            this._cmdExport.Size = new System.Drawing.Size(150, 32);
            this._cmdExport.TabIndex = 0;
            this._cmdExport.Text = "Export C2V File...";
            this._cmdExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdExport.UseVisualStyleBackColor = true;
            this._cmdExport.Click += new System.EventHandler(this.OnExportC2V);
            // 
            // _cmdImport
            // 
            this._cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdImport.Image = global::ForceView.Properties.Resources.building_key;
            this._cmdImport.Location = new System.Drawing.Point(445, 129);
            this._cmdImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdImport.Name = "_cmdImport";
            this._cmdImport.Size = new System.Drawing.Size(150, 32);
            this._cmdImport.TabIndex = 1;
            this._cmdImport.Text = "Import V2C File...";
            this._cmdImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdImport.UseVisualStyleBackColor = true;
            this._cmdImport.Click += new System.EventHandler(this.OnImportV2C);
            // 
            // _cmdCancel
            // 
            this._cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdCancel.Image = global::ForceView.Properties.Resources.cross;
            this._cmdCancel.Location = new System.Drawing.Point(484, 234);
            this._cmdCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdCancel.Name = "_cmdCancel";
            this._cmdCancel.Size = new System.Drawing.Size(111, 32);
            this._cmdCancel.TabIndex = 2;
            this._cmdCancel.Text = "Close";
            this._cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdCancel.UseVisualStyleBackColor = true;
            // 
            // _cmdActivate
            // 
            this._cmdActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdActivate.Enabled = false;
            this._cmdActivate.Image = global::ForceView.Properties.Resources.key;
            this._cmdActivate.Location = new System.Drawing.Point(353, 234);
            this._cmdActivate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdActivate.Name = "_cmdActivate";
            this._cmdActivate.Size = new System.Drawing.Size(111, 32);
            this._cmdActivate.TabIndex = 3;
            this._cmdActivate.Text = "Activate";
            this._cmdActivate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdActivate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdActivate.UseVisualStyleBackColor = true;
            this._cmdActivate.Click += new System.EventHandler(this.OnActivate);
            // 
            // _txtExportFile
            // 
            this._txtExportFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtExportFile.Location = new System.Drawing.Point(12, 53);
            this._txtExportFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._txtExportFile.Name = "_txtExportFile";
            this._txtExportFile.ReadOnly = true;
            this._txtExportFile.Size = new System.Drawing.Size(583, 23);
            this._txtExportFile.TabIndex = 4;
            // 
            // _txtImportFile
            // 
            this._txtImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtImportFile.Location = new System.Drawing.Point(12, 169);
            this._txtImportFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._txtImportFile.Name = "_txtImportFile";
            this._txtImportFile.ReadOnly = true;
            this._txtImportFile.Size = new System.Drawing.Size(583, 23);
            this._txtImportFile.TabIndex = 5;
            this._txtImportFile.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // _lblC2VFilePath
            // 
            this._lblC2VFilePath.AutoSize = true;
            this._lblC2VFilePath.Location = new System.Drawing.Point(12, 31);
            this._lblC2VFilePath.Name = "_lblC2VFilePath";
            this._lblC2VFilePath.Size = new System.Drawing.Size(153, 18);
            this._lblC2VFilePath.TabIndex = 6;
            this._lblC2VFilePath.Text = "Customer to Vendor File:";
            // 
            // _lblV2CFilePath
            // 
            this._lblV2CFilePath.AutoSize = true;
            this._lblV2CFilePath.Location = new System.Drawing.Point(12, 147);
            this._lblV2CFilePath.Name = "_lblV2CFilePath";
            this._lblV2CFilePath.Size = new System.Drawing.Size(153, 18);
            this._lblV2CFilePath.TabIndex = 6;
            this._lblV2CFilePath.Text = "Vendor to Customer File:";
            // 
            // FormSentinelActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cmdCancel;
            this.ClientSize = new System.Drawing.Size(607, 281);
            this.Controls.Add(this._lblV2CFilePath);
            this.Controls.Add(this._lblC2VFilePath);
            this.Controls.Add(this._txtImportFile);
            this.Controls.Add(this._txtExportFile);
            this.Controls.Add(this._cmdActivate);
            this.Controls.Add(this._cmdCancel);
            this.Controls.Add(this._cmdImport);
            this.Controls.Add(this._cmdExport);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSentinelActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Activation";
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button _cmdExport;
        private System.Windows.Forms.Button _cmdImport;
        private System.Windows.Forms.Button _cmdCancel;
        private System.Windows.Forms.Button _cmdActivate;
        private System.Windows.Forms.TextBox _txtExportFile;
        private System.Windows.Forms.TextBox _txtImportFile;
        private System.Windows.Forms.Label _lblC2VFilePath;
        private System.Windows.Forms.Label _lblV2CFilePath;
    }
}
