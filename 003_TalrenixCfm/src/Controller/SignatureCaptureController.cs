/*
 * Edits a channel's signature-capture trigger settings as a ControllerBase page: duration, filter,
 * pre-trigger, start level, alignment height and slope. LoadValues copies an IChannelSettings into
 * the controls with change handlers detached, so a load does not count as a user edit, and
 * UpdateValues writes the controls back. User edits set a read-once IsUserModified flag, and
 * alignment changes are also raised through ParamUpdateEvent. The start level is shown as a force
 * derived from the sensor range and optional calibration.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.Controller
{
    public class SignatureCaptureController : ControllerBase
    {
        /// <summary>
        /// Ranges are set before change handlers are attached, so any clamping during setup does
        /// not mark the page modified; the handlers are attached last.
        /// </summary>
        public SignatureCaptureController(Control parent)
            : base(parent)
        {
            _numDuration.Minimum = 1;
            _numDuration.Maximum = 20000;
            _numFilter.Minimum = 1;
            _numFilter.Maximum = 10;
            _numPreTrigger.Minimum = 0;
            _numPreTrigger.Maximum = 5000;
            _numStartLevel.Minimum = 1;
            _numStartLevel.Maximum = 80;
            // Attached permanently, unlike the handlers in DisableEventHandlers, so the force
            // label follows the start level even while values are loading.
            _numStartLevel.ValueChanged += OnStartLevelTrigChanged;
            _numAlignment.Minimum = 1;
            _numAlignment.Maximum = 95;

            EnumKeyReader.AddComboEnumItems(_cbEdge, typeof(AlignmentSlope));

            Translate(CfmOps.RM, Utilities.ResourceManager.CultureInfo);

            DisableEventHandlers(false);
        }

        /// <summary>
        /// Read-and-clear: a get returns the flag and resets it. After one edit, the first read
        /// returns true and the next returns false.
        /// </summary>
        public bool IsUserModified
        {
            get
            {
                bool modified = _isUserModified;
                _isUserModified = false;
                return modified;
            }
            set { _isUserModified = value; }
        }

        public bool IsCalibrated { get; set; }
        public int CalibrationSlope { get; set; }
        public int CalibrationIntercept { get; set; }

        /// <summary>
        /// Only the slope combo is affected; the alignment height field keeps its state.
        /// </summary>
        public void EnableAlignmentControl(bool enable = true)
        {
            _cbEdge.Enabled = enable;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                // For SlopePeak the height field and its percent label are hidden; any other slope
                // shows them.
                if (cb.SelectedItem.GetType() == typeof(AlignmentSlope))
                {
                    _numAlignment.Visible = ((AlignmentSlope) cb.SelectedItem != AlignmentSlope.SlopePeak);
                    _lblPercent.Visible = ((AlignmentSlope) cb.SelectedItem != AlignmentSlope.SlopePeak);
                }
            }
            // LoadValues calls this directly while handlers are disabled, so a load refreshes
            // visibility without marking the page modified.
            if (!_evntHndlrsDisabled)
            {
                IsUserModified = true;
            }
        }

        private void OnUpDownValueChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
            NumericUpDown upDown = sender as NumericUpDown;
            // The field whose Tag is "set_SA_Alignment" also pushes its new value through
            // ParamUpdateEvent.
            if (upDown != null && upDown.Tag != null && upDown.Tag.Equals("set_SA_Alignment"))
            {
                ParamUpdateEvent?.Invoke("set_SA_Alignment", upDown.Value);
            }
        }

        /// <summary>
        /// Each call with false adds one more subscription, so calls must alternate. The
        /// constructor enables the handlers once, and LoadValues disables and then re-enables them.
        /// </summary>
        private void DisableEventHandlers(bool disable = true)
        {
            if (disable)
            {
                _numDuration.ValueChanged -= OnUpDownValueChanged;
                _numFilter.ValueChanged -= OnUpDownValueChanged;
                _numPreTrigger.ValueChanged -= OnUpDownValueChanged;
                _numStartLevel.ValueChanged -= OnUpDownValueChanged;
                _numAlignment.ValueChanged -= OnUpDownValueChanged;

                _cbEdge.SelectedIndexChanged -= OnSelectedIndexChanged;
            }
            else
            {
                _numDuration.ValueChanged += OnUpDownValueChanged;
                _numFilter.ValueChanged += OnUpDownValueChanged;
                _numPreTrigger.ValueChanged += OnUpDownValueChanged;
                _numStartLevel.ValueChanged += OnUpDownValueChanged;
                _numAlignment.ValueChanged += OnUpDownValueChanged;

                _cbEdge.SelectedIndexChanged += OnSelectedIndexChanged;
            }

            _evntHndlrsDisabled = disable;
        }

        private void OnStartLevelTrigChanged(object sender, EventArgs e)
        {
            NumericUpDown n = sender as NumericUpDown;
            if (n != null)
            {
                UpdateStartTrigForce(n.Value);
            }
        }

        private void UpdateStartTrigForce(decimal trigStart)
        {
            // The start level is a percentage of SensorRange. When calibrated, CalibrationSlope is
            // scaled by 1/10000 and the intercept is added. Example: range 500 and level 10 give
            // 50; slope 12000 and intercept 5 then give 65, followed by SensorUnits.
            float trigForce = _cs.SensorRange*(float) trigStart/100.0f;
            float newTrigForce = IsCalibrated ? trigForce*CalibrationSlope/10000 + CalibrationIntercept : trigForce;
            _lblTrigForce.Text = $"({newTrigForce:0} {_cs.SensorUnits})";
        }

        public override string ToString()
        {
            return CfmOps.RM.GetString("set_SignatureCapture");
        }

        protected override void Setup(ProductId type)
        {
            
        }

        protected override void SetLabelTags()
        {
            
        }

        public override void Translate(Utilities.ResourceManager resources, CultureInfo culture)
        {
            _lblDuration.Text = CfmOps.RM.GetString("set_MI_Duration", culture);
            _lblFilter.Text = CfmOps.RM.GetString("set_SC_Filter");
            _lblPreTrigger.Text = CfmOps.RM.GetString("RT_PreTrigger");
            _lblStartLevel.Text = CfmOps.RM.GetString("set_SC_StartLevel");
            _lblAlignment.Text = CfmOps.RM.GetString("set_SA_Alignment");
            _lblPercentOfRange.Text = "( " + CfmOps.RM.GetString("set_CS_SensorRange") + " % )";
        }

        /// <summary>
        /// Handlers stay detached for the whole load and are reattached in finally, even if a value
        /// throws. _cs is set first because the start-level label reads it.
        /// </summary>
        public override void LoadValues(IChannelSettings cs)
        {
            try
            {
                _cs = cs;
                DisableEventHandlers(true);
                // Channel numbers are one-based in the settings, while _channelID is zero-based.
                _channelID = cs.Channel - 1;
                SetValue(_numDuration,cs.TrigDurationTime);
                SetValue(_numFilter, cs.TrigIntFilter);
                SetValue(_numPreTrigger, cs.TrigPreTrigTime);
                SetValue(_numAlignment, cs.AlignmentHeight);
                SetValue(_numStartLevel, cs.TrigIntStartLevel);
                // Called directly so the force label and the slope-dependent visibility reflect
                // the new settings.
                OnStartLevelTrigChanged(_numStartLevel, null);
                _cbEdge.SelectedItem = cs.AlignmentSlope;
                OnSelectedIndexChanged(_cbEdge, null);
            }
            catch (Exception ex)
            {
                TriggerExceptionThrownException(ex);
            }
            finally
            {
                DisableEventHandlers(false);
            }
        }

        /// <summary>
        /// Decimal values are rounded to whole numbers before being narrowed.
        /// </summary>
        public override void UpdateValues(IChannelSettings cs)
        {
            try
            {
                cs.TrigDurationTime = (uint) Math.Round(_numDuration.Value);
                cs.TrigIntFilter = (ushort) Math.Round(_numFilter.Value);
                cs.TrigPreTrigTime = (uint) Math.Round(_numPreTrigger.Value);
                cs.TrigIntStartLevel = (ushort) Math.Round(_numStartLevel.Value);
                cs.AlignmentHeight = (ushort) Math.Round(_numAlignment.Value);
                cs.AlignmentSlope = (AlignmentSlope) _cbEdge.SelectedItem;
                // VRegion4 is raised to at least the alignment height; for example, 40 becomes 50
                // when the height is 50, and a larger VRegion4 is kept.
                if (cs.VRegion4 < cs.AlignmentHeight)
                {
                    cs.VRegion4 = cs.AlignmentHeight;
                }
            }
            catch (Exception ex)
            {
                // Errors go through the base class, and settings assigned before the failure stay
                // updated.
                TriggerExceptionThrownException(ex);
            }
        }

        #region Instance Variables
        private Label _lblFilter, _lblStartLevel, _lblDuration, _lblPreTrigger, _lblAlignment, _lblPercent;
        private Label _lblTrigForce, _lblPercentOfRange;
        private ComboBox _cbEdge;
        private NumericUpDown _numPreTrigger, _numDuration;
        private NumericUpDown _numStartLevel, _numFilter, _numAlignment;
        private Panel _pnl3g;
        /// <summary>
        /// Zero-based channel of the loaded settings.
        /// </summary>
        private int _channelID;
        /// <summary>
        /// Settings from the last LoadValues call, which supply the sensor range and units for the
        /// force label.
        /// </summary>
        private IChannelSettings _cs;
        /// <summary>
        /// Backing flag for IsUserModified.
        /// </summary>
        private bool _isUserModified;
        /// <summary>
        /// True while the change handlers are detached.
        /// </summary>
        private bool _evntHndlrsDisabled;
        #endregion
    }
}
