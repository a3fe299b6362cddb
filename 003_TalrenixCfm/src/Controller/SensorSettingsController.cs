/*
 * Edits a channel's sensor settings: mode, units, full-scale range, and either a manual scaling
 * range or calibration-based input/output scaling. LoadValues copies a settings object into the
 * controls and UpdateValues writes the controls back; both mirror the values into the public
 * properties. Change handlers mark the form as user-modified, and LoadValues detaches them while
 * it fills the controls so that loading does not count as an edit. The protocol version set during
 * base Setup decides whether the range can be edited and whether kN or mV is offered. The advanced
 * button unlocks the calibration-based group, asking for confirmation and a login when the sensor
 * is already calibrated.
 */
using System;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Controller
{
    public class SensorSettingsController : ControllerBase
    {
        #region fields
        private ComboBox _cbMode;
        private ComboBox _cbScalingUnits;
        private ComboBox _cbUnits;
        private GroupBox _grpAdvSens;
        private Panel _pnlCalData;
        private NumericUpDown _numInputScale;
        private Label _lblMode;
        private Label _lblRange;
        private Label _lblScalingRange;
        private Label _lblScalingUnits;
        private Label _lblUnits;
        private NumericUpDown _numRange;
        private NumericUpDown _numScalingRange;
        private NumericUpDown _numOutputScale;
        private ComboBox _cbInputUnits;
        private ComboBox _cbOutputUnits;
        private Label _lblFSRange;
        private RadioButton _radAdvScaling;
        private RadioButton _radManSensScale;
        private Button _cmdAdvanced;
        #endregion

        /// <summary>
        /// Subscribers return true when the login succeeds; OnAdvanced unlocks the advanced group
        /// only on true.
        /// </summary>
        public delegate bool LoginToClearCalibration();
        public event LoginToClearCalibration Event_LoginToClearCalibration;

        #region Properties
        /// <summary>
        /// Set from outside; when true, unlocking the advanced settings needs confirmation and a
        /// login.
        /// </summary>
        public bool IsSensCalibrated { get; set; }
        /// <summary>
        /// These properties mirror the latest values loaded from or written to a settings object.
        /// </summary>
        public string RangeUnits { get; set; }
        public SensorUnits RangeUnitsSetting { get; set; }
        public SensorMode SensorModeSetting { get; set; }
        public uint SensorRangeSetting { get; set; }
        public ushort ScaleMode { get; set; }
        public uint ScaledRange { get; set; }
        public uint InputScale { get; set; }
        public uint OutputScale { get; set; }
        public InputScaledUnits InputUnits { get; set; }
        public SensorUnits OutputUnits { get; set; }
        public ProtocolVer ProtocolVersion { get; set; }
        #endregion

        public SensorSettingsController(Control parent)
            : base(parent)
        {
            // Ranges are set before any load because SetValue clamps against them; e.g. a scale
            // range of 100 loads as 200.
            _numRange.Minimum = 1;
            _numRange.Maximum = 50000;
            EnumKeyReader.AddComboEnumItems(_cbUnits, typeof(SensorUnits));
            EnumKeyReader.AddComboEnumItems(_cbMode, typeof(SensorMode));
            _numScalingRange.Minimum = 200;
            _numScalingRange.Maximum = 50000;
            _numInputScale.Minimum = .05m;
            _numInputScale.Maximum = 50m;
            _numOutputScale.Minimum = .05m;
            _numOutputScale.Maximum = 50m;

            EnumKeyReader.AddComboEnumItems(_cbOutputUnits, typeof(SensorUnits));
            EnumKeyReader.AddComboEnumItems(_cbInputUnits, typeof(InputScaledUnits));
            EnumKeyReader.AddComboEnumItems(_cbScalingUnits, typeof(SensorUnits));
            // Handlers are attached once here, after the combo boxes are filled.
            DisableEventHandlers(false);

            RangeUnits = "";

            _cmdAdvanced.Click += OnAdvanced;
        }

        /// <summary>
        /// Only a button click can unlock. With a calibrated sensor the user must answer Yes and a
        /// subscriber must return true; with no subscriber the group stays locked. An uncalibrated
        /// sensor unlocks at once. Unlocking hides the calibration-data panel and enables the
        /// advanced group.
        /// </summary>
        private void OnAdvanced(object sender, EventArgs e)
        {
            var ok = false;
            if (sender is Button)
            {
                if (IsSensCalibrated)
                {
                    if (CfmMessages.ClearCalibrationData() == DialogResult.Yes)
                        if (Event_LoginToClearCalibration != null)
                            ok = Event_LoginToClearCalibration();
                }
                else ok = true;
            }
            if (ok)
            {
                _pnlCalData.Visible = false;
                _grpAdvSens.Enabled = true;
            }
        }

        public override string ToString() => CfmOps.RM.GetString("set_SensorSettings");
        /// <summary>
        /// Reading clears the flag: after one edit the first read returns true and the next returns
        /// false until another change.
        /// </summary>
        public bool IsUserModified
        {
            get
            {
                var ret = _isUserModified;
                _isUserModified = false;
                return ret;
            }
            set { _isUserModified = value; }
        }

        private bool _isUserModified;

        #region Event handler methods

        /// <summary>
        /// Shared by all six combo boxes, but it always copies the units combo's selection into
        /// RangeUnits, whichever combo fired.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
            if (_cbUnits.SelectedItem != null)
                RangeUnits = _cbUnits.SelectedItem.ToString();
        }

        private void OnUpDownValueChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        /// <summary>
        /// The default true detaches and false attaches. Attaching twice would add each handler
        /// twice, so calls must alternate: the constructor attaches once, and LoadValues detaches
        /// and then reattaches in finally.
        /// </summary>
        private void DisableEventHandlers(bool disable = true)
        {
            if (disable)
            {
                _numRange.ValueChanged -= OnUpDownValueChanged;
                _cbUnits.SelectedIndexChanged -= OnSelectedIndexChanged;
                _cbMode.SelectedIndexChanged -= OnSelectedIndexChanged;

                _radManSensScale.CheckedChanged -= OnManScalingCheckChanged;
                _radAdvScaling.CheckedChanged -= OnAdvScalingCheckChanged;

                _numScalingRange.ValueChanged -= OnUpDownValueChanged;
                _numInputScale.ValueChanged -= OnUpDownValueChanged;
                _numOutputScale.ValueChanged -= OnUpDownValueChanged;
                _cbScalingUnits.SelectedIndexChanged -= OnSelectedIndexChanged;
                _cbInputUnits.SelectedIndexChanged -= OnSelectedIndexChanged;
                _cbOutputUnits.SelectedIndexChanged -= OnSelectedIndexChanged;
                return;
            }

            _numRange.ValueChanged += OnUpDownValueChanged;
            _cbUnits.SelectedIndexChanged += OnSelectedIndexChanged;
            _cbMode.SelectedIndexChanged += OnSelectedIndexChanged;

            _radManSensScale.CheckedChanged += OnManScalingCheckChanged;
            _radAdvScaling.CheckedChanged += OnAdvScalingCheckChanged;

            _numScalingRange.ValueChanged += OnUpDownValueChanged;
            _numInputScale.ValueChanged += OnUpDownValueChanged;
            _numOutputScale.ValueChanged += OnUpDownValueChanged;
            _cbScalingUnits.SelectedIndexChanged += OnSelectedIndexChanged;
            _cbInputUnits.SelectedIndexChanged += OnSelectedIndexChanged;
            _cbOutputUnits.SelectedIndexChanged += OnSelectedIndexChanged;
        }

        /// <summary>
        /// Enables the manual scaling range and units only while this button is checked. LoadValues
        /// calls it directly, since the handlers are detached at that time.
        /// </summary>
        private void OnManScalingCheckChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null)
            {
                _numScalingRange.Enabled = rb.Checked;
                _cbScalingUnits.Enabled = rb.Checked;
            }
        }

        private void OnAdvScalingCheckChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null)
            {
                _numInputScale.Enabled = rb.Checked;
                _cbInputUnits.Enabled = rb.Checked;
                _numOutputScale.Enabled = rb.Checked;
                _cbOutputUnits.Enabled = rb.Checked;
            }
        }

        #endregion

        #region public methods
        /// <summary>
        /// Handlers are detached first so that setting controls does not mark the form as modified.
        /// The finally block reattaches them even on the early return or an exception.
        /// </summary>
        public override void LoadValues(IChannelSettings cs)
        {
            try
            {
                DisableEventHandlers();

                // Check for empty value
                if (cs.Response == null || cs.Response.Header == null)
                    return;

                _cbMode.SelectedItem = cs.SensorMode;
                _cbUnits.SelectedItem = cs.SensorUnits;
                // From protocol 0x2b on, this label is shown in place of the range box; e.g. range
                // 500 with units kN reads "500 kN".
                _lblFSRange.Text = $"{cs.SensorRange} {cs.SensorUnits}";
                SetValue(_numRange, cs.SensorRange);

                RangeUnitsSetting = cs.SensorUnits;
                SensorModeSetting = cs.SensorMode;
                SensorRangeSetting = cs.SensorRange;

                // ScalingMode 1 selects calibration scaling and 0 selects manual. Any other value
                // checks neither button, and the direct handler calls then disable both sets of
                // controls.
                _radAdvScaling.Checked = cs.ScalingMode == 1;
                OnAdvScalingCheckChanged(_radAdvScaling, null);
                _radManSensScale.Checked = cs.ScalingMode == 0;
                OnManScalingCheckChanged(_radManSensScale, null);

                _cbScalingUnits.SelectedItem = cs.ScaleRangeUnits;
                _cbInputUnits.SelectedItem = cs.InputScaleUnits;
                _cbOutputUnits.SelectedItem = cs.OutputScaleUnits;

                SetValue(_numScalingRange, cs.ScaleRange);
                // Input and output scales are stored in thousandths: 2500 shows as 2.5, and 100000
                // would be 100, clamped to 50.
                SetValue(_numInputScale, Convert.ToDecimal(cs.InputScaleRange) / 1000);
                SetValue(_numOutputScale, Convert.ToDecimal(cs.OutputScaleRange) / 1000);

                ScaleMode = cs.ScalingMode;
                ScaledRange = cs.ScaleRange;
                InputScale = cs.InputScaleRange;
                OutputScale = cs.OutputScaleRange;
                InputUnits = cs.InputScaleUnits;
                OutputUnits = cs.OutputScaleUnits;
            }
            catch (Exception e)
            {
                // Exceptions go to ExceptionThrown instead of reaching the caller.
                TriggerExceptionThrownException(e);
            }
            finally
            {
                DisableEventHandlers(false);
            }
        }

        /// <summary>
        /// Tags are resource keys that the base class turns into text after this runs; the two
        /// range labels share one key.
        /// </summary>
        protected override void SetLabelTags()
        {
            _lblRange.Tag = "set_CS_SensorRange";
            _lblUnits.Tag = "set_CS_DisplayUnits";
            _lblMode.Tag = "set_CS_SensorMode";
            _lblScalingRange.Tag = "set_CS_SensorRange";
            _lblScalingUnits.Tag = "set_CS_SensorUnits";
            _cmdAdvanced.Tag = "set_CS_EditSetting";
            _grpAdvSens.Tag = "set_CS_SensorSetting";
            _radManSensScale.Tag = "set_CS_ManSensSaling";
            _radAdvScaling.Tag = "set_CS_UseSensCalibData";
        }

        /// <summary>
        /// Called from base Setup. From 0x2b on, the range is shown read-only in a label and kN is
        /// removed from the three SensorUnits combos; below it, the range box can be edited and mV
        /// is removed. The input-units combo uses another enum and is not changed.
        /// </summary>
        protected override void Setup(ProtocolVer protocolVersion)
        {
            ProtocolVersion = protocolVersion;
            _numRange.Visible = (ushort)protocolVersion < 0x2b;
            _lblFSRange.Visible = (ushort)protocolVersion >= 0x2b;
            if ((ushort)protocolVersion >= 0x2b)
            {
                _cbUnits.Items.Remove(SensorUnits.kN);
                _cbScalingUnits.Items.Remove(SensorUnits.kN);
                _cbOutputUnits.Items.Remove(SensorUnits.kN);
            }
            else
            {
                _cbUnits.Items.Remove(SensorUnits.mV);
                _cbScalingUnits.Items.Remove(SensorUnits.mV);
                _cbOutputUnits.Items.Remove(SensorUnits.mV);
            }
        }

        /// <summary>
        /// Writes the controls back into the settings object. Combo values are copied only when
        /// something is selected; otherwise the object keeps its value. An exception is forwarded
        /// and leaves any fields already written changed.
        /// </summary>
        public override void UpdateValues(IChannelSettings cs)
        {
            try
            {
                if (_cbMode.SelectedItem != null)
                    cs.SensorMode = (SensorMode)_cbMode.SelectedItem;
                // The range box is hidden from 0x2b on, so only older protocols take the range
                // from it.
                if ((ushort)ProtocolVersion < 0x2b)
                    cs.SensorRange = (uint)_numRange.Value;

                if (_cbUnits.SelectedItem != null)
                    cs.SensorUnits = (SensorUnits)_cbUnits.SelectedItem;

                if (_cbUnits.SelectedItem != null)
                    RangeUnits = _cbUnits.SelectedItem.ToString();

                RangeUnitsSetting = cs.SensorUnits;
                SensorModeSetting = cs.SensorMode;
                SensorRangeSetting = cs.SensorRange;

                cs.ScalingMode = _radAdvScaling.Checked ? (ushort)1 : (ushort)0;
                cs.ScaleRange = (uint)_numScalingRange.Value;
                // Converts back to thousandths, so 2.5 becomes 2500; Convert.ToUInt32 rounds a
                // fractional result to the nearest integer.
                cs.InputScaleRange = Convert.ToUInt32(_numInputScale.Value * 1000);
                cs.OutputScaleRange = Convert.ToUInt32(_numOutputScale.Value * 1000);

                if (_cbScalingUnits.SelectedItem != null)
                    cs.ScaleRangeUnits = (SensorUnits)_cbScalingUnits.SelectedItem;
                if (_cbInputUnits.SelectedItem != null)
                    cs.InputScaleUnits = (InputScaledUnits)_cbInputUnits.SelectedItem;
                if (_cbOutputUnits.SelectedItem != null)
                    cs.OutputScaleUnits = (SensorUnits)_cbOutputUnits.SelectedItem;

                ScaleMode = cs.ScalingMode;
                ScaledRange = cs.ScaleRange;
                InputScale = cs.InputScaleRange;
                OutputScale = cs.OutputScaleRange;
                InputUnits = cs.InputScaleUnits;
                OutputUnits = cs.OutputScaleUnits;
            }
            catch (Exception e)
            {
                TriggerExceptionThrownException(e);
            }
        }
        #endregion
    }
}
