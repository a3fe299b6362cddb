namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    public partial class CrimpMonData
    {
        #region Methods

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
            this._tlpTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lblCfmManuf = new System.Windows.Forms.Label();
            this._lblCfmType = new System.Windows.Forms.Label();
            this._lblCfmFirmware = new System.Windows.Forms.Label();
            this._lblCfmSoftware = new System.Windows.Forms.Label();
            this._txtCfmManuf = new System.Windows.Forms.TextBox();
            this._txtCfmType = new System.Windows.Forms.TextBox();
            this._txtCfmFirmware = new System.Windows.Forms.TextBox();
            this._txtCfmSoftware = new System.Windows.Forms.TextBox();
            this._lblCrimpMonitorTitle = new System.Windows.Forms.Label();
            this._cmdClear = new System.Windows.Forms.Button();
            this._tlpTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpTableLayout
            // 
            this._tlpTableLayoutPanel.ColumnCount = 2;
            this._tlpTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this._tlpTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this._tlpTableLayoutPanel.Controls.Add(this._lblCfmManuf, 0, 0);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCfmType, 0, 1);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCfmFirmware, 0, 2);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCfmSoftware, 0, 3);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCfmManuf, 1, 0);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCfmType, 1, 1);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCfmFirmware, 1, 2);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCfmSoftware, 1, 3);
            this._tlpTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpTableLayoutPanel.Location = new System.Drawing.Point(0, 33);
            this._tlpTableLayoutPanel.Name = "_tlpTableLayoutPanel";
            this._tlpTableLayoutPanel.RowCount = 4;
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tlpTableLayoutPanel.Size = new System.Drawing.Size(583, 174);
            this._tlpTableLayoutPanel.TabIndex = 0;
            // 
            // lblCfmManuf
            // 
            this._lblCfmManuf.AutoSize = true;
            this._lblCfmManuf.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblCfmManuf.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCfmManuf.Location = new System.Drawing.Point(3, 0);
            this._lblCfmManuf.Name = "_lblCfmManuf";
            this._lblCfmManuf.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCfmManuf.Size = new System.Drawing.Size(227, 18);
            this._lblCfmManuf.TabIndex = 32;
            this._lblCfmManuf.Text = "Manufacturer";
            this._lblCfmManuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCfmType
            // 
            this._lblCfmType.AutoSize = true;
            this._lblCfmType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblCfmType.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCfmType.Location = new System.Drawing.Point(3, 43);
            this._lblCfmType.Name = "_lblCfmType";
            this._lblCfmType.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCfmType.Size = new System.Drawing.Size(227, 18);
            this._lblCfmType.TabIndex = 34;
            this._lblCfmType.Text = "CFM Type";
            this._lblCfmType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCfmFirmware
            // 
            this._lblCfmFirmware.AutoSize = true;
            this._lblCfmFirmware.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblCfmFirmware.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCfmFirmware.Location = new System.Drawing.Point(3, 86);
            this._lblCfmFirmware.Name = "_lblCfmFirmware";
            this._lblCfmFirmware.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCfmFirmware.Size = new System.Drawing.Size(227, 18);
            this._lblCfmFirmware.TabIndex = 36;
            this._lblCfmFirmware.Text = "Firmware Version";
            this._lblCfmFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCfmSoftware
            // 
            this._lblCfmSoftware.AutoSize = true;
            this._lblCfmSoftware.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblCfmSoftware.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCfmSoftware.Location = new System.Drawing.Point(3, 129);
            this._lblCfmSoftware.Name = "_lblCfmSoftware";
            this._lblCfmSoftware.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCfmSoftware.Size = new System.Drawing.Size(227, 18);
            this._lblCfmSoftware.TabIndex = 38;
            this._lblCfmSoftware.Text = "Software Version";
            this._lblCfmSoftware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCfmManuf
            // 
            this._txtCfmManuf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCfmManuf.Dock = System.Windows.Forms.DockStyle.Top;
            this._txtCfmManuf.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCfmManuf.Location = new System.Drawing.Point(236, 3);
            this._txtCfmManuf.Name = "_txtCfmManuf";
            this._txtCfmManuf.Size = new System.Drawing.Size(344, 23);
            this._txtCfmManuf.TabIndex = 33;
            // 
            // txtCfmType
            // 
            this._txtCfmType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCfmType.Dock = System.Windows.Forms.DockStyle.Top;
            this._txtCfmType.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCfmType.Location = new System.Drawing.Point(236, 46);
            this._txtCfmType.Name = "_txtCfmType";
            this._txtCfmType.Size = new System.Drawing.Size(344, 23);
            this._txtCfmType.TabIndex = 35;
            // 
            // txtCfmFirmware
            // 
            this._txtCfmFirmware.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCfmFirmware.Dock = System.Windows.Forms.DockStyle.Top;
            this._txtCfmFirmware.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCfmFirmware.Location = new System.Drawing.Point(236, 89);
            this._txtCfmFirmware.Name = "_txtCfmFirmware";
            this._txtCfmFirmware.Size = new System.Drawing.Size(344, 23);
            this._txtCfmFirmware.TabIndex = 37;
            // 
            // txtCfmSoftware
            // 
            this._txtCfmSoftware.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCfmSoftware.Dock = System.Windows.Forms.DockStyle.Top;
            this._txtCfmSoftware.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCfmSoftware.Location = new System.Drawing.Point(236, 132);
            this._txtCfmSoftware.Name = "_txtCfmSoftware";
            this._txtCfmSoftware.Size = new System.Drawing.Size(344, 23);
            this._txtCfmSoftware.TabIndex = 39;
            // 
            // lblCrimpMonitorTitle
            // 
            this._lblCrimpMonitorTitle.BackColor = System.Drawing.Color.SteelBlue;
            this._lblCrimpMonitorTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblCrimpMonitorTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblCrimpMonitorTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrimpMonitorTitle.ForeColor = System.Drawing.Color.White;
            this._lblCrimpMonitorTitle.Location = new System.Drawing.Point(0, 0);
            this._lblCrimpMonitorTitle.Margin = new System.Windows.Forms.Padding(0);
            this._lblCrimpMonitorTitle.Name = "_lblCrimpMonitorTitle";
            this._lblCrimpMonitorTitle.Size = new System.Drawing.Size(583, 33);
            this._lblCrimpMonitorTitle.TabIndex = 31;
            this._lblCrimpMonitorTitle.Text = "Crimp Monitor";
            this._lblCrimpMonitorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdClear
            // 
            this._cmdClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this._cmdClear.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdClear.Location = new System.Drawing.Point(505, 1);
            this._cmdClear.Name = "_cmdClear";
            this._cmdClear.Size = new System.Drawing.Size(75, 30);
            this._cmdClear.TabIndex = 32;
            this._cmdClear.Text = "Clear";
            this._cmdClear.UseVisualStyleBackColor = false;
            this._cmdClear.Click += new System.EventHandler(OnClear);
            // 
            // CrimpMonData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this._cmdClear);
            this.Controls.Add(this._tlpTableLayoutPanel);
            this.Controls.Add(this._lblCrimpMonitorTitle);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CrimpMonData";
            this.Size = new System.Drawing.Size(583, 207);
            this._tlpTableLayoutPanel.ResumeLayout(false);
            this._tlpTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
        #endregion - Methods - //

        #region - Data members - //
        private Validation.Information _validInfo;

        System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tlpTableLayoutPanel;
        private System.Windows.Forms.Label _lblCrimpMonitorTitle;
        private System.Windows.Forms.Label _lblCfmManuf;
        private System.Windows.Forms.Label _lblCfmType;
        private System.Windows.Forms.Label _lblCfmFirmware;
        private System.Windows.Forms.Label _lblCfmSoftware;

        private System.Windows.Forms.TextBox _txtCfmManuf;
        private System.Windows.Forms.TextBox _txtCfmType;
        private System.Windows.Forms.TextBox _txtCfmFirmware;
        private System.Windows.Forms.TextBox _txtCfmSoftware;
        private System.Windows.Forms.Button _cmdClear;
        #endregion - Data members - //
    }
}
