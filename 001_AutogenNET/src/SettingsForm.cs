/*
 * Builds a fixed tool-window dialog of communication settings: millisecond fields for send,
 * receive, pause and start-command timings, checkboxes for power detection, an expert command, an
 * error summary and programming by address, plus Defaults, OK and Cancel buttons. The constructor
 * builds the controls, attaches tooltips, then passes the finished form to a SettingsController.
 * No code here reads or stores the control values. OK and Cancel close the dialog through their
 * DialogResult values, and Cancel is also the form's Escape button.
 */
#region Namespaces.

using System.Drawing;
using System.Windows.Forms;
using AutogenNET.Properties;
using Talrenix.Autogen;

#endregion

namespace AutogenNET
{
	/// ----------------------------------------------------------------------------------------
	/// <summary>
	/// Settings form.
	/// </summary>
	/// ----------------------------------------------------------------------------------------
	#region Class SettingsForm
	// ------------------------------------------------------------------------------------
	public class SettingsForm : Form
	{
		#region Private members

		/// <summary>
		/// Owns the tooltip, which is created with this container, so disposing it releases the
		/// tooltip too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Label _lblPause;
		/// <summary>
		/// The pause and start-command fields keep the NumericUpDown default range of 0 to 100. The
		/// send and receive timeouts accept 1 to 99999 and start at 2000 and 1000.
		/// </summary>
		private NumericUpDown _numericPause;
		private Label _lblReceiveTimeout;
		private NumericUpDown _numericReceiveTimeout;
		private Label _lblSendTimeout;
		private NumericUpDown _numericSendTimeout;
		private Button _btnOK;
		private ToolTip _tooltip;
		private CheckBox _chkAutoPower;
		private Label _lblUgPause;
		private NumericUpDown _numericUgPause;
		private Button _btnDefaults;
		private CheckBox _chkExpertMode;
		/// <summary>
		/// This checkbox and the error-retry label and field (range 0 to 5) are created hidden.
		/// </summary>
		private CheckBox _chkErrors;
		private Label _lblRecordRetry;
		private NumericUpDown _numericErrorRetry;
		private CheckBox _chkAddressEnable;
		private Button _btnCancel;

		#endregion

		#region Construction and initializing
		// ----------------------------------------------------------------------------------------
		public SettingsForm()
		{
			// Must run before the tooltip calls, because every control field is null until it is
			// created here.
			InitializeComponent();

			// Setup the tool tips.
			_tooltip.SetToolTip(_lblPause, "Sets the amount of time to wait between sending each S record to the device.");
			_tooltip.SetToolTip(_lblReceiveTimeout, "Sets the amount of time to wait for a response.");
			_tooltip.SetToolTip(_lblSendTimeout, "Sets the amount of time to wait for a send to go through.");
			_tooltip.SetToolTip(_lblUgPause, "Sets the amount of time to wait after the start command is sent.");
			_tooltip.SetToolTip(_lblRecordRetry, "Sets the number of times to retry sending a record if it times out.");
			_tooltip.SetToolTip(_chkAutoPower, "Waits for response from UG command before continuing.");
			_tooltip.SetToolTip(_chkExpertMode, "Sends an extra expert command after putting the device into AutoGen mode.  This will upgrade the boot code, so be careful with this option.");
			_tooltip.SetToolTip(_chkErrors, "Displays a summary count of all the errors that occurred during updating.");
			_tooltip.SetToolTip(_chkAddressEnable, "Enable programming by device address.");

			// Runs last so the controller receives a form whose controls all exist.
			this.Controller = new Talrenix.Autogen.SettingsController(this);
		}
		#endregion

		#region Properties

		public Talrenix.Autogen.SettingsController Controller { get; private set; }

		#endregion

		#region Disposal
		// ----------------------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Only the disposing path releases the container.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer code
		// ----------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._lblPause = new Label();
			this._numericPause = new NumericUpDown();
			this._lblReceiveTimeout = new Label();
			this._numericReceiveTimeout = new NumericUpDown();
			this._lblSendTimeout = new Label();
			this._numericSendTimeout = new NumericUpDown();
			this._tooltip = new ToolTip(this.components);
			this._chkAutoPower = new CheckBox();
			this._lblUgPause = new Label();
			this._numericUgPause = new NumericUpDown();
			this._chkExpertMode = new CheckBox();
			this._chkErrors = new CheckBox();
			this._lblRecordRetry = new Label();
			this._numericErrorRetry = new NumericUpDown();
			this._chkAddressEnable = new CheckBox();
			this._btnDefaults = new Button();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			Label lblMs3 = new Label();
			Label lblMs2 = new Label();
			Label lblMs1 = new Label();
			Label lblMs4 = new Label();
			((System.ComponentModel.ISupportInitialize)(this._numericPause)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericReceiveTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericSendTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericUgPause)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericErrorRetry)).BeginInit();
			this.SuspendLayout();
			//
			// ms3
			//
			lblMs3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblMs3.AutoSize = true;
			lblMs3.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblMs3.Location = new Point(373, 85);
			lblMs3.Margin = new Padding(4, 0, 4, 0);
			lblMs3.Name = "ms3";
			lblMs3.Size = new Size(32, 23);
			lblMs3.TabIndex = 36;
			lblMs3.Text = "ms";
			lblMs3.TextAlign = ContentAlignment.TopRight;
			//
			// ms2
			//
			lblMs2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblMs2.AutoSize = true;
			lblMs2.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblMs2.Location = new Point(373, 49);
			lblMs2.Margin = new Padding(4, 0, 4, 0);
			lblMs2.Name = "ms2";
			lblMs2.Size = new Size(32, 23);
			lblMs2.TabIndex = 38;
			lblMs2.Text = "ms";
			lblMs2.TextAlign = ContentAlignment.TopRight;
			//
			// ms1
			//
			lblMs1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblMs1.AutoSize = true;
			lblMs1.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblMs1.Location = new Point(373, 14);
			lblMs1.Margin = new Padding(4, 0, 4, 0);
			lblMs1.Name = "ms1";
			lblMs1.Size = new Size(32, 23);
			lblMs1.TabIndex = 40;
			lblMs1.Text = "ms";
			lblMs1.TextAlign = ContentAlignment.TopRight;
			//
			// ms4
			//
			lblMs4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblMs4.AutoSize = true;
			lblMs4.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblMs4.Location = new Point(373, 121);
			lblMs4.Margin = new Padding(4, 0, 4, 0);
			lblMs4.Name = "ms4";
			lblMs4.Size = new Size(32, 23);
			lblMs4.TabIndex = 44;
			lblMs4.Text = "ms";
			lblMs4.TextAlign = ContentAlignment.TopRight;
			//
			// _lblPause
			//
			this._lblPause.AutoSize = true;
			this._lblPause.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._lblPause.Location = new Point(16, 85);
			this._lblPause.Margin = new Padding(4, 0, 4, 0);
			this._lblPause.Name = "_lblPause";
			this._lblPause.Size = new Size(120, 23);
			this._lblPause.TabIndex = 31;
			this._lblPause.Text = "Pause Timeout";
			//
			// _numericPause
			//
			this._numericPause.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._numericPause.AutoSize = true;
			this._numericPause.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._numericPause.Location = new Point(277, 82);
			this._numericPause.Margin = new Padding(4);
			this._numericPause.Name = "_numericPause";
			this._numericPause.Size = new Size(95, 26);
			this._numericPause.TabIndex = 35;
			//
			// _lblReceiveTimeout
			//
			this._lblReceiveTimeout.AutoSize = true;
			this._lblReceiveTimeout.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._lblReceiveTimeout.Location = new Point(16, 49);
			this._lblReceiveTimeout.Margin = new Padding(4, 0, 4, 0);
			this._lblReceiveTimeout.Name = "_lblReceiveTimeout";
			this._lblReceiveTimeout.Size = new Size(135, 23);
			this._lblReceiveTimeout.TabIndex = 37;
			this._lblReceiveTimeout.Text = "Receive Timeout";
			//
			// _numericReceiveTimeout
			//
			this._numericReceiveTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._numericReceiveTimeout.AutoSize = true;
			this._numericReceiveTimeout.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._numericReceiveTimeout.Location = new Point(277, 47);
			this._numericReceiveTimeout.Margin = new Padding(4);
			this._numericReceiveTimeout.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
			this._numericReceiveTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._numericReceiveTimeout.Name = "_numericReceiveTimeout";
			this._numericReceiveTimeout.Size = new Size(95, 26);
			this._numericReceiveTimeout.TabIndex = 34;
			this._numericReceiveTimeout.Value = new decimal(new int[] { 1000, 0, 0, 0 });
			//
			// _lblSendTimeout
			//
			this._lblSendTimeout.AutoSize = true;
			this._lblSendTimeout.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._lblSendTimeout.Location = new Point(16, 14);
			this._lblSendTimeout.Margin = new Padding(4, 0, 4, 0);
			this._lblSendTimeout.Name = "_lblSendTimeout";
			this._lblSendTimeout.Size = new Size(112, 23);
			this._lblSendTimeout.TabIndex = 39;
			this._lblSendTimeout.Text = "Send Timeout";
			//
			// _numericSendTimeout
			//
			this._numericSendTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._numericSendTimeout.AutoSize = true;
			this._numericSendTimeout.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._numericSendTimeout.Location = new Point(277, 11);
			this._numericSendTimeout.Margin = new Padding(4);
			this._numericSendTimeout.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
			this._numericSendTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._numericSendTimeout.Name = "_numericSendTimeout";
			this._numericSendTimeout.Size = new Size(95, 26);
			this._numericSendTimeout.TabIndex = 33;
			this._numericSendTimeout.Value = new decimal(new int[] { 2000, 0, 0, 0 });
			//
			// _chkAutoPower
			//
			this._chkAutoPower.AutoSize = true;
			this._chkAutoPower.Font = new Font("Trebuchet MS", 9.75F);
			this._chkAutoPower.Location = new Point(16, 155);
			this._chkAutoPower.Margin = new Padding(4);
			this._chkAutoPower.Name = "_chkAutoPower";
			this._chkAutoPower.Size = new Size(175, 27);
			this._chkAutoPower.TabIndex = 41;
			this._chkAutoPower.Text = "Auto-Detect Power";
			this._chkAutoPower.UseVisualStyleBackColor = true;
			//
			// _lblUgPause
			//
			this._lblUgPause.AutoSize = true;
			this._lblUgPause.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._lblUgPause.Location = new Point(16, 121);
			this._lblUgPause.Margin = new Padding(4, 0, 4, 0);
			this._lblUgPause.Name = "_lblUgPause";
			this._lblUgPause.Size = new Size(194, 23);
			this._lblUgPause.TabIndex = 42;
			this._lblUgPause.Text = "Start Command Timeout";
			//
			// _numericUgPause
			//
			this._numericUgPause.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._numericUgPause.AutoSize = true;
			this._numericUgPause.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._numericUgPause.Location = new Point(277, 118);
			this._numericUgPause.Margin = new Padding(4);
			this._numericUgPause.Name = "_numericUgPause";
			this._numericUgPause.Size = new Size(95, 26);
			this._numericUgPause.TabIndex = 43;
			//
			// _chkExpertMode
			//
			this._chkExpertMode.AutoSize = true;
			this._chkExpertMode.Font = new Font("Trebuchet MS", 9.75F);
			this._chkExpertMode.Location = new Point(16, 190);
			this._chkExpertMode.Margin = new Padding(4);
			this._chkExpertMode.Name = "_chkExpertMode";
			this._chkExpertMode.Size = new Size(201, 27);
			this._chkExpertMode.TabIndex = 46;
			this._chkExpertMode.Text = "Send Expert Command";
			this._chkExpertMode.UseVisualStyleBackColor = true;
			//
			// _chkErrors
			//
			this._chkErrors.AutoSize = true;
			this._chkErrors.Font = new Font("Trebuchet MS", 9.75F);
			this._chkErrors.Location = new Point(283, 244);
			this._chkErrors.Margin = new Padding(4);
			this._chkErrors.Name = "_chkErrors";
			this._chkErrors.Size = new Size(204, 27);
			this._chkErrors.TabIndex = 47;
			this._chkErrors.Text = "Display Error Summary";
			this._chkErrors.UseVisualStyleBackColor = true;
			this._chkErrors.Visible = false;
			//
			// _lblRecordRetry
			//
			this._lblRecordRetry.AutoSize = true;
			this._lblRecordRetry.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._lblRecordRetry.Location = new Point(307, 164);
			this._lblRecordRetry.Margin = new Padding(4, 0, 4, 0);
			this._lblRecordRetry.Name = "_lblRecordRetry";
			this._lblRecordRetry.Size = new Size(94, 23);
			this._lblRecordRetry.TabIndex = 48;
			this._lblRecordRetry.Text = "Error Retry";
			this._lblRecordRetry.Visible = false;
			//
			// _numericErrorRetry
			//
			this._numericErrorRetry.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._numericErrorRetry.AutoSize = true;
			this._numericErrorRetry.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._numericErrorRetry.Location = new Point(307, 197);
			this._numericErrorRetry.Margin = new Padding(4);
			this._numericErrorRetry.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
			this._numericErrorRetry.Name = "_numericErrorRetry";
			this._numericErrorRetry.Size = new Size(95, 26);
			this._numericErrorRetry.TabIndex = 49;
			this._numericErrorRetry.Visible = false;
			//
			// _chkAddressEnable
			//
			this._chkAddressEnable.AutoSize = true;
			this._chkAddressEnable.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._chkAddressEnable.Location = new Point(16, 224);
			this._chkAddressEnable.Margin = new Padding(4);
			this._chkAddressEnable.Name = "_chkAddressEnable";
			this._chkAddressEnable.Size = new Size(182, 27);
			this._chkAddressEnable.TabIndex = 3;
			this._chkAddressEnable.Text = "Program by Address";
			this._chkAddressEnable.UseVisualStyleBackColor = true;
			//
			// _btnDefaults
			//
			this._btnDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnDefaults.AutoSize = true;
			this._btnDefaults.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._btnDefaults.Image = Resources.table_refresh;
			this._btnDefaults.Location = new Point(16, 258);
			this._btnDefaults.Margin = new Padding(4);
			this._btnDefaults.Name = "_btnDefaults";
			this._btnDefaults.Size = new Size(153, 34);
			this._btnDefaults.TabIndex = 45;
			this._btnDefaults.Text = "Defaults";
			this._btnDefaults.TextAlign = ContentAlignment.MiddleRight;
			this._btnDefaults.TextImageRelation = TextImageRelation.ImageBeforeText;
			//
			// _btnOK
			//
			this._btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnOK.AutoSize = true;
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._btnOK.Image = Resources.tick;
			this._btnOK.Location = new Point(151, 309);
			this._btnOK.Margin = new Padding(4);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(124, 34);
			this._btnOK.TabIndex = 32;
			this._btnOK.Text = "OK";
			this._btnOK.TextAlign = ContentAlignment.MiddleRight;
			this._btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
			//
			// _btnCancel
			//
			this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnCancel.AutoSize = true;
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._btnCancel.Image = Resources.cross;
			this._btnCancel.Location = new Point(283, 309);
			this._btnCancel.Margin = new Padding(4);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(124, 34);
			this._btnCancel.TabIndex = 50;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.TextAlign = ContentAlignment.MiddleRight;
			this._btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
			//
			// SettingsForm
			//
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(423, 358);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnDefaults);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._lblRecordRetry);
			this.Controls.Add(this._chkAddressEnable);
			this.Controls.Add(this._numericErrorRetry);
			this.Controls.Add(this._chkErrors);
			this.Controls.Add(this._chkExpertMode);
			this.Controls.Add(this._lblUgPause);
			this.Controls.Add(this._numericUgPause);
			this.Controls.Add(lblMs4);
			this.Controls.Add(this._chkAutoPower);
			this.Controls.Add(this._lblPause);
			this.Controls.Add(this._numericPause);
			this.Controls.Add(lblMs3);
			this.Controls.Add(this._lblReceiveTimeout);
			this.Controls.Add(this._numericReceiveTimeout);
			this.Controls.Add(lblMs2);
			this.Controls.Add(this._lblSendTimeout);
			this.Controls.Add(this._numericSendTimeout);
			this.Controls.Add(lblMs1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Margin = new Padding(4);
			this.Name = "SettingsForm";
			this.Text = "Autogen Settings";
			((System.ComponentModel.ISupportInitialize)(this._numericPause)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericReceiveTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericSendTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericUgPause)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericErrorRetry)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
	#endregion
}
