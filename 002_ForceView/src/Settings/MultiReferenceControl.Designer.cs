namespace ForceView.Settings
{
    partial class MultiReferenceControl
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
            this._numCycles = new System.Windows.Forms.NumericUpDown();
            this._cbMode = new System.Windows.Forms.ComboBox();
            this._lblMode = new System.Windows.Forms.Label();
            this._lblCycles = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numCycles)).BeginInit();
            this.SuspendLayout();
            // 
            // _numCycles
            // 
            this._numCycles.Location = new System.Drawing.Point(186, 42);
            this._numCycles.Margin = new System.Windows.Forms.Padding(2);
            this._numCycles.Name = "_numCycles";
            this._numCycles.Size = new System.Drawing.Size(145, 23);
            this._numCycles.TabIndex = 3;
            this._numCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numCycles.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _cbMode
            // 
            this._cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbMode.FormattingEnabled = true;
            this._cbMode.Location = new System.Drawing.Point(186, 13);
            this._cbMode.Name = "_cbMode";
            this._cbMode.Size = new System.Drawing.Size(145, 26);
            this._cbMode.TabIndex = 1;
            // 
            // _lblMode
            // 
            this._lblMode.AutoSize = true;
            this._lblMode.BackColor = System.Drawing.SystemColors.Control;
            this._lblMode.Location = new System.Drawing.Point(13, 16);
            this._lblMode.Name = "_lblMode";
            this._lblMode.Size = new System.Drawing.Size(48, 18);
            this._lblMode.TabIndex = 0;
            this._lblMode.Text = "Mode:";
            // 
            // _lblCycles
            // 
            this._lblCycles.AutoSize = true;
            this._lblCycles.BackColor = System.Drawing.SystemColors.Control;
            this._lblCycles.Location = new System.Drawing.Point(13, 44);
            this._lblCycles.Name = "_lblCycles";
            this._lblCycles.Size = new System.Drawing.Size(52, 18);
            this._lblCycles.TabIndex = 2;
            this._lblCycles.Text = "Cycles:";
            // 
            // MultiReferenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblCycles);
            this.Controls.Add(this._numCycles);
            this.Controls.Add(this._lblMode);
            this.Controls.Add(this._cbMode);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MultiReferenceControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(385, 121);
            ((System.ComponentModel.ISupportInitialize)(this._numCycles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.NumericUpDown _numCycles;
        private System.Windows.Forms.ComboBox _cbMode;
        private System.Windows.Forms.Label _lblMode;
        private System.Windows.Forms.Label _lblCycles;
    }
}
