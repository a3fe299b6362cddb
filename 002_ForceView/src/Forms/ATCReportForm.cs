/*
 * Shows a per-channel summary of auto-tolerance results and lets the user accept, restart or
 * export them. The constructor builds one AutoTolerance per channel into a static list, working
 * from each channel's peak and region readings, then fills the shared labels for channel 0.
 * Changing tabs refills the same labels from another list entry. Closing resets every channel's
 * ATC state; Restart also asks the MDI parent to start a new calculation. Advanced packs the
 * static log path and list into one argument string for an external analysis tool, and the save
 * buttons reuse the program's shared save dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;
namespace ForceView.Forms
{
    public class ATCReportForm : Form
    {
        /// <summary>
        /// Replaced by the constructor argument; position i here matches tab index i and entry i of
        /// _channelTols.
        /// </summary>
        private List<ChannelControl> _channelCtrls = new List<ChannelControl>();

        /// <summary>
        /// cfm device settings
        /// </summary>
        private IDeviceSettings _ds;

        /// <summary>
        /// channels parameters
        /// </summary>
        private IChannelSettings[] _cs;


        /// <summary>
        /// Get/Set the name of the log.
        /// </summary>
        public string LogPath
        {
            get { return _atcLogPath; }
            set
            {
                // The setter also writes the static _logPath, because static PackageDataPayload
                // has no instance to read from; the last form to set it wins.
                _atcLogPath = value;
                _logPath = _atcLogPath;
            }
        }
        private string _atcLogPath;

        
        /// <summary>
        /// Model that contains number of channels and other device parameters
        /// </summary>
        private CfmDeviceModel _model;

        /// <summary>
        /// Shared by every instance; read only when building the analysis tool payload.
        /// </summary>
        private static string _logPath;
        private bool _isBasicMode;
        /// <summary>
        /// Multiplier applied to each tolerance before the minimum of 2 and the half-step rounding.
        /// </summary>
        private const float _tolrnce = 1.2f;
        private int _prevTabIndex = -1;

        #region Private Methods

        /// <summary>
        /// Round to half and add
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private float RoundToHalfPlus(float value)
        {
            // Rounds the fractional part up to the next half: 3.2 gives 3.5, 3.7 gives 4.0, and
            // 3.5 or 3.0 stay unchanged. For negative input the cast truncates toward zero, so the
            // fraction is negative, neither branch applies and the value comes back unchanged
            // (-3.2 stays -3.2).
            float valMod = value - (int)value;
            if ((valMod > 0.0) && (valMod < 0.5))
                valMod = 0.5F;
            else if (valMod > 0.5)
                valMod = 1F;
            value = (int)value + valMod;
            return value;
        }

        /// <summary>
        /// Round at .5 only
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private float RoundToHalf(float value)
        {
            // Rounds to the nearest half through decimal: 2.3 becomes 4.6, then 5, then 2.5.
            // Math.Round uses banker's rounding here, so 2.25 becomes 4.5, then 4, then 2.0. A
            // NaN, infinite or very large float throws OverflowException in the decimal cast.
            return (float)(float)(Math.Round(((decimal)value * 2.0M), 0) / 2.0M);
        }


        /// <summary>
        /// Return tolerance value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public float ATC_Tol(float value)
        {
            // Example: 4.1 becomes 4.92, which rounds up to 5.0. An input of 1.0 becomes 1.2 and
            // is raised to the minimum of 2.0.
            float valTol = (float)(value * _tolrnce);
            if (valTol < 2F)
                valTol = 2F;
            valTol = RoundToHalfPlus(valTol);
            return valTol;
        }

        /// <summary>
        /// Return peak tolerance value
        /// </summary>
        /// <param name="valMax"></param>
        /// <param name="valTarget"></param>
        /// <returns></returns>
        public float ATC_TolPeakHi(float valMax, float valTarget)
        {
            float valTol;
            // A zero target returns 0 and skips the floor of 2, which avoids dividing by zero.
            if (valTarget != 0F)
            {
                // calculate percentage
                float value = (float)(((valMax - valTarget) * 100) / valTarget);
                // The excess of max over target is taken as a percentage: max 110 and target 100
                // give 10%, then 12 after the multiplier, then 12.0. Max 101 gives 1.2, which is
                // raised to 2. Any result below 2, negative ones included, becomes 2.
                valTol = (float)(value * _tolrnce);
                if (valTol < 2F)
                    valTol = 2F;
                valTol = RoundToHalfPlus(valTol);
            }
            else
                valTol = 0F;
            return valTol;
        }

        /// <summary>
        /// Return peak tolerance value
        /// </summary>
        /// <param name="valMin"></param>
        /// <param name="valTarget"></param>
        /// <returns></returns>
        public float ATC_TolPeakLo(float valMin, float valTarget)
        {
            float valTol;
            if (valTarget != 0F)
            {
                // calculate percentage
                float value = (float)(((valTarget - valMin) * 100) / valTarget);
                valTol = (float)(value * _tolrnce);
                if (valTol < 2F)
                    valTol = 2F;
                valTol = RoundToHalfPlus(valTol);
            }
            else
                valTol = 0F;
            return valTol;
        }

        /// <summary>
        /// This list is static, so every form instance shares it. UpdateTolValues clears and
        /// rebuilds it in _channelCtrls order, DisplayTols reads it by tab index and
        /// PackageDataPayload serializes it.
        /// </summary>
        private static List<AutoTolerance> _channelTols = new List<AutoTolerance>();

        /// <summary>
        /// One channel's snapshot. Peak max and min are whole numbers taken from the channel.
        /// Region values are the channel readings divided by 10. The Tol properties hold the
        /// computed tolerances.
        /// </summary>
        public class AutoTolerance
        {
            public int PeakMax { get; set; }
            public int PeakMin { get; set; }
            public float RegionHMax { get; set; }
            public float RegionHMin { get; set; }
            public float RegionVMax { get; set; }
            public float RegionVMin { get; set; }
            public float PeakMean { get; set; }
            public float PeakTolU { get; set; }
            public float PeakTolL { get; set; }
            public float RegionHTolU { get; set; }
            public float RegionHTolL { get; set; }
            public float RegionVTolU { get; set; }
            public float RegionVTolL { get; set; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Create a new instance of the ATCReportForm.
        /// </summary>
        public ATCReportForm(List<ChannelControl> channelCtrls)
        {
            // This must run first, because the lines below touch _tabChannels.
            InitializeComponent();

            _channelCtrls = channelCtrls;

            // The device model comes from the first channel, so an empty list throws here.
            _model = channelCtrls[0].CfmChannel.CfmModel;

            _tabChannels.TabPages[0].Tag = "1";
            _tabChannels.TabPages[1].Tag = "2";
            // With a single channel the second page is disposed, which leaves index 0 as the only
            // selectable tab. That keeps DisplayTols inside the one-entry list.
            if (_channelCtrls.Count < 2)
                _tabChannels.TabPages[1].Dispose();

            // Order matters: DisplayTols(0) reads the list that UpdateTolValues has just rebuilt.
            UpdateTolValues();
            DisplayTols(0);
            UpdateSettingsParameters();
            // A saved path overrides the static default, and because the field is static it stays
            // set for later forms.
            if (!string.IsNullOrEmpty(Program.Settings.LogAnalysisAppPath))
                _analysisFilePath = Program.Settings.LogAnalysisAppPath;
        }

        /// <summary>
        /// Hides the peak rows and the V-region rows in both group boxes, leaving the H-region rows
        /// and column headers visible.
        /// </summary>
        private void HideAdvancedControls()
        {
            _lblPeak.Visible = false;
            _lblPeakMin.Visible = false;
            _lblPeakMax.Visible = false;
            _lblUnitMin.Visible = false;
            _lblUnitMax.Visible = false;
            _lblPeak2.Visible = false;
            _lblPeakTolL.Visible = false;
            _lblPeakTolU.Visible = false;
            _lblLoTolPeakPercent.Visible = false;
            _lblUpTolPeakPercent.Visible = false;

            _lblVRegion.Visible = false;
            _lblVRLower.Visible = false;
            _lblVRUpper.Visible = false;
            _lblMinVPercent.Visible = false;
            _lblMaxVPercent.Visible = false;

            _lblVRegion2.Visible = false;
            _lblVRegTolL.Visible = false;
            _lblVRegTolU.Visible = false;
            _lblLoTolVPercent.Visible = false;
            _lblUpTolVPercent.Visible = false;
        }

        /// <summary>
        /// Set tolerance values for tests.
        /// </summary>
        private void UpdateTolValues()
        {
            // Clearing first stops a second form from appending after the previous form's entries
            // in this static list.
            _channelTols.Clear();
            foreach (var cc in _channelCtrls)
            {
                AutoTolerance tol = new AutoTolerance();

                tol.PeakMax = cc.CfmChannel.MaxPeakValue;
                tol.PeakMin = cc.CfmChannel.MinPeakValue;
                // The mean is the reference value for both peak tolerances, which come out as
                // percentages of it.
                tol.PeakMean = cc.CfmChannel.MeanPeakValueATC;

                tol.PeakTolU = ATC_TolPeakHi(tol.PeakMax, tol.PeakMean);
                tol.PeakTolL = ATC_TolPeakLo(tol.PeakMin, tol.PeakMean);

                // Example: a raw reading of 57 gives 5.7, and ATC_Tol turns that into 6.84, then
                // 7.0. Region tolerances are based on the values themselves, not on a mean.
                tol.RegionHMax = (float)(cc.CfmChannel.MaxHRValue / 10f);
                tol.RegionHMin = (float)(cc.CfmChannel.MinHRValue / 10f);
                tol.RegionHTolU = ATC_Tol(tol.RegionHMax);
                tol.RegionHTolL = ATC_Tol(tol.RegionHMin);

                tol.RegionVMax = (float)(cc.CfmChannel.MaxVRValue / 10f);
                tol.RegionVMin = (float)(cc.CfmChannel.MinVRValue / 10f);
                tol.RegionVTolU = ATC_Tol(tol.RegionVMax);
                tol.RegionVTolL = ATC_Tol(tol.RegionVMin);

                _channelTols.Add(tol);
            }
        }

        private void ResetATCTol()
        {
            // Clears the device-side ATC data, zeroes the displayed sample count and resets each
            // channel control's ATC mode.
            foreach (ChannelControl cc in _channelCtrls)
            {
                cc.CfmChannel.ATC_Reset();
                cc.ATCSampleCount = 0;
                cc.ResetModeATC();
            }
        }

        /// <summary>
        /// Handle the Load event of the ATCReportForm form and perform the following:
        ///     - Translate the text of the form's controls based on the Operating
        ///       System's language.
        ///     - Select the first channel tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ATCReportForm_Load(object sender, EventArgs e)
        {
            // Translate queues its work with BeginInvoke, so the captions change after this
            // handler returns.
            Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
            
            // If the index is already 0, SelectedIndexChanged does not fire; the constructor has
            // already shown channel 0.
            _tabChannels.SelectedIndex = 0;
        }

        /// <summary>
        /// Handle the FormClosing event of the form and reset the ATC values
        /// unless the form was closed with OK or Restart.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ATCReportForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // OK and Restart reset before setting their result, so this path only covers other
            // closes such as the title-bar button. Those get a reset and a forced Cancel for the
            // caller.
            if ((DialogResult != DialogResult.OK) && (DialogResult != DialogResult.Retry))
            {
                ResetATCTol();
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Handle the Click event of the _cmdOK button and close the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cmdOK_Click(object sender, EventArgs e)
        {
            // Channels are reset even when the user accepts the results.
            ResetATCTol();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _cmdRestart_Click(object sender, EventArgs e)
        {
            ResetATCTol();
            // The new calculation is requested before this form closes and returns Retry.
            Program.MdiParent.OnAutoTolCalc(null, null);
            DialogResult = DialogResult.Retry;
            Close();
        }
        #endregion


        #region Tab Page Handlers
        /// <summary>
        /// display tol depending on channel tab
        /// </summary>
        private void DisplayTols(int chanIndex)
        {
            // With an empty list the labels keep their designer text. chanIndex must be valid for
            // both _channelCtrls and _channelTols.
            if (_channelTols.Count > 0)
            {
                // The sample count is read live from the control, not from the tolerance snapshot.
                _lblSamples.Text = Program.RM.GetString("ATC_SampleCount") + " = " + _channelCtrls[chanIndex].ATCSampleCount.ToString();
                _lblPeakMax.Text = ((float)_channelTols[chanIndex].PeakMax).ToString("0");
                _lblPeakMin.Text = ((float)_channelTols[chanIndex].PeakMin).ToString("0");
                // Peak min and max are formatted as whole numbers; tolerances and region values
                // get one decimal place.
                _lblPeakTolU.Text = ((float)_channelTols[chanIndex].PeakTolU).ToString("0.0");
                _lblPeakTolL.Text = ((float)_channelTols[chanIndex].PeakTolL).ToString("0.0");

                _lblHRUpper.Text = ((float)_channelTols[chanIndex].RegionHMax).ToString("0.0");
                _lblHRLower.Text = ((float)_channelTols[chanIndex].RegionHMin).ToString("0.0");
                _lblVRUpper.Text = ((float)_channelTols[chanIndex].RegionVMax).ToString("0.0");
                _lblVRLower.Text = ((float)_channelTols[chanIndex].RegionVMin).ToString("0.0");
                _lblHRegTolU.Text = ((float)_channelTols[chanIndex].RegionHTolU).ToString("0.0");
                _lblHRegTolL.Text = ((float)_channelTols[chanIndex].RegionHTolL).ToString("0.0");
                _lblVRegTolU.Text = ((float)_channelTols[chanIndex].RegionVTolU).ToString("0.0");
                _lblVRegTolL.Text = ((float)_channelTols[chanIndex].RegionVTolL).ToString("0.0");
            }
        }

        /// <summary>
        /// Event handler when tab selection change.
        /// Select the current tab page content.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _tabChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabCtrl = sender as TabControl;
            if (tabCtrl != null)
            {
                // The tab index is used directly as the channel index.
                int chanIndex = tabCtrl.SelectedIndex;
                DisplayTols(chanIndex);
                // Records the shown tab; the field is not read anywhere in this form.
                _prevTabIndex = chanIndex;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Perform the auto translation of the controls based on the language set
        /// by the user.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="culture"></param>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // BeginInvoke needs a window handle, which exists by the time Load runs.
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.Text = resources.GetString("ATC_AutoToleranceCalculation");
                _lblTitle.Text = resources.GetString("ATC_BatchFileSummary");
                _lblMaxVal.Text = resources.GetString("ATC_UpperMaximumValue");
                _lblMinVal.Text = resources.GetString("ATC_LowerMaximumValue");

                // Only this caption and the tab captions pass culture explicitly; the others use
                // the resource manager's default.
                _lblPeak.Text = resources.GetString("Hst_TitlePeak", culture).ToUpper();

                _tabChan1.Text = resources.GetString("IO_AssignedChannel1", culture);
                _tabChan2.Text = resources.GetString("IO_AssignedChannel2", culture);

                // The H-region row is labelled with suffix 2 and the V-region row with suffix 1,
                // both using the upper-cased tolerance word.
                _lblHRegion.Text = resources.GetString("ATC_Tolerance").ToUpper() + " 2";
                _lblVRegion.Text = resources.GetString("ATC_Tolerance").ToUpper() + " 1";

                // The second group's row headers copy the first group's headers, so both stay
                // consistent after translation.
                _lblPeak2.Text = _lblPeak.Text;
                _lblHRegion2.Text = _lblHRegion.Text;
                _lblVRegion2.Text = _lblVRegion.Text;
            });
        }
        #endregion

        private static void StartAnalogAnalysisApp()
        {
            string caption = Program.RM.GetString("ATC_LaunchLogAnalysisTool");
            
            try
            {
                // The payload is built before any branch, so OnProcessExited and
                // LocateLogAnalysisApp can reuse the static copy.
                _analysisPayload = PackageDataPayload();

                if (File.Exists(_analysisFilePath))
                {
                    // Matches the process name without extension. When two or more instances are
                    // running, neither branch below acts and nothing is launched.
                    _processes = Process.GetProcessesByName("LogAnalysisTool");

                    //Ensure that the current directory is the application installation folder
                    //(Windows 7 sets the current directory to the user's Documents folder if the app
                    //is launched via the Application Control widget)
                    Directory.SetCurrentDirectory(Application.StartupPath);

                    // With no instance running, the payload becomes the new process's whole
                    // argument string.
                    if (_processes.Length == 0)
                        Process.Start(_analysisFilePath, _analysisPayload);
                    else if (_processes.Length == 1)
                    {
                        /*
                         * If previous version instance is open, tell it to close and, while it is
                         * closed, start a new one passing custom atc data.
                         */
                        _processes[0].EnableRaisingEvents = true;
                        _processes[0].Exited -= new EventHandler(OnProcessExited);
                        // The handler is attached before the close request so the relaunch happens
                        // once the old instance exits; if the tool refuses to close, nothing is
                        // started.
                        _processes[0].Exited += new EventHandler(OnProcessExited);
                        _processes[0].CloseMainWindow();
                    }
                }
                else if (MessageBox.Show(Program.RM.GetString("msg_AnalysisToolNotFound"), caption,
                           MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    LocateLogAnalysisApp();
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a launch error or a directory error, is shown as a warning
                // and the form stays open.
                MessageBox.Show(e.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }                
        }

        private void _cmdAdvanced_Click(object sender, EventArgs e)
        {
            StartAnalogAnalysisApp();
        }

        /// <summary>
        /// Process raises Exited on a thread-pool thread when no synchronizing object is set; this
        /// handler starts the new instance with the stored payload and disposes the old one.
        /// </summary>
        private static void OnProcessExited(object sender, EventArgs e)
        {
            Process process = sender as Process;
            if (process != null)
            {
                Process.Start(_analysisFilePath, _analysisPayload);
                process.Dispose();
            }
        }

        private static string PackageDataPayload()
        {
            // The format is a quoted log path followed by 13 space-separated values per channel:
            // PeakMax, PeakMean, PeakMin, PeakTolU, PeakTolL, HMax, HMin, VMax, VMin, HTolU,
            // HTolL, VTolU, VTolL. Mean comes before min, unlike the class layout. Floats use the
            // current culture, so the decimal separator can be a comma.
            StringBuilder sb = new StringBuilder();

            sb.Append("\"");
            sb.Append(_logPath);
            sb.Append("\"");

            foreach (AutoTolerance tol in _channelTols)
            {
                sb.Append(" ");
                sb.Append(tol.PeakMax.ToString());
                sb.Append(" ");
                sb.Append(tol.PeakMean.ToString());
                sb.Append(" ");
                sb.Append(tol.PeakMin.ToString());
                sb.Append(" ");
                sb.Append(tol.PeakTolU.ToString());
                sb.Append(" ");
                sb.Append(tol.PeakTolL.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionHMax.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionHMin.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionVMax.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionVMin.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionHTolU.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionHTolL.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionVTolU.ToString());
                sb.Append(" ");
                sb.Append(tol.RegionVTolL.ToString());
            }

            return sb.ToString();
        }

        private static void LocateLogAnalysisApp()
        {
            // On OK the chosen path is saved to both the static field and the program settings, so
            // later forms use it too. The tool is started straight away, with no check for a
            // running instance.
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = Program.RM.GetString("ATC_LocateAnalysisTool");
                ofd.Filter = "Executable Files|*.exe";
                ofd.InitialDirectory = Application.StartupPath;
                ofd.Multiselect = false;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    _analysisFilePath = ofd.FileName;
                    Process.Start(_analysisFilePath, _analysisPayload);
                    Program.Settings.LogAnalysisAppPath = _analysisFilePath;                    
                }
            }
        }

        /// <summary>
        /// Refilled on each Advanced launch by a fresh name lookup.
        /// </summary>
        private static Process[] _processes;
        /// <summary>
        /// The default is the LogAnalysis subfolder of the installation directory.
        /// </summary>
        private static string _analysisFilePath = Path.Combine(Application.StartupPath, @"LogAnalysis\LogAnalysisTool.exe");
        /// <summary>
        /// Stays null until the first StartAnalogAnalysisApp call.
        /// </summary>
        private static string _analysisPayload = null;

        /// <summary>
        /// Updates the CFM settings form current settings (as per show).
        /// </summary>
        private void UpdateSettingsParameters()
        {
            // Channels with no stored settings get ChannelSettings.Default.
            _cs = new IChannelSettings[_model.Channels.Count];
            for (int i = 0; i < _model.Channels.Count; i++)
            {
                CfmChannel channel = _model.Channels[i];
                if (channel.Memory.ChannelSettings != null)
                {
                    _cs[i] = channel.Memory.ChannelSettings.Clone();
                }
                else
                {
                    _cs[i] = ChannelSettings.Default;
                }
            }
        }

        #region Save Methods
        /// <summary>
        /// Profile file to disk.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cmdSave_Click(object sender, EventArgs e)
        {
            // Program.SaveFileDialog is shared, so these settings replace whatever another caller
            // set. The dialog result is not checked here.
            Program.SaveFileDialog.Filter = "Profile File|*.profile|CFM Settings File|*.settings";
            // Clearing the name stops an earlier selection from being offered.
            Program.SaveFileDialog.FileName = "";
            Program.SaveFileDialog.InitialDirectory = Program.Settings.ProfileFolder;
            Program.SaveFileDialog.ShowDialog();
        }

        /// <summary>
        /// This function prompts the user to save a copy of the current log file.
        /// </summary>
        private void _cmdSaveLogAs_Click(object sender, EventArgs e)
        {
            // If the log file does not exist, the method does nothing and shows no message.
            string Caption = Program.RM.GetString("ATC_SaveLogAs");
            try
            {
                // check the log file exists
                if (File.Exists(LogPath))
                {
                    // Filter files to save the log as
                    Program.SaveFileDialog.Filter = "ForceView Database|*.fvdb";

                    // Preset the file name for saving the log as
                    Program.SaveFileDialog.FileName = Path.GetFileName(LogPath);

                    // Let the dialog ask before overwriting an existing file.
                    Program.SaveFileDialog.OverwritePrompt = true;

                    // Prompt the user to save the log file as another name
                    // and copy it there if the user hit OK
                    if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Overwriting is allowed because the dialog has already confirmed it.
                        // Copying onto the source file throws, and the catch below reports that.
                        File.Copy(LogPath, Program.SaveFileDialog.FileName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message box is owned by this form, so it stays in front of the dialog.
                MessageBox.Show(this, ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                //Ensure that the current directory is the application installation folder
                //(Windows 7 sets the current directory to the user's Documents folder if the app
                //is launched via the Application Control widget)
                Directory.SetCurrentDirectory(Application.StartupPath);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer container, disposed only on an explicit Dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab pages are only headers, 7 pixels high. Both group boxes sit in the panel beneath
        /// and are shared by every channel, with DisplayTols rewriting their labels. This method
        /// also wires the Click, SelectedIndexChanged, Load and FormClosing handlers; the Advanced
        /// button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATCReportForm));
            this._lblTitle = new System.Windows.Forms.Label();
            this._cmdOK = new System.Windows.Forms.Button();
            this._cmdRestart = new System.Windows.Forms.Button();
            this._tabChannels = new System.Windows.Forms.TabControl();
            this._tabChan1 = new System.Windows.Forms.TabPage();
            this._tabChan2 = new System.Windows.Forms.TabPage();
            this._lblSamples = new System.Windows.Forms.Label();
            this._grpChan1Tol = new System.Windows.Forms.GroupBox();
            this._lblAtcTolL = new System.Windows.Forms.Label();
            this._lblAtcTolU = new System.Windows.Forms.Label();
            this._lblUpTolVPercent = new System.Windows.Forms.Label();
            this._lblUpTolHPercent = new System.Windows.Forms.Label();
            this._lblLoTolVPercent = new System.Windows.Forms.Label();
            this._lblUpTolPeakPercent = new System.Windows.Forms.Label();
            this._lblLoTolHPercent = new System.Windows.Forms.Label();
            this._lblLoTolPeakPercent = new System.Windows.Forms.Label();
            this._lblVRegTolL = new System.Windows.Forms.Label();
            this._lblHRegTolL = new System.Windows.Forms.Label();
            this._lblVRegTolU = new System.Windows.Forms.Label();
            this._lblHRegTolU = new System.Windows.Forms.Label();
            this._lblPeakTolL = new System.Windows.Forms.Label();
            this._lblPeakTolU = new System.Windows.Forms.Label();
            this._lblVRegion2 = new System.Windows.Forms.Label();
            this._lblHRegion2 = new System.Windows.Forms.Label();
            this._lblPeak2 = new System.Windows.Forms.Label();
            this._grpChannel1 = new System.Windows.Forms.GroupBox();
            this._lblMinVal = new System.Windows.Forms.Label();
            this._lblMaxVal = new System.Windows.Forms.Label();
            this._lblMaxVPercent = new System.Windows.Forms.Label();
            this._lblMaxHPercent = new System.Windows.Forms.Label();
            this._lblMinVPercent = new System.Windows.Forms.Label();
            this._lblUnitMin = new System.Windows.Forms.Label();
            this._lblMinHPercent = new System.Windows.Forms.Label();
            this._lblUnitMax = new System.Windows.Forms.Label();
            this._lblVRLower = new System.Windows.Forms.Label();
            this._lblHRLower = new System.Windows.Forms.Label();
            this._lblVRUpper = new System.Windows.Forms.Label();
            this._lblHRUpper = new System.Windows.Forms.Label();
            this._lblPeakMin = new System.Windows.Forms.Label();
            this._lblPeakMax = new System.Windows.Forms.Label();
            this._lblVRegion = new System.Windows.Forms.Label();
            this._lblHRegion = new System.Windows.Forms.Label();
            this._lblPeak = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._cmdAdvanced = new System.Windows.Forms.Button();
            this._cmdSave = new System.Windows.Forms.Button();
            this._cmdSaveLogAs = new System.Windows.Forms.Button();
            this._tabChannels.SuspendLayout();
            this._grpChan1Tol.SuspendLayout();
            this._grpChannel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(26, 31);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(204, 18);
            this._lblTitle.TabIndex = 4;
            this._lblTitle.Text = "ATC Batch File Summary Report";
            // 
            // _cmdOK
            // 
            this._cmdOK.Location = new System.Drawing.Point(543, 70);
            this._cmdOK.Name = "_cmdOK";
            this._cmdOK.Size = new System.Drawing.Size(112, 38);
            this._cmdOK.TabIndex = 5;
            this._cmdOK.Text = "OK";
            this._cmdOK.UseVisualStyleBackColor = true;
            this._cmdOK.Click += new System.EventHandler(this._cmdOK_Click);
            // 
            // _cmdRestart
            // 
            this._cmdRestart.Location = new System.Drawing.Point(543, 114);
            this._cmdRestart.Name = "_cmdRestart";
            this._cmdRestart.Size = new System.Drawing.Size(112, 68);
            this._cmdRestart.TabIndex = 8;
            this._cmdRestart.Text = "Restart ATC Log...";
            this._cmdRestart.UseVisualStyleBackColor = true;
            this._cmdRestart.Click += new System.EventHandler(this._cmdRestart_Click);
            // 
            // _tabChannels
            // 
            this._tabChannels.Controls.Add(this._tabChan1);
            this._tabChannels.Controls.Add(this._tabChan2);
            this._tabChannels.Location = new System.Drawing.Point(29, 75);
            this._tabChannels.Name = "_tabChannels";
            this._tabChannels.SelectedIndex = 0;
            this._tabChannels.Size = new System.Drawing.Size(479, 38);
            this._tabChannels.TabIndex = 12;
            this._tabChannels.SelectedIndexChanged += new System.EventHandler(this._tabChannels_SelectedIndexChanged);
            // 
            // _tabChan1
            // 
            this._tabChan1.BackColor = System.Drawing.Color.SteelBlue;
            this._tabChan1.Location = new System.Drawing.Point(4, 27);
            this._tabChan1.Name = "_tabChan1";
            this._tabChan1.Size = new System.Drawing.Size(471, 7);
            this._tabChan1.TabIndex = 0;
            this._tabChan1.Text = "Channel 1";
            // 
            // _tabChan2
            // 
            this._tabChan2.BackColor = System.Drawing.Color.SteelBlue;
            this._tabChan2.Location = new System.Drawing.Point(4, 27);
            this._tabChan2.Name = "_tabChan2";
            this._tabChan2.Size = new System.Drawing.Size(471, 7);
            this._tabChan2.TabIndex = 1;
            this._tabChan2.Text = "Channel 2";
            // 
            // _lblSamples
            // 
            this._lblSamples.AutoSize = true;
            this._lblSamples.Location = new System.Drawing.Point(313, 31);
            this._lblSamples.Name = "_lblSamples";
            this._lblSamples.Size = new System.Drawing.Size(93, 18);
            this._lblSamples.TabIndex = 14;
            this._lblSamples.Text = "Sample Count:";
            // 
            // _grpChan1Tol
            // 
            this._grpChan1Tol.Controls.Add(this._lblAtcTolL);
            this._grpChan1Tol.Controls.Add(this._lblAtcTolU);
            this._grpChan1Tol.Controls.Add(this._lblUpTolVPercent);
            this._grpChan1Tol.Controls.Add(this._lblUpTolHPercent);
            this._grpChan1Tol.Controls.Add(this._lblLoTolVPercent);
            this._grpChan1Tol.Controls.Add(this._lblUpTolPeakPercent);
            this._grpChan1Tol.Controls.Add(this._lblLoTolHPercent);
            this._grpChan1Tol.Controls.Add(this._lblLoTolPeakPercent);
            this._grpChan1Tol.Controls.Add(this._lblVRegTolL);
            this._grpChan1Tol.Controls.Add(this._lblHRegTolL);
            this._grpChan1Tol.Controls.Add(this._lblVRegTolU);
            this._grpChan1Tol.Controls.Add(this._lblHRegTolU);
            this._grpChan1Tol.Controls.Add(this._lblPeakTolL);
            this._grpChan1Tol.Controls.Add(this._lblPeakTolU);
            this._grpChan1Tol.Controls.Add(this._lblVRegion2);
            this._grpChan1Tol.Controls.Add(this._lblHRegion2);
            this._grpChan1Tol.Controls.Add(this._lblPeak2);
            this._grpChan1Tol.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpChan1Tol.Location = new System.Drawing.Point(14, 192);
            this._grpChan1Tol.Name = "_grpChan1Tol";
            this._grpChan1Tol.Size = new System.Drawing.Size(446, 185);
            this._grpChan1Tol.TabIndex = 13;
            this._grpChan1Tol.TabStop = false;
            // 
            // _lblAtcTolL
            // 
            this._lblAtcTolL.AutoSize = true;
            this._lblAtcTolL.Location = new System.Drawing.Point(96, 25);
            this._lblAtcTolL.Name = "_lblAtcTolL";
            this._lblAtcTolL.Size = new System.Drawing.Size(132, 18);
            this._lblAtcTolL.TabIndex = 6;
            this._lblAtcTolL.Text = "ATC Lower Tolerance";
            // 
            // _lblAtcTolU
            // 
            this._lblAtcTolU.AutoSize = true;
            this._lblAtcTolU.Location = new System.Drawing.Point(288, 24);
            this._lblAtcTolU.Name = "_lblAtcTolU";
            this._lblAtcTolU.Size = new System.Drawing.Size(131, 18);
            this._lblAtcTolU.TabIndex = 5;
            this._lblAtcTolU.Text = "ATC Upper Tolerance";
            // 
            // _lblUpTolVPercent
            // 
            this._lblUpTolVPercent.AutoSize = true;
            this._lblUpTolVPercent.Location = new System.Drawing.Point(409, 131);
            this._lblUpTolVPercent.Name = "_lblUpTolVPercent";
            this._lblUpTolVPercent.Size = new System.Drawing.Size(16, 18);
            this._lblUpTolVPercent.TabIndex = 3;
            this._lblUpTolVPercent.Text = "%";
            // 
            // _lblUpTolHPercent
            // 
            this._lblUpTolHPercent.AutoSize = true;
            this._lblUpTolHPercent.Location = new System.Drawing.Point(409, 98);
            this._lblUpTolHPercent.Name = "_lblUpTolHPercent";
            this._lblUpTolHPercent.Size = new System.Drawing.Size(16, 18);
            this._lblUpTolHPercent.TabIndex = 3;
            this._lblUpTolHPercent.Text = "%";
            // 
            // _lblLoTolVPercent
            // 
            this._lblLoTolVPercent.AutoSize = true;
            this._lblLoTolVPercent.Location = new System.Drawing.Point(220, 131);
            this._lblLoTolVPercent.Name = "_lblLoTolVPercent";
            this._lblLoTolVPercent.Size = new System.Drawing.Size(16, 18);
            this._lblLoTolVPercent.TabIndex = 3;
            this._lblLoTolVPercent.Text = "%";
            // 
            // _lblUpTolPeakPercent
            // 
            this._lblUpTolPeakPercent.AutoSize = true;
            this._lblUpTolPeakPercent.Location = new System.Drawing.Point(409, 64);
            this._lblUpTolPeakPercent.Name = "_lblUpTolPeakPercent";
            this._lblUpTolPeakPercent.Size = new System.Drawing.Size(16, 18);
            this._lblUpTolPeakPercent.TabIndex = 3;
            this._lblUpTolPeakPercent.Text = "%";
            // 
            // _lblLoTolHPercent
            // 
            this._lblLoTolHPercent.AutoSize = true;
            this._lblLoTolHPercent.Location = new System.Drawing.Point(220, 98);
            this._lblLoTolHPercent.Name = "_lblLoTolHPercent";
            this._lblLoTolHPercent.Size = new System.Drawing.Size(16, 18);
            this._lblLoTolHPercent.TabIndex = 3;
            this._lblLoTolHPercent.Text = "%";
            // 
            // _lblLoTolPeakPercent
            // 
            this._lblLoTolPeakPercent.AutoSize = true;
            this._lblLoTolPeakPercent.Location = new System.Drawing.Point(220, 64);
            this._lblLoTolPeakPercent.Name = "_lblLoTolPeakPercent";
            this._lblLoTolPeakPercent.Size = new System.Drawing.Size(16, 18);
            this._lblLoTolPeakPercent.TabIndex = 3;
            this._lblLoTolPeakPercent.Text = "%";
            // 
            // _lblVRegTolL
            // 
            this._lblVRegTolL.BackColor = System.Drawing.Color.White;
            this._lblVRegTolL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblVRegTolL.Location = new System.Drawing.Point(113, 131);
            this._lblVRegTolL.Name = "_lblVRegTolL";
            this._lblVRegTolL.Size = new System.Drawing.Size(101, 19);
            this._lblVRegTolL.TabIndex = 2;
            this._lblVRegTolL.Text = "0.0";
            this._lblVRegTolL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHRegTolL
            // 
            this._lblHRegTolL.BackColor = System.Drawing.Color.White;
            this._lblHRegTolL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblHRegTolL.Location = new System.Drawing.Point(113, 97);
            this._lblHRegTolL.Name = "_lblHRegTolL";
            this._lblHRegTolL.Size = new System.Drawing.Size(101, 20);
            this._lblHRegTolL.TabIndex = 2;
            this._lblHRegTolL.Text = "0.0";
            this._lblHRegTolL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblVRegTolU
            // 
            this._lblVRegTolU.BackColor = System.Drawing.Color.White;
            this._lblVRegTolU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblVRegTolU.Location = new System.Drawing.Point(302, 130);
            this._lblVRegTolU.Name = "_lblVRegTolU";
            this._lblVRegTolU.Size = new System.Drawing.Size(101, 19);
            this._lblVRegTolU.TabIndex = 2;
            this._lblVRegTolU.Text = "0.0";
            this._lblVRegTolU.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHRegTolU
            // 
            this._lblHRegTolU.BackColor = System.Drawing.Color.White;
            this._lblHRegTolU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblHRegTolU.Location = new System.Drawing.Point(302, 96);
            this._lblHRegTolU.Name = "_lblHRegTolU";
            this._lblHRegTolU.Size = new System.Drawing.Size(101, 20);
            this._lblHRegTolU.TabIndex = 2;
            this._lblHRegTolU.Text = "0.0";
            this._lblHRegTolU.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPeakTolL
            // 
            this._lblPeakTolL.BackColor = System.Drawing.Color.White;
            this._lblPeakTolL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblPeakTolL.Location = new System.Drawing.Point(113, 63);
            this._lblPeakTolL.Name = "_lblPeakTolL";
            this._lblPeakTolL.Size = new System.Drawing.Size(101, 20);
            this._lblPeakTolL.TabIndex = 2;
            this._lblPeakTolL.Text = "0.0";
            this._lblPeakTolL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPeakTolU
            // 
            this._lblPeakTolU.BackColor = System.Drawing.Color.White;
            this._lblPeakTolU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblPeakTolU.Location = new System.Drawing.Point(302, 62);
            this._lblPeakTolU.Name = "_lblPeakTolU";
            this._lblPeakTolU.Size = new System.Drawing.Size(101, 20);
            this._lblPeakTolU.TabIndex = 2;
            this._lblPeakTolU.Text = "0.0";
            this._lblPeakTolU.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblVRegion2
            // 
            this._lblVRegion2.AutoSize = true;
            this._lblVRegion2.Location = new System.Drawing.Point(8, 132);
            this._lblVRegion2.Name = "_lblVRegion2";
            this._lblVRegion2.Size = new System.Drawing.Size(60, 18);
            this._lblVRegion2.TabIndex = 1;
            this._lblVRegion2.Text = "V-Region";
            // 
            // _lblHRegion2
            // 
            this._lblHRegion2.AutoSize = true;
            this._lblHRegion2.Location = new System.Drawing.Point(8, 98);
            this._lblHRegion2.Name = "_lblHRegion2";
            this._lblHRegion2.Size = new System.Drawing.Size(62, 18);
            this._lblHRegion2.TabIndex = 1;
            this._lblHRegion2.Text = "H-Region";
            // 
            // _lblPeak2
            // 
            this._lblPeak2.AutoSize = true;
            this._lblPeak2.Location = new System.Drawing.Point(8, 64);
            this._lblPeak2.Name = "_lblPeak2";
            this._lblPeak2.Size = new System.Drawing.Size(36, 18);
            this._lblPeak2.TabIndex = 1;
            this._lblPeak2.Text = "Peak";
            // 
            // _grpChannel1
            // 
            this._grpChannel1.Controls.Add(this._lblMinVal);
            this._grpChannel1.Controls.Add(this._lblMaxVal);
            this._grpChannel1.Controls.Add(this._lblMaxVPercent);
            this._grpChannel1.Controls.Add(this._lblMaxHPercent);
            this._grpChannel1.Controls.Add(this._lblMinVPercent);
            this._grpChannel1.Controls.Add(this._lblUnitMin);
            this._grpChannel1.Controls.Add(this._lblMinHPercent);
            this._grpChannel1.Controls.Add(this._lblUnitMax);
            this._grpChannel1.Controls.Add(this._lblVRLower);
            this._grpChannel1.Controls.Add(this._lblHRLower);
            this._grpChannel1.Controls.Add(this._lblVRUpper);
            this._grpChannel1.Controls.Add(this._lblHRUpper);
            this._grpChannel1.Controls.Add(this._lblPeakMin);
            this._grpChannel1.Controls.Add(this._lblPeakMax);
            this._grpChannel1.Controls.Add(this._lblVRegion);
            this._grpChannel1.Controls.Add(this._lblHRegion);
            this._grpChannel1.Controls.Add(this._lblPeak);
            this._grpChannel1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpChannel1.Location = new System.Drawing.Point(14, 3);
            this._grpChannel1.Name = "_grpChannel1";
            this._grpChannel1.Size = new System.Drawing.Size(446, 183);
            this._grpChannel1.TabIndex = 7;
            this._grpChannel1.TabStop = false;
            // 
            // _lblMinVal
            // 
            this._lblMinVal.AutoSize = true;
            this._lblMinVal.Location = new System.Drawing.Point(107, 24);
            this._lblMinVal.Name = "_lblMinVal";
            this._lblMinVal.Size = new System.Drawing.Size(97, 18);
            this._lblMinVal.TabIndex = 4;
            this._lblMinVal.Text = "Minimum Value";
            // 
            // _lblMaxVal
            // 
            this._lblMaxVal.AutoSize = true;
            this._lblMaxVal.Location = new System.Drawing.Point(299, 25);
            this._lblMaxVal.Name = "_lblMaxVal";
            this._lblMaxVal.Size = new System.Drawing.Size(100, 18);
            this._lblMaxVal.TabIndex = 5;
            this._lblMaxVal.Text = "Maximum Value";
            // 
            // _lblMaxVPercent
            // 
            this._lblMaxVPercent.AutoSize = true;
            this._lblMaxVPercent.Location = new System.Drawing.Point(409, 131);
            this._lblMaxVPercent.Name = "_lblMaxVPercent";
            this._lblMaxVPercent.Size = new System.Drawing.Size(16, 18);
            this._lblMaxVPercent.TabIndex = 3;
            this._lblMaxVPercent.Text = "%";
            // 
            // _lblMaxHPercent
            // 
            this._lblMaxHPercent.AutoSize = true;
            this._lblMaxHPercent.Location = new System.Drawing.Point(409, 98);
            this._lblMaxHPercent.Name = "_lblMaxHPercent";
            this._lblMaxHPercent.Size = new System.Drawing.Size(16, 18);
            this._lblMaxHPercent.TabIndex = 3;
            this._lblMaxHPercent.Text = "%";
            // 
            // _lblMinVPercent
            // 
            this._lblMinVPercent.AutoSize = true;
            this._lblMinVPercent.Location = new System.Drawing.Point(220, 131);
            this._lblMinVPercent.Name = "_lblMinVPercent";
            this._lblMinVPercent.Size = new System.Drawing.Size(16, 18);
            this._lblMinVPercent.TabIndex = 3;
            this._lblMinVPercent.Text = "%";
            // 
            // _lblUnitMin
            // 
            this._lblUnitMin.AutoSize = true;
            this._lblUnitMin.Location = new System.Drawing.Point(220, 62);
            this._lblUnitMin.Name = "_lblUnitMin";
            this._lblUnitMin.Size = new System.Drawing.Size(22, 18);
            this._lblUnitMin.TabIndex = 3;
            this._lblUnitMin.Text = "LB";
            // 
            // _lblMinHPercent
            // 
            this._lblMinHPercent.AutoSize = true;
            this._lblMinHPercent.Location = new System.Drawing.Point(220, 98);
            this._lblMinHPercent.Name = "_lblMinHPercent";
            this._lblMinHPercent.Size = new System.Drawing.Size(16, 18);
            this._lblMinHPercent.TabIndex = 3;
            this._lblMinHPercent.Text = "%";
            // 
            // _lblUnitMax
            // 
            this._lblUnitMax.AutoSize = true;
            this._lblUnitMax.Location = new System.Drawing.Point(409, 62);
            this._lblUnitMax.Name = "_lblUnitMax";
            this._lblUnitMax.Size = new System.Drawing.Size(22, 18);
            this._lblUnitMax.TabIndex = 3;
            this._lblUnitMax.Text = "LB";
            // 
            // _lblVRLower
            // 
            this._lblVRLower.BackColor = System.Drawing.Color.White;
            this._lblVRLower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblVRLower.Location = new System.Drawing.Point(113, 130);
            this._lblVRLower.Name = "_lblVRLower";
            this._lblVRLower.Size = new System.Drawing.Size(101, 19);
            this._lblVRLower.TabIndex = 2;
            this._lblVRLower.Text = "0.0";
            this._lblVRLower.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHRLower
            // 
            this._lblHRLower.BackColor = System.Drawing.Color.White;
            this._lblHRLower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblHRLower.Location = new System.Drawing.Point(113, 96);
            this._lblHRLower.Name = "_lblHRLower";
            this._lblHRLower.Size = new System.Drawing.Size(101, 20);
            this._lblHRLower.TabIndex = 2;
            this._lblHRLower.Text = "0.0";
            this._lblHRLower.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblVRUpper
            // 
            this._lblVRUpper.BackColor = System.Drawing.Color.White;
            this._lblVRUpper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblVRUpper.Location = new System.Drawing.Point(302, 131);
            this._lblVRUpper.Name = "_lblVRUpper";
            this._lblVRUpper.Size = new System.Drawing.Size(101, 19);
            this._lblVRUpper.TabIndex = 2;
            this._lblVRUpper.Text = "0.0";
            this._lblVRUpper.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHRUpper
            // 
            this._lblHRUpper.BackColor = System.Drawing.Color.White;
            this._lblHRUpper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblHRUpper.Location = new System.Drawing.Point(302, 97);
            this._lblHRUpper.Name = "_lblHRUpper";
            this._lblHRUpper.Size = new System.Drawing.Size(101, 20);
            this._lblHRUpper.TabIndex = 2;
            this._lblHRUpper.Text = "0.0";
            this._lblHRUpper.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPeakMin
            // 
            this._lblPeakMin.BackColor = System.Drawing.Color.White;
            this._lblPeakMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblPeakMin.Location = new System.Drawing.Point(113, 62);
            this._lblPeakMin.Name = "_lblPeakMin";
            this._lblPeakMin.Size = new System.Drawing.Size(101, 20);
            this._lblPeakMin.TabIndex = 2;
            this._lblPeakMin.Text = "0.0";
            this._lblPeakMin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPeakMax
            // 
            this._lblPeakMax.BackColor = System.Drawing.Color.White;
            this._lblPeakMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblPeakMax.Location = new System.Drawing.Point(302, 63);
            this._lblPeakMax.Name = "_lblPeakMax";
            this._lblPeakMax.Size = new System.Drawing.Size(101, 20);
            this._lblPeakMax.TabIndex = 2;
            this._lblPeakMax.Text = "0.0";
            this._lblPeakMax.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblVRegion
            // 
            this._lblVRegion.AutoSize = true;
            this._lblVRegion.Location = new System.Drawing.Point(8, 131);
            this._lblVRegion.Name = "_lblVRegion";
            this._lblVRegion.Size = new System.Drawing.Size(60, 18);
            this._lblVRegion.TabIndex = 1;
            this._lblVRegion.Text = "V-Region";
            // 
            // _lblHRegion
            // 
            this._lblHRegion.AutoSize = true;
            this._lblHRegion.Location = new System.Drawing.Point(8, 97);
            this._lblHRegion.Name = "_lblHRegion";
            this._lblHRegion.Size = new System.Drawing.Size(62, 18);
            this._lblHRegion.TabIndex = 1;
            this._lblHRegion.Text = "H-Region";
            // 
            // _lblPeak
            // 
            this._lblPeak.AutoSize = true;
            this._lblPeak.Location = new System.Drawing.Point(8, 63);
            this._lblPeak.Name = "_lblPeak";
            this._lblPeak.Size = new System.Drawing.Size(36, 18);
            this._lblPeak.TabIndex = 1;
            this._lblPeak.Text = "Peak";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this._grpChan1Tol);
            this.panel1.Controls.Add(this._grpChannel1);
            this.panel1.Location = new System.Drawing.Point(29, 110);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(477, 386);
            this.panel1.TabIndex = 15;
            // 
            // _cmdAdvanced
            // 
            this._cmdAdvanced.Location = new System.Drawing.Point(543, 210);
            this._cmdAdvanced.Name = "_cmdAdvanced";
            this._cmdAdvanced.Size = new System.Drawing.Size(112, 38);
            this._cmdAdvanced.TabIndex = 16;
            this._cmdAdvanced.Text = "Advanced...";
            this._cmdAdvanced.UseVisualStyleBackColor = true;
            this._cmdAdvanced.Visible = false;
            this._cmdAdvanced.Click += new System.EventHandler(this._cmdAdvanced_Click);
            // 
            // _cmdSave
            // 
            this._cmdSave.Location = new System.Drawing.Point(184, 502);
            this._cmdSave.Name = "_cmdSave";
            this._cmdSave.Size = new System.Drawing.Size(158, 35);
            this._cmdSave.TabIndex = 17;
            this._cmdSave.Text = "Save Part Profile...";
            this._cmdSave.UseVisualStyleBackColor = true;
            this._cmdSave.Click += new System.EventHandler(this._cmdSave_Click);
            // 
            // _cmdSaveLogAs
            // 
            this._cmdSaveLogAs.Location = new System.Drawing.Point(348, 502);
            this._cmdSaveLogAs.Name = "_cmdSaveLogAs";
            this._cmdSaveLogAs.Size = new System.Drawing.Size(158, 35);
            this._cmdSaveLogAs.TabIndex = 18;
            this._cmdSaveLogAs.Text = "Save ATC Log As...";
            this._cmdSaveLogAs.UseVisualStyleBackColor = true;
            this._cmdSaveLogAs.Click += new System.EventHandler(this._cmdSaveLogAs_Click);
            // 
            // ATCReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(691, 562);
            this.Controls.Add(this._cmdSaveLogAs);
            this.Controls.Add(this._cmdSave);
            this.Controls.Add(this._cmdAdvanced);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._lblSamples);
            this.Controls.Add(this._tabChannels);
            this.Controls.Add(this._cmdRestart);
            this.Controls.Add(this._cmdOK);
            this.Controls.Add(this._lblTitle);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ATCReportForm";
            this.Text = "Auto Tolerance Calculation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ATCReportForm_FormClosing);
            this.Load += new System.EventHandler(this.ATCReportForm_Load);
            this._tabChannels.ResumeLayout(false);
            this._grpChan1Tol.ResumeLayout(false);
            this._grpChan1Tol.PerformLayout();
            this._grpChannel1.ResumeLayout(false);
            this._grpChannel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _lblTitle;
        private System.Windows.Forms.Button _cmdOK;
        private System.Windows.Forms.Button _cmdRestart;
        /// <summary>
        /// Its tabs select which _channelTols entry fills the shared labels.
        /// </summary>
        private System.Windows.Forms.TabControl _tabChannels;
        private System.Windows.Forms.TabPage _tabChan1;
        /// <summary>
        /// Shared lower group holding the tolerance values for whichever channel is selected.
        /// </summary>
        private System.Windows.Forms.GroupBox _grpChan1Tol;
        private System.Windows.Forms.Label _lblAtcTolL;
        private System.Windows.Forms.Label _lblAtcTolU;
        private System.Windows.Forms.Label _lblUpTolVPercent;
        private System.Windows.Forms.Label _lblUpTolHPercent;
        private System.Windows.Forms.Label _lblLoTolVPercent;
        private System.Windows.Forms.Label _lblUpTolPeakPercent;
        private System.Windows.Forms.Label _lblLoTolHPercent;
        private System.Windows.Forms.Label _lblLoTolPeakPercent;
        private System.Windows.Forms.Label _lblVRegTolL;
        private System.Windows.Forms.Label _lblHRegTolL;
        private System.Windows.Forms.Label _lblVRegTolU;
        private System.Windows.Forms.Label _lblHRegTolU;
        private System.Windows.Forms.Label _lblPeakTolL;
        private System.Windows.Forms.Label _lblPeakTolU;
        private System.Windows.Forms.Label _lblVRegion2;
        private System.Windows.Forms.Label _lblHRegion2;
        private System.Windows.Forms.Label _lblPeak2;
        /// <summary>
        /// Shared upper group holding the measured min and max values for the selected channel.
        /// </summary>
        private System.Windows.Forms.GroupBox _grpChannel1;
        private System.Windows.Forms.Label _lblMinVal;
        private System.Windows.Forms.Label _lblMaxVal;
        private System.Windows.Forms.Label _lblMaxVPercent;
        private System.Windows.Forms.Label _lblMaxHPercent;
        private System.Windows.Forms.Label _lblMinVPercent;
        private System.Windows.Forms.Label _lblUnitMin;
        private System.Windows.Forms.Label _lblMinHPercent;
        private System.Windows.Forms.Label _lblUnitMax;
        private System.Windows.Forms.Label _lblVRLower;
        private System.Windows.Forms.Label _lblHRLower;
        private System.Windows.Forms.Label _lblVRUpper;
        private System.Windows.Forms.Label _lblHRUpper;
        private System.Windows.Forms.Label _lblPeakMin;
        private System.Windows.Forms.Label _lblPeakMax;
        private System.Windows.Forms.Label _lblVRegion;
        private System.Windows.Forms.Label _lblHRegion;
        private System.Windows.Forms.Label _lblPeak;
        private System.Windows.Forms.TabPage _tabChan2;
        private System.Windows.Forms.Label _lblSamples;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Hidden at design time, so StartAnalogAnalysisApp can be reached only after this button
        /// is made visible.
        /// </summary>
        private System.Windows.Forms.Button _cmdAdvanced;
        private System.Windows.Forms.Button _cmdSave;
        private System.Windows.Forms.Button _cmdSaveLogAs;
    }
}
