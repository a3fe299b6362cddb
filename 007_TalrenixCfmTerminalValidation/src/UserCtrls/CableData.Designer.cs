namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    partial class CableData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._tlpTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lblCdManuf = new System.Windows.Forms.Label();
            this._txtCdManuf = new System.Windows.Forms.TextBox();
            this._txtCdManuPartNo = new System.Windows.Forms.TextBox();
            this._txtCdCustPartNo = new System.Windows.Forms.TextBox();
            this._txtCdModelType = new System.Windows.Forms.TextBox();
            this._lblCdBatchCode = new System.Windows.Forms.Label();
            this._txtCdBatchCode = new System.Windows.Forms.TextBox();
            this._txtCdCrossSec = new System.Windows.Forms.TextBox();
            this._lblCdManuPartNo = new System.Windows.Forms.Label();
            this._lblCdCustPartNo = new System.Windows.Forms.Label();
            this._lblCdModelType = new System.Windows.Forms.Label();
            this._lblCdCrossSec = new System.Windows.Forms.Label();
            this._lblCableDataTitle = new System.Windows.Forms.Label();
            this._cmdClear = new System.Windows.Forms.Button();
            this._tlpTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tlpTableLayoutPanel
            // 
            this._tlpTableLayoutPanel.ColumnCount = 2;
            this._tlpTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this._tlpTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this._tlpTableLayoutPanel.Controls.Add(this._lblCdManuf, 0, 0);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCdManuf, 1, 0);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCdManuPartNo, 1, 1);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCdCustPartNo, 1, 2);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCdModelType, 1, 3);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCdBatchCode, 0, 4);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCdBatchCode, 1, 4);
            this._tlpTableLayoutPanel.Controls.Add(this._txtCdCrossSec, 1, 5);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCdManuPartNo, 0, 1);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCdCustPartNo, 0, 2);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCdModelType, 0, 3);
            this._tlpTableLayoutPanel.Controls.Add(this._lblCdCrossSec, 0, 5);
            this._tlpTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpTableLayoutPanel.Location = new System.Drawing.Point(0, 33);
            this._tlpTableLayoutPanel.Name = "_tlpTableLayoutPanel";
            this._tlpTableLayoutPanel.RowCount = 6;
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tlpTableLayoutPanel.Size = new System.Drawing.Size(583, 174);
            this._tlpTableLayoutPanel.TabIndex = 0;
            // 
            // _lblCdManuf
            // 
            this._lblCdManuf.AutoSize = true;
            this._lblCdManuf.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblCdManuf.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCdManuf.Location = new System.Drawing.Point(3, 0);
            this._lblCdManuf.Name = "_lblCdManuf";
            this._lblCdManuf.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCdManuf.Size = new System.Drawing.Size(227, 29);
            this._lblCdManuf.TabIndex = 22;
            this._lblCdManuf.Text = "Manufacturer";
            this._lblCdManuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtCdManuf
            // 
            this._txtCdManuf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCdManuf.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtCdManuf.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCdManuf.Location = new System.Drawing.Point(236, 3);
            this._txtCdManuf.Name = "_txtCdManuf";
            this._txtCdManuf.Size = new System.Drawing.Size(344, 20);
            this._txtCdManuf.TabIndex = 23;
            // 
            // _txtCdManuPartNo
            // 
            this._txtCdManuPartNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCdManuPartNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtCdManuPartNo.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCdManuPartNo.Location = new System.Drawing.Point(236, 32);
            this._txtCdManuPartNo.Name = "_txtCdManuPartNo";
            this._txtCdManuPartNo.Size = new System.Drawing.Size(344, 20);
            this._txtCdManuPartNo.TabIndex = 25;
            // 
            // _txtCdCustPartNo
            // 
            this._txtCdCustPartNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCdCustPartNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtCdCustPartNo.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCdCustPartNo.Location = new System.Drawing.Point(236, 61);
            this._txtCdCustPartNo.Name = "_txtCdCustPartNo";
            this._txtCdCustPartNo.Size = new System.Drawing.Size(344, 20);
            this._txtCdCustPartNo.TabIndex = 27;
            // 
            // _txtCdModelType
            // 
            this._txtCdModelType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCdModelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtCdModelType.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCdModelType.Location = new System.Drawing.Point(236, 90);
            this._txtCdModelType.Name = "_txtCdModelType";
            this._txtCdModelType.Size = new System.Drawing.Size(344, 20);
            this._txtCdModelType.TabIndex = 27;
            // 
            // _lblCdBatchCode
            // 
            this._lblCdBatchCode.AutoSize = true;
            this._lblCdBatchCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblCdBatchCode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCdBatchCode.Location = new System.Drawing.Point(3, 116);
            this._lblCdBatchCode.Name = "_lblCdBatchCode";
            this._lblCdBatchCode.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCdBatchCode.Size = new System.Drawing.Size(227, 29);
            this._lblCdBatchCode.TabIndex = 26;
            this._lblCdBatchCode.Text = "Batch/Lot Code";
            this._lblCdBatchCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtCdBatchCode
            // 
            this._txtCdBatchCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCdBatchCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtCdBatchCode.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCdBatchCode.Location = new System.Drawing.Point(236, 119);
            this._txtCdBatchCode.Name = "_txtCdBatchCode";
            this._txtCdBatchCode.Size = new System.Drawing.Size(344, 20);
            this._txtCdBatchCode.TabIndex = 27;
            // 
            // _txtCdCrossSec
            // 
            this._txtCdCrossSec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtCdCrossSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtCdCrossSec.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCdCrossSec.Location = new System.Drawing.Point(236, 148);
            this._txtCdCrossSec.Name = "_txtCdCrossSec";
            this._txtCdCrossSec.Size = new System.Drawing.Size(344, 20);
            this._txtCdCrossSec.TabIndex = 27;
            // 
            // _lblCdManuPartNo
            // 
            this._lblCdManuPartNo.AutoSize = true;
            this._lblCdManuPartNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblCdManuPartNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCdManuPartNo.Location = new System.Drawing.Point(3, 29);
            this._lblCdManuPartNo.Name = "_lblCdManuPartNo";
            this._lblCdManuPartNo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCdManuPartNo.Size = new System.Drawing.Size(227, 29);
            this._lblCdManuPartNo.TabIndex = 26;
            this._lblCdManuPartNo.Text = "Manufacturer Part No.";
            this._lblCdManuPartNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblCdCustPartNo
            // 
            this._lblCdCustPartNo.AutoSize = true;
            this._lblCdCustPartNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblCdCustPartNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCdCustPartNo.Location = new System.Drawing.Point(3, 58);
            this._lblCdCustPartNo.Name = "_lblCdCustPartNo";
            this._lblCdCustPartNo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCdCustPartNo.Size = new System.Drawing.Size(227, 29);
            this._lblCdCustPartNo.TabIndex = 26;
            this._lblCdCustPartNo.Text = "Customer Part No.";
            this._lblCdCustPartNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblCdModelType
            // 
            this._lblCdModelType.AutoSize = true;
            this._lblCdModelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblCdModelType.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCdModelType.Location = new System.Drawing.Point(3, 87);
            this._lblCdModelType.Name = "_lblCdModelType";
            this._lblCdModelType.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCdModelType.Size = new System.Drawing.Size(227, 29);
            this._lblCdModelType.TabIndex = 24;
            this._lblCdModelType.Text = "Type/Model";
            this._lblCdModelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblCdCrossSec
            // 
            this._lblCdCrossSec.AutoSize = true;
            this._lblCdCrossSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblCdCrossSec.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCdCrossSec.Location = new System.Drawing.Point(3, 145);
            this._lblCdCrossSec.Name = "_lblCdCrossSec";
            this._lblCdCrossSec.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._lblCdCrossSec.Size = new System.Drawing.Size(227, 29);
            this._lblCdCrossSec.TabIndex = 26;
            this._lblCdCrossSec.Text = "Cross-section (mm2)";
            this._lblCdCrossSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblCableDataTitle
            // 
            this._lblCableDataTitle.BackColor = System.Drawing.Color.SteelBlue;
            this._lblCableDataTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblCableDataTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblCableDataTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCableDataTitle.ForeColor = System.Drawing.Color.White;
            this._lblCableDataTitle.Location = new System.Drawing.Point(0, 0);
            this._lblCableDataTitle.Margin = new System.Windows.Forms.Padding(0);
            this._lblCableDataTitle.Name = "_lblCableDataTitle";
            this._lblCableDataTitle.Size = new System.Drawing.Size(583, 33);
            this._lblCableDataTitle.TabIndex = 21;
            this._lblCableDataTitle.Text = "Cable Data";
            this._lblCableDataTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cmdClear
            // 
            this._cmdClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this._cmdClear.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdClear.Location = new System.Drawing.Point(505, 1);
            this._cmdClear.Name = "_cmdClear";
            this._cmdClear.Size = new System.Drawing.Size(75, 30);
            this._cmdClear.TabIndex = 28;
            this._cmdClear.Text = "Clear";
            this._cmdClear.UseVisualStyleBackColor = false;
            this._cmdClear.Click += new System.EventHandler(this.OnClear);
            // 
            // CableData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this._tlpTableLayoutPanel);
            this.Controls.Add(this._cmdClear);
            this.Controls.Add(this._lblCableDataTitle);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CableData";
            this.Size = new System.Drawing.Size(583, 207);
            this._tlpTableLayoutPanel.ResumeLayout(false);
            this._tlpTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel _tlpTableLayoutPanel;
        private System.Windows.Forms.Label _lblCableDataTitle;
        private System.Windows.Forms.Label _lblCdManuf;
        private System.Windows.Forms.Label _lblCdModelType;
        private System.Windows.Forms.Label _lblCdManuPartNo;
        private System.Windows.Forms.Label _lblCdCustPartNo;
        private System.Windows.Forms.TextBox _txtCdManuf;
        private System.Windows.Forms.TextBox _txtCdManuPartNo;
        private System.Windows.Forms.TextBox _txtCdCustPartNo;
        private System.Windows.Forms.TextBox _txtCdModelType;
        private System.Windows.Forms.Label _lblCdBatchCode;
        private System.Windows.Forms.TextBox _txtCdBatchCode;
        private System.Windows.Forms.TextBox _txtCdCrossSec;
        private System.Windows.Forms.Label _lblCdCrossSec;
        private System.Windows.Forms.Button _cmdClear;
    }
}
