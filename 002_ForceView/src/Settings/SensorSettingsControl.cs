/*
 * A sensor settings user control that hands loading and reading of values to a
 * SensorSettingsController created in its constructor. The controller's request to log in before
 * clearing calibration is relayed to this control's own event. DisableSensorControls queues the
 * calibration display update onto the UI thread and then stores the calibrated flag on the
 * controller. GetSensorValues reads nine settings back from controller properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace ForceView.Settings
{
    public partial class SensorSettingsControl : System.Windows.Forms.UserControl, IController
    {
        public SensorSettingsController _c;

        public ControllerBase Controller { get { return _c; } }

        public delegate bool LoginToClearCalibration();
        public event LoginToClearCalibration Event_LoginToClearCalibration;

        #region Constructor

        public SensorSettingsControl()
        {
            InitializeComponent();

            _c = new SensorSettingsController(this);
            _c.Event_LoginToClearCalibration += OnLoginToClearCalibration;
        }

        #endregion

        #region Private methods

        private bool OnLoginToClearCalibration()
        {
            // With no subscriber the controller gets false; otherwise the subscriber's answer is
            // passed straight back.
            return Event_LoginToClearCalibration != null && Event_LoginToClearCalibration();
        }

        #endregion

        #region Public methods

        public void LoadSensorValues(IChannelSettings cs)
        {
            _c.LoadValues(cs);
        }

        /// <summary>
        /// Values come straight from the controller's current properties, with no checks here.
        /// </summary>
        public void GetSensorValues(out SensorMode sensorMode, out SensorUnits sensorUnits, out uint sensorRange, out ushort scaleMode, out uint scaledRange,
            out uint inputScale, out InputScaledUnits inputScaleUnits, out uint outputScale, out SensorUnits outputScaleUnits)
        {
            sensorMode = _c.SensorModeSetting;
            sensorUnits = _c.RangeUnitsSetting;
            sensorRange = _c.SensorRangeSetting;
            scaleMode = _c.ScaleMode;
            scaledRange = _c.ScaledRange;
            inputScale = _c.InputScale;
            inputScaleUnits = _c.InputUnits;
            outputScale = _c.OutputScale;
            outputScaleUnits = _c.OutputUnits;
        }

        public void DisableSensorControls(string calibrationDate, int expiryDays, bool isCalibrated = true)
        {
            // BeginInvoke throws without a window handle, so before the handle exists the display
            // is left as is, yet the flag below is still set.
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate()
                    {
                        DateTime calDate;
                        // A date that fails to parse hides the calibration panel and enables the
                        // sensor group whatever isCalibrated says.
                        if (DateTime.TryParse(calibrationDate, out calDate))
                        {
                            _pnlCalData.Text = Program.RM.GetString("Cal_SensCalibrated", ResourceManager.CultureInfo);
                            _lblSensCalibrated.Text = $"{Program.RM.GetString("Cal_CalDate")}: {calibrationDate}";
                            if (expiryDays > 0)
                            {
                                var expiryDate = calDate.AddDays(expiryDays);
                                // TimeSpan.Days truncates toward zero, so 10.5 days remaining
                                // gives 10 + 1 = 11. Three hours past expiry gives 0 + 1 = 1,
                                // still shown as valid. Only at 1.5 days past does it become -1 +
                                // 1 = 0 and read as expired.
                                var daysLeft = (expiryDate - DateTime.Now).Days + 1;
                                if (daysLeft > 0)
                                {
                                    _lblSensCalibrateExpiry.ForeColor = Color.Black;
                                    _lblSensCalibrateExpiry.Text = $"{Program.RM.GetString("Cal_ExpireDate")}: {expiryDate.ToString("yyyy-MM-dd")}{Environment.NewLine}({daysLeft} {Program.RM.GetString("PO_Days")})";
                                }
                                else
                                {
                                    _lblSensCalibrateExpiry.ForeColor = Color.Red;
                                    _lblSensCalibrateExpiry.Text = $"{Program.RM.GetString("Cal_Expired")}: {expiryDate.ToString("yyyy-MM-dd")}";
                                }
                            }
                            // The expiry label is shown only when an expiry period is given.
                            // Calibrated data locks the manual sensor group.
                            _lblSensCalibrateExpiry.Visible = expiryDays > 0;
                            _pnlCalData.Visible = isCalibrated;
                            _grpAdvSens.Enabled = !isCalibrated;
                        }
                        else
                        {
                            _pnlCalData.Visible = false;
                            _grpAdvSens.Enabled = true;
                        }
                    });

            // Runs on the caller's thread right away, so it can take effect before the queued
            // display update.
            _c.IsSensCalibrated = isCalibrated;
        }

        #endregion


    }
}
