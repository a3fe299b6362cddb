/*
 * Provides a window for opening or closing a serial port through the static Interface class and
 * for assigning files to 100 profile slots held by Profiles.Instance. The constructor fills one
 * grid row per slot and takes the button and combo states from Interface.IsRunning. OnStart and
 * OnStop toggle those same three controls, so Start and Stop are never enabled together. Grid
 * button clicks write a chosen path, or an empty string, into the slot. Closing the form stores
 * the open port in Program.Settings and saves the profiles.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Talrenix.Cfm.Interface;

namespace ForceView
{
	public class InterfaceForm : Form
	{
		private System.ComponentModel.IContainer components;

		private Button _btnClose;
		private Label _lblComPort;
		private ComboBox _cmbPorts;
		private Button _btnStop;
		private Button _btnStart;
		private Label _lblStatus;
		private Label label1;
		private DataGridView _dgprofiles;
		private DataGridViewTextBoxColumn _ch1;
		private DataGridViewTextBoxColumn _chFilename;
		private DataGridViewButtonColumn _ch3;
		private DataGridViewButtonColumn _chClear;

		public InterfaceForm()
		{
			InitializeComponent();

			// Grid row i-1 shows number i and profile i-1; OnCellClick maps a row back to its
			// profile through that number.
			for (int i = 1; i <= 100; ++i)
			{
				var profile = Profiles.Instance[i - 1];
				var row = new DataGridViewRow();
				row.CreateCells(_dgprofiles, i, FilenameOf(profile), "...", "x");
				row.Cells[1].ToolTipText = profile;
				_dgprofiles.Rows.Add(row);
			}

			string[] ports = SerialPort.GetPortNames();
			_cmbPorts.DataSource = ports;

			// The port may already be open when the form is shown, so the controls follow the live
			// state rather than the designer defaults.
			_btnStop.Enabled = Interface.IsRunning;
			_btnStart.Enabled = !Interface.IsRunning;
			_cmbPorts.Enabled = !Interface.IsRunning;
			if (Interface.IsRunning)
			{
				_cmbPorts.SelectedItem = Interface.ComPort;
			}
			UpdateStatus();
		}

		/// <summary>
		/// Keeps the text after the last '\' or '/' and deletes every ".settings" in it, so
		/// "C:\p\a.settings" gives "a" while "b.profile" stays "b.profile"; null or empty input is
		/// returned unchanged.
		/// </summary>
		public static string FilenameOf(string fullpath)
		{
			if (!String.IsNullOrEmpty(fullpath))
			{
				var tokens = fullpath.Split(new[] { '\\', '/' });
				if (tokens.Length > 0)
					return tokens[tokens.Length - 1].Replace(".settings", "");
			}
			return fullpath;
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (Interface.IsRunning)
				Program.Settings.InterfacePort = Interface.ComPort;
			else
				Program.Settings.InterfacePort = "";
			Profiles.Instance.Save();
		}

		private void OnStart(object sender, EventArgs e)
		{
			// With no ports listed, SelectedItem is null, so the error box appears without calling
			// Start.
			var port = _cmbPorts.SelectedItem != null ? _cmbPorts.SelectedItem.ToString() : null;
			if (port != null && Interface.Start(port))
			{
				_btnStart.Enabled = false;
				_btnStop.Enabled = true;
				_cmbPorts.Enabled = false;
				UpdateStatus();
			}
			else
			{
				MessageBox.Show("COM Port not available or access denied", "Open Profile", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void OnStop(object sender, EventArgs e)
		{
			Interface.Stop();
			_btnStart.Enabled = true;
			_btnStop.Enabled = false;
			_cmbPorts.Enabled = true;
			UpdateStatus();
		}

		private void UpdateStatus()
		{
			_lblStatus.Text = Interface.IsRunning ? "Status: Enabled" : "Status: Disabled";
		}

		private void OnCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Clicks on the column header arrive with RowIndex -1.
			if (e.RowIndex < 0)
				return;

			switch (e.ColumnIndex)
			{
				// ColumnIndex is the column's position in Columns, not its display order, so user
				// reordering does not change these cases.
				case 2:
					using (var dlg = new OpenFileDialog())
					{
						dlg.Filter = "Profile/Configuration File|*.profile;*.settings";
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							// Cell 0 holds the int i boxed by CreateCells; subtracting 1 gives the
							// slot index.
							Profiles.Instance[(int)_dgprofiles.Rows[e.RowIndex].Cells[0].Value - 1] = dlg.FileName;
							_dgprofiles.Rows[e.RowIndex].Cells[1].Value = FilenameOf(dlg.FileName);
							_dgprofiles.Rows[e.RowIndex].Cells[1].ToolTipText = dlg.FileName;
						}
					}
					break;

				case 3:
					Profiles.Instance[(int)_dgprofiles.Rows[e.RowIndex].Cells[0].Value - 1] = "";
					_dgprofiles.Rows[e.RowIndex].Cells[1].Value = "";
					_dgprofiles.Rows[e.RowIndex].Cells[1].ToolTipText = "";
					break;
			}
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._btnClose = new System.Windows.Forms.Button();
            this._lblComPort = new System.Windows.Forms.Label();
            this._cmbPorts = new System.Windows.Forms.ComboBox();
            this._btnStop = new System.Windows.Forms.Button();
            this._btnStart = new System.Windows.Forms.Button();
            this._lblStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._dgprofiles = new System.Windows.Forms.DataGridView();
            this._ch1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._chFilename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._ch3 = new System.Windows.Forms.DataGridViewButtonColumn();
            this._chClear = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this._dgprofiles)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Image = global::ForceView.Properties.Resources.tick;
            this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClose.Location = new System.Drawing.Point(372, 520);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(87, 32);
            this._btnClose.TabIndex = 33;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblComPort
            // 
            this._lblComPort.AutoSize = true;
            this._lblComPort.Location = new System.Drawing.Point(12, 19);
            this._lblComPort.Name = "_lblComPort";
            this._lblComPort.Size = new System.Drawing.Size(79, 23);
            this._lblComPort.TabIndex = 34;
            this._lblComPort.Text = "COM Port";
            // 
            // _cmbPorts
            // 
            this._cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbPorts.FormattingEnabled = true;
            this._cmbPorts.Location = new System.Drawing.Point(97, 16);
            this._cmbPorts.Name = "_cmbPorts";
            this._cmbPorts.Size = new System.Drawing.Size(112, 30);
            this._cmbPorts.TabIndex = 35;
            // 
            // _btnStop
            // 
            this._btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnStop.Image = global::ForceView.Properties.Resources.control_stop_blue;
            this._btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnStop.Location = new System.Drawing.Point(332, 53);
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(127, 32);
            this._btnStop.TabIndex = 36;
            this._btnStop.Text = "Close Port";
            this._btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStop.UseVisualStyleBackColor = true;
            this._btnStop.Click += new System.EventHandler(this.OnStop);
            // 
            // _btnStart
            // 
            this._btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnStart.Image = global::ForceView.Properties.Resources.control_play_blue;
            this._btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnStart.Location = new System.Drawing.Point(332, 14);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(127, 32);
            this._btnStart.TabIndex = 37;
            this._btnStart.Text = "Open Port";
            this._btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStart.UseVisualStyleBackColor = true;
            this._btnStart.Click += new System.EventHandler(this.OnStart);
            // 
            // _lblStatus
            // 
            this._lblStatus.AutoSize = true;
            this._lblStatus.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStatus.Location = new System.Drawing.Point(12, 58);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(133, 23);
            this._lblStatus.TabIndex = 38;
            this._lblStatus.Text = "Status: Disabled";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 23);
            this.label1.TabIndex = 39;
            this.label1.Text = "Profile List:";
            // 
            // _dgprofiles
            // 
            this._dgprofiles.AllowUserToAddRows = false;
            this._dgprofiles.AllowUserToDeleteRows = false;
            this._dgprofiles.AllowUserToOrderColumns = true;
            this._dgprofiles.AllowUserToResizeColumns = false;
            this._dgprofiles.AllowUserToResizeRows = false;
            this._dgprofiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgprofiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgprofiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._ch1,
            this._chFilename,
            this._ch3,
            this._chClear});
            this._dgprofiles.Location = new System.Drawing.Point(12, 119);
            this._dgprofiles.MultiSelect = false;
            this._dgprofiles.Name = "_dgprofiles";
            this._dgprofiles.ReadOnly = true;
            this._dgprofiles.RowHeadersWidth = 4;
            this._dgprofiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgprofiles.Size = new System.Drawing.Size(447, 395);
            this._dgprofiles.TabIndex = 40;
            this._dgprofiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            // 
            // _ch1
            // 
            this._ch1.HeaderText = "#";
            this._ch1.MinimumWidth = 50;
            this._ch1.Name = "_ch1";
            this._ch1.ReadOnly = true;
            this._ch1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._ch1.Width = 50;
            // 
            // _chFilename
            // 
            this._chFilename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._chFilename.HeaderText = "Filename";
            this._chFilename.MinimumWidth = 6;
            this._chFilename.Name = "_chFilename";
            this._chFilename.ReadOnly = true;
            // 
            // _ch3
            // 
            this._ch3.HeaderText = "";
            this._ch3.MinimumWidth = 50;
            this._ch3.Name = "_ch3";
            this._ch3.ReadOnly = true;
            this._ch3.Width = 50;
            // 
            // _chClear
            // 
            this._chClear.HeaderText = "";
            this._chClear.MinimumWidth = 50;
            this._chClear.Name = "_chClear";
            this._chClear.ReadOnly = true;
            this._chClear.Width = 50;
            // 
            // InterfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(471, 564);
            this.Controls.Add(this._dgprofiles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._lblStatus);
            this.Controls.Add(this._btnStart);
            this.Controls.Add(this._btnStop);
            this.Controls.Add(this._cmbPorts);
            this.Controls.Add(this._lblComPort);
            this.Controls.Add(this._btnClose);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InterfaceForm";
            this.Text = "Profile Interface";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._dgprofiles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
