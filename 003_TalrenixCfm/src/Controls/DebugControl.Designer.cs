namespace Talrenix.Cfm.Controls
{
	partial class DebugControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl _tabControl;
		private System.Windows.Forms.Button _btnClose;
		private System.Windows.Forms.Button _btnRefresh;
		private System.Windows.Forms.Button _btnExport;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._tabControl = new System.Windows.Forms.TabControl();
			this._btnClose = new System.Windows.Forms.Button();
			this._btnRefresh = new System.Windows.Forms.Button();
			this._btnExport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _tabControl
			// 
			this._tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this._tabControl.Dock = System.Windows.Forms.DockStyle.None;
			this._tabControl.Location = new System.Drawing.Point(0, 0);
			this._tabControl.Name = "_tabControl";
			this._tabControl.SelectedIndex = 0;
			this._tabControl.Size = new System.Drawing.Size(240, 250);
			this._tabControl.TabIndex = 1;
			// 
			// _btnClose
			// 
			this._btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._btnClose.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
			this._btnClose.Location = new System.Drawing.Point(168, 252);
			this._btnClose.Name = "_btnClose";
			this._btnClose.Size = new System.Drawing.Size(72, 20);
			this._btnClose.TabIndex = 2;
			this._btnClose.Text = "Close";
			// 
			// _btnRefresh
			// 
			this._btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._btnRefresh.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
			this._btnRefresh.Location = new System.Drawing.Point(90, 252);
			this._btnRefresh.Name = "_btnRefresh";
			this._btnRefresh.Size = new System.Drawing.Size(72, 20);
			this._btnRefresh.TabIndex = 3;
			this._btnRefresh.Text = "Refresh";
			// 
			// _btnExport
			// 
			this._btnExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._btnExport.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
			this._btnExport.Location = new System.Drawing.Point(12, 252);
			this._btnExport.Name = "_btnExport";
			this._btnExport.Size = new System.Drawing.Size(72, 20);
			this._btnExport.TabIndex = 4;
			this._btnExport.Text = "Export ...";
			this._btnExport.Click += new System.EventHandler(this.OnExport);
			// 
			// DebugControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._btnExport);
			this.Controls.Add(this._btnRefresh);
			this.Controls.Add(this._btnClose);
			this.Controls.Add(this._tabControl);
			this.Name = "DebugControl";
			this.Size = new System.Drawing.Size(240, 275);
			this.ResumeLayout(false);
		}
	}
}
