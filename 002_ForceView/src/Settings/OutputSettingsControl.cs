/*
 * Lays out the settings for one numbered output: mode, assigned channel, relay state, pulse
 * duration and delay in milliseconds, and a wire chop station with run and learn chop options.
 * After the layout is built, the constructor passes this control, the interface controller, the
 * output number and the device model to a new OutputSettingsController, which Controller exposes.
 */
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;

namespace ForceView.Settings {
    public class OutputSettingsControl : UserControl {
        OutputSettingsController _c;
        public OutputSettingsController Controller { get { return _c; } }

        #region "Windows Code"

        public OutputSettingsControl(InterfaceController infc, int number, CfmDeviceModel model) : base() {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call
            _c = new OutputSettingsController(this, infc, number, model);
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private Label _lblPulseDelay;
        private Label _lblPulseDuration;
        private Label _lblChopperStation;
        private CheckBox _chkChopInRun;
        private CheckBox _chkChopInLearn;
        private Label _lblOutputMode;
        private Label _lblAssignedChannel;
        private Label _lblRelayState;
        private ComboBox _cmbOutputMode;
        private ComboBox _cmbAssignedChannel;
        /// <summary>
        /// Pulse delay and duration accept 0 to 65535 ms: the upper bound is set in the layout and
        /// the lower bound stays at the default 0.
        /// </summary>
        private NumericUpDown _numPulseDelay;
        private NumericUpDown _numPulseDuration;
        private ComboBox _cmbRelayState;
        /// <summary>
        /// The chopper station field and both chop check boxes start disabled.
        /// </summary>
        private NumericUpDown _numChopperStation;

        private void InitializeComponent() {
            this._lblPulseDelay = new System.Windows.Forms.Label();
            this._lblPulseDuration = new System.Windows.Forms.Label();
            this._lblChopperStation = new System.Windows.Forms.Label();
            this._chkChopInRun = new System.Windows.Forms.CheckBox();
            this._chkChopInLearn = new System.Windows.Forms.CheckBox();
            this._lblOutputMode = new System.Windows.Forms.Label();
            this._lblAssignedChannel = new System.Windows.Forms.Label();
            this._lblRelayState = new System.Windows.Forms.Label();
            this._cmbOutputMode = new System.Windows.Forms.ComboBox();
            this._cmbAssignedChannel = new System.Windows.Forms.ComboBox();
            this._numPulseDelay = new System.Windows.Forms.NumericUpDown();
            this._numPulseDuration = new System.Windows.Forms.NumericUpDown();
            this._cmbRelayState = new System.Windows.Forms.ComboBox();
            this._numChopperStation = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label lblms1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblms2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numPulseDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numPulseDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numChopperStation)).BeginInit();
            this.SuspendLayout();
            // 
            // lblms1
            // 
            lblms1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblms1.AutoSize = true;
            lblms1.Location = new System.Drawing.Point(299, 98);
            lblms1.Name = "lblms1";
            lblms1.Size = new System.Drawing.Size(25, 18);
            lblms1.TabIndex = 9;
            lblms1.Text = "ms";
            // 
            // lblms2
            // 
            lblms2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblms2.AutoSize = true;
            lblms2.Location = new System.Drawing.Point(299, 69);
            lblms2.Name = "lblms2";
            lblms2.Size = new System.Drawing.Size(25, 18);
            lblms2.TabIndex = 6;
            lblms2.Text = "ms";
            // 
            // _lblPulseDelay
            // 
            this._lblPulseDelay.AutoSize = true;
            this._lblPulseDelay.Location = new System.Drawing.Point(2, 98);
            this._lblPulseDelay.Name = "_lblPulseDelay";
            this._lblPulseDelay.Size = new System.Drawing.Size(73, 18);
            this._lblPulseDelay.TabIndex = 7;
            this._lblPulseDelay.Text = "Pulse Delay";
            // 
            // _lblPulseDuration
            // 
            this._lblPulseDuration.AutoSize = true;
            this._lblPulseDuration.Location = new System.Drawing.Point(2, 69);
            this._lblPulseDuration.Name = "_lblPulseDuration";
            this._lblPulseDuration.Size = new System.Drawing.Size(92, 18);
            this._lblPulseDuration.TabIndex = 4;
            this._lblPulseDuration.Text = "Pulse Duration";
            // 
            // _lblChopperStation
            // 
            this._lblChopperStation.AutoSize = true;
            this._lblChopperStation.Location = new System.Drawing.Point(2, 159);
            this._lblChopperStation.Name = "_lblChopperStation";
            this._lblChopperStation.Size = new System.Drawing.Size(111, 18);
            this._lblChopperStation.TabIndex = 12;
            this._lblChopperStation.Text = "WireChop Station";
            // 
            // _chkChopInRun
            // 
            this._chkChopInRun.AutoSize = true;
            this._chkChopInRun.Enabled = false;
            this._chkChopInRun.Location = new System.Drawing.Point(5, 180);
            this._chkChopInRun.Name = "_chkChopInRun";
            this._chkChopInRun.Size = new System.Drawing.Size(97, 22);
            this._chkChopInRun.TabIndex = 14;
            this._chkChopInRun.Text = "Chop In Run";
            this._chkChopInRun.UseVisualStyleBackColor = true;
            // 
            // _chkChopInLearn
            // 
            this._chkChopInLearn.AutoSize = true;
            this._chkChopInLearn.Enabled = false;
            this._chkChopInLearn.Location = new System.Drawing.Point(5, 208);
            this._chkChopInLearn.Name = "_chkChopInLearn";
            this._chkChopInLearn.Size = new System.Drawing.Size(108, 22);
            this._chkChopInLearn.TabIndex = 15;
            this._chkChopInLearn.Text = "Chop In Learn";
            this._chkChopInLearn.UseVisualStyleBackColor = true;
            // 
            // _lblOutputMode
            // 
            this._lblOutputMode.AutoSize = true;
            this._lblOutputMode.Location = new System.Drawing.Point(2, 6);
            this._lblOutputMode.Name = "_lblOutputMode";
            this._lblOutputMode.Size = new System.Drawing.Size(83, 18);
            this._lblOutputMode.TabIndex = 0;
            this._lblOutputMode.Text = "Output Mode";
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
            // _lblRelayState
            // 
            this._lblRelayState.AutoSize = true;
            this._lblRelayState.Location = new System.Drawing.Point(2, 128);
            this._lblRelayState.Name = "_lblRelayState";
            this._lblRelayState.Size = new System.Drawing.Size(73, 18);
            this._lblRelayState.TabIndex = 10;
            this._lblRelayState.Text = "Relay State";
            // 
            // _cmbOutputMode
            // 
            this._cmbOutputMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._cmbOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbOutputMode.FormattingEnabled = true;
            this._cmbOutputMode.Location = new System.Drawing.Point(160, 3);
            this._cmbOutputMode.Name = "_cmbOutputMode";
            this._cmbOutputMode.Size = new System.Drawing.Size(164, 26);
            this._cmbOutputMode.TabIndex = 1;
            // 
            // _cmbAssignedChannel
            // 
            this._cmbAssignedChannel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._cmbAssignedChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbAssignedChannel.FormattingEnabled = true;
            this._cmbAssignedChannel.Location = new System.Drawing.Point(160, 35);
            this._cmbAssignedChannel.Name = "_cmbAssignedChannel";
            this._cmbAssignedChannel.Size = new System.Drawing.Size(164, 26);
            this._cmbAssignedChannel.TabIndex = 3;
            // 
            // _numPulseDelay
            // 
            this._numPulseDelay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._numPulseDelay.Location = new System.Drawing.Point(160, 96);
            this._numPulseDelay.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._numPulseDelay.Name = "_numPulseDelay";
            this._numPulseDelay.Size = new System.Drawing.Size(137, 23);
            this._numPulseDelay.TabIndex = 8;
            this._numPulseDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numPulseDuration
            // 
            this._numPulseDuration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._numPulseDuration.Location = new System.Drawing.Point(160, 67);
            this._numPulseDuration.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._numPulseDuration.Name = "_numPulseDuration";
            this._numPulseDuration.Size = new System.Drawing.Size(137, 23);
            this._numPulseDuration.TabIndex = 5;
            this._numPulseDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _cmbRelayState
            // 
            this._cmbRelayState.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._cmbRelayState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbRelayState.FormattingEnabled = true;
            this._cmbRelayState.Location = new System.Drawing.Point(160, 125);
            this._cmbRelayState.Name = "_cmbRelayState";
            this._cmbRelayState.Size = new System.Drawing.Size(164, 26);
            this._cmbRelayState.TabIndex = 11;
            // 
            // _numChopperStation
            // 
            this._numChopperStation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._numChopperStation.Enabled = false;
            this._numChopperStation.Location = new System.Drawing.Point(160, 157);
            this._numChopperStation.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._numChopperStation.Name = "_numChopperStation";
            this._numChopperStation.Size = new System.Drawing.Size(164, 23);
            this._numChopperStation.TabIndex = 13;
            this._numChopperStation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // OutputSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0F, 18.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(lblms2);
            this.Controls.Add(lblms1);
            this.Controls.Add(this._numChopperStation);
            this.Controls.Add(this._cmbRelayState);
            this.Controls.Add(this._numPulseDuration);
            this.Controls.Add(this._numPulseDelay);
            this.Controls.Add(this._cmbAssignedChannel);
            this.Controls.Add(this._cmbOutputMode);
            this.Controls.Add(this._lblRelayState);
            this.Controls.Add(this._lblAssignedChannel);
            this.Controls.Add(this._lblOutputMode);
            this.Controls.Add(this._chkChopInLearn);
            this.Controls.Add(this._chkChopInRun);
            this.Controls.Add(this._lblChopperStation);
            this.Controls.Add(this._lblPulseDuration);
            this.Controls.Add(this._lblPulseDelay);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OutputSettingsControl";
            this.Size = new System.Drawing.Size(327, 237);
            ((System.ComponentModel.ISupportInitialize)(this._numPulseDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numPulseDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numChopperStation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
