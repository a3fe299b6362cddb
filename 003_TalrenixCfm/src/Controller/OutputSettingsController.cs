/*
 * Binds one numbered output's settings to a group of WinForms controls and an IOutputSettings
 * object. The constructor fills the control fields from the parent, loads enum items into the
 * combo boxes, sets numeric ranges and attaches change handlers. LoadValues copies device values
 * into the controls with those handlers detached, and UpdateValues writes the control values back
 * under the same output number. Change handlers raise a one-shot user-modified flag; in chopper
 * mode they also allow the learn checkbox and chopper station only when the pulse duration is
 * non-zero. _os is assigned only by LoadValues, so UpdateValues and HasChanges need LoadValues to
 * have run first.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controller
{
    /// <summary>
    /// GUI controller for CFM output settings.
    /// </summary>
    /// <seealso cref="Talrenix.Utilities.ITranslatable" />
    public class OutputSettingsController : ITranslatable
    {
        /// <summary>
        /// No control field is assigned anywhere else in this class, so all of them depend on
        /// ReflectionCache.SetFields in the constructor.
        /// </summary>
        private Label _lblPulseDelay;
        private Label _lblPulseDuration;
        private Label _lblChopperStation;
        private Label _lblOutputMode;
        private Label _lblAssignedChannel;
        private Label _lblRelayState;
        private CheckBox _chkChopInRun;
        private CheckBox _chkChopInLearn;
        private ComboBox _cmbRelayState;
        private ComboBox _cmbOutputMode;
        private ComboBox _cmbAssignedChannel;
        private NumericUpDown _numPulseDelay;
        private NumericUpDown _numPulseDuration;
        private NumericUpDown _numChopperStation;
        private Control _parent;
        /// <summary>
        /// Output index passed to every Get and Set call on the settings object, so one settings
        /// object can serve several controllers.
        /// </summary>
        private Int32 _number;
        private IOutputSettings _os;
        private InterfaceController _infc = null; // owning interface
        /// <summary>
        /// Backing flag for IsUserModified; the change handlers set it and the getter clears it.
        /// </summary>
        private Boolean _isUserModified;

        /// <summary>
        /// Gets the output number.
        /// </summary>
        /// <value>The output number.</value>
        public Int32 Number
        {
            get { return _number; }
        }

        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <value>The control.</value>
        public Control Control
        {
            get { return _parent; }
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public IOutputSettings Settings
        {
            get { return _os; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override String ToString()
        {
            return CfmOps.RM.GetString("IO_OS_Title");
        }

        /// <summary>
        /// Trims the channel choices to the active channel count. A count of 1 removes Channel2 to
        /// Channel4 and AllChannels, 2 removes Channel3 and Channel4 but keeps AllChannels, and 3
        /// removes Channel4. Any other count leaves the list unchanged. Items are removed by value,
        /// so repeating a call does nothing more, and removed items are not restored.
        /// </summary>
        internal void RemoveExcessChannels(Int32 activeChannels)
        {
            if (activeChannels == 1)
            {
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel2);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel3);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel4);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.AllChannels);
            }
            else if (activeChannels == 2)
            {
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel3);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel4);
            }
            else if (activeChannels == 3)
            {
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel4);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputSettingsController" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="infc">The current interface object.</param>
        /// <param name="number">The number.</param>
        public OutputSettingsController(Control parent, InterfaceController infc, Int32 number, CfmDeviceModel model)
        {
            // Must run first, because every following step reads the control fields.
            ReflectionCache.SetFields(this, parent);

            _parent = parent;
            _number = number;
            _infc = infc;

            EnumKeyReader.AddComboEnumItems(_cmbAssignedChannel, typeof(AssignedChannel));
            EnumKeyReader.AddComboEnumItems(_cmbOutputMode, typeof(OutputMode));
            EnumKeyReader.AddComboEnumItems(_cmbRelayState, typeof(RelayState));

            // Attached once here and never detached by DisableEventHandlers, so it still runs
            // while LoadValues sets the output mode.
            _cmbOutputMode.SelectedIndexChanged += OnOutputModeChanged;

            // The "pulseduration" tag is the value OnUpDownValueChanged checks. These ranges are
            // also the bounds SetValue clamps to, so a device pulse delay of 2000 is shown as
            // 1500.
            _numChopperStation.Tag = "chopstation";
            _numChopperStation.Minimum = 0;
            _numChopperStation.Maximum = 9;
            _numPulseDuration.Tag = "pulseduration";
            _numPulseDuration.Minimum = 0;
            _numPulseDuration.Maximum = 1500;
            _numPulseDelay.Tag = "pulsedelay";
            _numPulseDelay.Minimum = 0;
            _numPulseDelay.Maximum = 1500;

            // Attaches the modification handlers. Each call with false adds them again, so calls
            // must alternate with a call using true to avoid duplicate subscriptions.
            DisableEventHandlers(false);
            _cmbOutputMode.Items.Remove(OutputMode.SigmaFailOutput);

            // Make sure strings reflect current language
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is user modified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is user modified; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsUserModified
        {
            // Reading clears the flag, so it reports only changes since the last read. After one
            // edit, the first read returns true and a second read returns false.
            get { var wasModified = _isUserModified; _isUserModified = false; return wasModified; }
            set { _isUserModified = value; }
        }

        private void OnSelectedIndexChanged(Object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        /// <summary>
        /// Applies the chopper rule only when chopper mode is selected and the sender is the pulse
        /// duration control. A duration of 0 unchecks and disables chop-in-learn and forces the
        /// station to 0; any other value re-enables both. Setting the station raises this handler
        /// again, but that call only sets the flag.
        /// </summary>
        private void OnUpDownValueChanged(Object sender, EventArgs e)
        {
            NumericUpDown op = sender as NumericUpDown;
            if (op != null)
            {
                if (_cmbOutputMode.SelectedItem != null && (OutputMode)_cmbOutputMode.SelectedItem == OutputMode.Chopper && (String)op.Tag == "pulseduration")
                {
                    if (op.Value == Decimal.Zero)
                    {
                        _chkChopInLearn.Checked = false;
                        _chkChopInLearn.Enabled = false;
                        _numChopperStation.Value = Decimal.Zero;
                        _numChopperStation.Enabled = false;
                    }
                    else
                    {
                        _chkChopInLearn.Enabled = true;
                        _numChopperStation.Enabled = true;
                    }
                }
            }
            // Every value change marks the controller as user modified, whether or not the chopper
            // rule applied.
            IsUserModified = true;
        }
        private void OnCheckedChanged(Object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        /// <summary>
        /// Passing true detaches, and false attaches, the eight handlers that mark user edits.
        /// OnOutputModeChanged is not one of them.
        /// </summary>
        private void DisableEventHandlers(Boolean disable = true)
        {
            if (disable)
            {
                _chkChopInRun.CheckedChanged -= this.OnCheckedChanged;
                _chkChopInLearn.CheckedChanged -= this.OnCheckedChanged;
                _numPulseDelay.ValueChanged -= this.OnUpDownValueChanged;
                _numPulseDuration.ValueChanged -= this.OnUpDownValueChanged;
                _numChopperStation.ValueChanged -= this.OnUpDownValueChanged;
                _cmbRelayState.SelectedIndexChanged -= this.OnSelectedIndexChanged;
                _cmbOutputMode.SelectedIndexChanged -= this.OnSelectedIndexChanged;
                _cmbAssignedChannel.SelectedIndexChanged -= this.OnSelectedIndexChanged;
            }
            else
            {
                _chkChopInRun.CheckedChanged += this.OnCheckedChanged;
                _chkChopInLearn.CheckedChanged += this.OnCheckedChanged;
                _numPulseDelay.ValueChanged += this.OnUpDownValueChanged;
                _numPulseDuration.ValueChanged += this.OnUpDownValueChanged;
                _numChopperStation.ValueChanged += this.OnUpDownValueChanged;
                _cmbRelayState.SelectedIndexChanged += this.OnSelectedIndexChanged;
                _cmbOutputMode.SelectedIndexChanged += this.OnSelectedIndexChanged;
                _cmbAssignedChannel.SelectedIndexChanged += this.OnSelectedIndexChanged;
            }
        }

        /// <summary>
        /// Enables the four chopper controls only in Chopper mode, then applies the same
        /// zero-duration rule as OnUpDownValueChanged. Example: Chopper with duration 0 leaves
        /// chop-in-run enabled, but chop-in-learn is unchecked and disabled and the station is 0
        /// and disabled. Leaving Chopper mode disables the checkboxes without clearing them, so
        /// UpdateValues still writes their checked state.
        /// </summary>
        private void OnOutputModeChanged(Object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                Boolean isChopperMode = OutputMode.Chopper == (OutputMode)(cmb.SelectedItem);
                _chkChopInLearn.Enabled = isChopperMode;
                _chkChopInRun.Enabled = isChopperMode;
                _lblChopperStation.Enabled = isChopperMode;
                _numChopperStation.Enabled = isChopperMode;

                if (isChopperMode)
                {
                    if (_numPulseDuration.Value == Decimal.Zero)
                    {
                        _chkChopInLearn.Checked = false;
                        _chkChopInLearn.Enabled = false;
                        _numChopperStation.Value = Decimal.Zero;
                        _numChopperStation.Enabled = false;
                    }
                    else
                    {
                        _chkChopInLearn.Enabled = true;
                        _numChopperStation.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the values.
        /// </summary>
        /// <param name="os">The output settings.</param>
        public void LoadValues(IOutputSettings os)
        {
            // When called from another thread, re-enters on the parent's UI thread and returns, so
            // the controls are touched only on that thread.
            if (_parent.InvokeRequired)
            {
                _parent.Invoke(new Action<OutputSettings>(LoadValues), os);
                return;
            }

            try
            {
                // Detaching the handlers keeps the programmatic fills from setting the
                // user-modified flag or running the pulse-duration rule. The finally block
                // reattaches them even if a getter throws. The empty catch discards that
                // exception, leaving the controls only partly loaded.
                DisableEventHandlers(true);

                _os = os;

                ChopOption co = os.GetChopOption(_number);
                // ChopInBoth checks both boxes; any other value outside the three named ones
                // leaves both unchecked.
                _chkChopInLearn.Checked = (co == ChopOption.ChopInLearn || co == ChopOption.ChopInBoth);
                _chkChopInRun.Checked = (co == ChopOption.ChopInRun || co == ChopOption.ChopInBoth);
                // Values go through SetValue because assigning an out-of-range Value to a
                // NumericUpDown throws.
                SetValue(_numChopperStation, os.GetChopStation(_number));
                SetValue(_numPulseDelay, os.GetPulseDelay(_number));
                SetValue(_numPulseDuration, os.GetPulseDuration(_number));
                _cmbAssignedChannel.SelectedItem = os.GetAssignedChannel(_number);
                // The output mode is set after the pulse duration, so OnOutputModeChanged sees the
                // loaded duration when it decides which chopper controls to enable.
                _cmbOutputMode.SelectedItem = os.GetOutputMode(_number);               
                _cmbRelayState.SelectedItem = os.GetRelayState(_number);
            }
            catch { }
            finally
            {
                DisableEventHandlers(false);
            }
        }

        /// <summary>
        /// Updates the values.
        /// </summary>
        public void UpdateValues()
        {
            try
            {
                ChopOption co;
                // Inverse of the mapping in LoadValues: both boxes give ChopInBoth and neither
                // gives None.
                if (_chkChopInLearn.Checked && _chkChopInRun.Checked)
                    co = ChopOption.ChopInBoth;
                else if (_chkChopInLearn.Checked)
                    co = ChopOption.ChopInLearn;
                else if (_chkChopInRun.Checked)
                    co = ChopOption.ChopInRun;
                else
                    co = ChopOption.None;

                _os.SetChopOption(_number, co);
                // The control ranges 0 to 9 and 0 to 1500 keep these casts within the Byte and
                // UInt32 range.
                _os.SetChopStation(_number, (Byte)_numChopperStation.Value);
                _os.SetPulseDelay(_number, (UInt32)_numPulseDelay.Value);
                _os.SetPulseDuration(_number, (UInt32)_numPulseDuration.Value);
                // A null selection skips that setting, so the value already stored for this output
                // stays as it was.
                if (_cmbAssignedChannel.SelectedItem != null)
                    _os.SetAssignedChannel(_number, (AssignedChannel)_cmbAssignedChannel.SelectedItem);
                if (_cmbOutputMode.SelectedItem != null)
                    _os.SetOutputMode(_number, (OutputMode)_cmbOutputMode.SelectedItem);                
                if (_cmbRelayState.SelectedItem != null)
                    _os.SetRelayState(_number, (RelayState)_cmbRelayState.SelectedItem);
            }
            catch { }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="numericCtrl">The numeric control.</param>
        /// <param name="value">The value.</param>
        public static void SetValue(NumericUpDown numericCtrl, Decimal value)
        {
            // Clamps into the control's range before assigning. With a range of 0 to 1500, a value
            // of 2000 gives 1500 and a value of -5 gives 0.
            if (value > numericCtrl.Maximum)
                numericCtrl.Value = numericCtrl.Maximum;
            else if (value < numericCtrl.Minimum)
                numericCtrl.Value = numericCtrl.Minimum;
            else
                numericCtrl.Value = value;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changes.
        /// </summary>
        /// <value><c>true</c> if this instance has changes; otherwise, <c>false</c>.</value>
        public Boolean HasChanges
        {
            // Reads the settings object's own change flag, which is separate from the one-shot
            // IsUserModified flag and is not cleared by reading it.
            get { return _os.Modified; }
        }

        /// <summary>
        /// Translates the control text using the specified resource manager and culture.
        /// </summary>
        /// <param name="resources">The resource manager.</param>
        /// <param name="culture">The culture.</param>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _chkChopInLearn.Text = resources.GetString("set_MI_ChopLearn", culture);
            _chkChopInRun.Text = resources.GetString("IO_OS_ChopInRun");
            // The assigned-channel label uses the same resource key as the input settings screen.
            _lblAssignedChannel.Text = resources.GetString("IO_IS_AssignedChannel");
            _lblChopperStation.Text = resources.GetString("IO_OS_ChopperStation");
            _lblOutputMode.Text = resources.GetString("IO_OS_OutputMode");
            _lblPulseDelay.Text = resources.GetString("IO_OS_PulseDelay");
            _lblPulseDuration.Text = resources.GetString("IO_OS_PulseDuration");
            _lblRelayState.Text = resources.GetString("IO_OS_RelayState");
        }
    }
}
