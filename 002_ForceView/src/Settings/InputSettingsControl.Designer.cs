namespace ForceView.Settings
{
    partial class InputSettingsControl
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
            this._cmbAssignedChannel = new System.Windows.Forms.ComboBox();
            this._cmbInputType = new System.Windows.Forms.ComboBox();
            this._lblAssignedChannel = new System.Windows.Forms.Label();
            this._lblInputType = new System.Windows.Forms.Label();
            this._cmbInputEdge = new System.Windows.Forms.ComboBox();
            this._lblInputEdge = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _cmbAssignedChannel
            // 
            this._cmbAssignedChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbAssignedChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbAssignedChannel.FormattingEnabled = true;
            this._cmbAssignedChannel.Location = new System.Drawing.Point(133, 35);
            this._cmbAssignedChannel.Name = "_cmbAssignedChannel";
            this._cmbAssignedChannel.Size = new System.Drawing.Size(176, 26);
            this._cmbAssignedChannel.TabIndex = 3;
            // 
            // _cmbInputType
            // 
            this._cmbInputType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInputType.FormattingEnabled = true;
            this._cmbInputType.Location = new System.Drawing.Point(133, 3);
            this._cmbInputType.Name = "_cmbInputType";
            this._cmbInputType.Size = new System.Drawing.Size(176, 26);
            this._cmbInputType.TabIndex = 1;
            // 
            // _lblAssignedChannel
            // 
            this._lblAssignedChannel.AutoSize = true;
            this._lblAssignedChannel.Location = new System.Drawing.Point(2, 38);
            this._lblAssignedChannel.Name = "_lblAssignedChannel";
            this._lblAssignedChannel.Size = new System.Drawing.Size(110, 18);
            this._lblAssignedChannel.TabIndex = 2;
            this._lblAssignedChannel.Text = "Assigned Channel";
            // 
            // _lblInputType
            // 
            this._lblInputType.AutoSize = true;
            this._lblInputType.Location = new System.Drawing.Point(2, 6);
            this._lblInputType.Name = "_lblInputType";
            this._lblInputType.Size = new System.Drawing.Size(69, 18);
            this._lblInputType.TabIndex = 0;
            this._lblInputType.Text = "Input Type";
            // 
            // _cmbInputEdge
            // 
            this._cmbInputEdge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInputEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInputEdge.FormattingEnabled = true;
            this._cmbInputEdge.Location = new System.Drawing.Point(133, 67);
            this._cmbInputEdge.Name = "_cmbInputEdge";
            this._cmbInputEdge.Size = new System.Drawing.Size(176, 26);
            this._cmbInputEdge.TabIndex = 5;
            // 
            // _lblInputEdge
            // 
            this._lblInputEdge.AutoSize = true;
            this._lblInputEdge.Location = new System.Drawing.Point(2, 70);
            this._lblInputEdge.Name = "_lblInputEdge";
            this._lblInputEdge.Size = new System.Drawing.Size(70, 18);
            this._lblInputEdge.TabIndex = 4;
            this._lblInputEdge.Text = "Input Edge";
            // 
            // InputSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cmbInputEdge);
            this.Controls.Add(this._lblInputEdge);
            this.Controls.Add(this._cmbAssignedChannel);
            this.Controls.Add(this._cmbInputType);
            this.Controls.Add(this._lblAssignedChannel);
            this.Controls.Add(this._lblInputType);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "InputSettingsControl";
            this.Size = new System.Drawing.Size(312, 192);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.ComboBox _cmbAssignedChannel;
        private System.Windows.Forms.ComboBox _cmbInputType;
        private System.Windows.Forms.Label _lblAssignedChannel;
        private System.Windows.Forms.Label _lblInputType;
        private System.Windows.Forms.ComboBox _cmbInputEdge;
        private System.Windows.Forms.Label _lblInputEdge;
    }
}
