using System;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Autogen
{
    /// <summary>
    /// The programmer settings, kept in autogen.xml beside the device settings. The controls of
    /// SettingsForm are bound by field name: they show the settings whenever the form appears, OK
    /// takes and saves their values, Defaults puts the defaults into them, Cancel leaves the
    /// settings as they were.
    /// </summary>
    public class SettingsController : XmlSettingsFile
    {
        /// <summary>
        /// Milliseconds between two S records.
        /// </summary>
        public int Pause;

        /// <summary>
        /// Milliseconds to wait for the device's answer.
        /// </summary>
        public int ReceiveTimeout;

        /// <summary>
        /// Milliseconds a send may take.
        /// </summary>
        public int SendTimeout;

        /// <summary>
        /// Milliseconds to wait after the start command (UG) when its answer is not awaited.
        /// </summary>
        public int UgPause;

        /// <summary>
        /// Wait for the device's answer to the start command before sending records.
        /// </summary>
        public bool AutoPower;

        /// <summary>
        /// Send the expert command after the start command, so the boot code is programmed too.
        /// </summary>
        public bool ExpertMode;

        /// <summary>
        /// Show the count of failed records when programming ends.
        /// </summary>
        public bool ShowErrors;

        /// <summary>
        /// Times a record is sent again after the device refused it or did not answer.
        /// </summary>
        public int ErrorRetry;

        /// <summary>
        /// Address the start command to one device number instead of to any device.
        /// </summary>
        public bool AddressEnable;

        private NumericUpDown _numericPause;
        private NumericUpDown _numericReceiveTimeout;
        private NumericUpDown _numericSendTimeout;
        private NumericUpDown _numericUgPause;
        private NumericUpDown _numericErrorRetry;
        private CheckBox _chkAutoPower;
        private CheckBox _chkExpertMode;
        private CheckBox _chkErrors;
        private CheckBox _chkAddressEnable;
        private Button _btnDefaults;
        private Button _btnOK;

        public SettingsController(AutogenNET.SettingsForm form)
            : base(CfmRegistry.DirPath + "autogen.xml")
        {
            // Populate fields using Field name == Control name
            ReflectionCache.SetFields(this, form);
            SetDefaults();
            Reload();
            ShowValues();

            form.VisibleChanged += OnFormVisibleChanged;
            _btnDefaults.Click += OnDefaults;
            _btnOK.Click += OnOK;
        }

        /// <summary>
        /// The values the settings form starts with.
        /// </summary>
        private void SetDefaults()
        {
            Pause = 0;
            ReceiveTimeout = 1000;
            SendTimeout = 2000;
            UgPause = 0;
            AutoPower = false;
            ExpertMode = false;
            ShowErrors = false;
            ErrorRetry = 0;
            AddressEnable = false;
        }

        private void ShowValues()
        {
            SetValue(_numericPause, Pause);
            SetValue(_numericReceiveTimeout, ReceiveTimeout);
            SetValue(_numericSendTimeout, SendTimeout);
            SetValue(_numericUgPause, UgPause);
            SetValue(_numericErrorRetry, ErrorRetry);
            _chkAutoPower.Checked = AutoPower;
            _chkExpertMode.Checked = ExpertMode;
            _chkErrors.Checked = ShowErrors;
            _chkAddressEnable.Checked = AddressEnable;
        }

        /// <summary>
        /// A value outside the control's range (an edited file) is shown as the nearest limit.
        /// </summary>
        private static void SetValue(NumericUpDown n, int value)
        {
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, value));
        }

        private void OnFormVisibleChanged(object sender, EventArgs e)
        {
            // What was edited and cancelled last time is not shown again.
            if (((Control)sender).Visible)
                ShowValues();
        }

        private void OnDefaults(object sender, EventArgs e)
        {
            SetDefaults();
            ShowValues();
            // Only OK keeps them.
            Reload();
        }

        private void OnOK(object sender, EventArgs e)
        {
            Pause = (int)_numericPause.Value;
            ReceiveTimeout = (int)_numericReceiveTimeout.Value;
            SendTimeout = (int)_numericSendTimeout.Value;
            UgPause = (int)_numericUgPause.Value;
            ErrorRetry = (int)_numericErrorRetry.Value;
            AutoPower = _chkAutoPower.Checked;
            ExpertMode = _chkExpertMode.Checked;
            ShowErrors = _chkErrors.Checked;
            AddressEnable = _chkAddressEnable.Checked;
            Save();
        }
    }
}
