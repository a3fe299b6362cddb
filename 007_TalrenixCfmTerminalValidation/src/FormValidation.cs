/*
 * Runs a step-by-step crimp validation in a Windows Forms window. The steps are a learn step, four
 * sample steps for good, empty, missing-strand and insulation crimps, and a report step. Each step
 * is a TermProcess in _listTermProcess at the index of its Process value, and the items of the
 * steps list view mirror that list one to one. Samples come either live, from the parse events of
 * a CfmChannel, or from a log file whose entries reach OnCallValidationViewer and are replayed by
 * class ID; both paths go through ValidateCurveData into the step named by _currentStep. A
 * BackgroundWorker searches CDA weights, compensation factors and region locations for wider
 * separation between good and faulty crimps, and a manual window edits the same values. Both write
 * into ChanSettingsOptimized, refresh the report through PrepareReportData, and can push the
 * settings to the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.TerminalValidation.Controls;
using Talrenix.Cfm.TerminalValidation.Data;
using Talrenix.Cfm.TerminalValidation.Properties;
using Talrenix.Cfm.TerminalValidation.UserCtrls;
using Talrenix.Communications;
using Talrenix.Communications.Logging;
using Talrenix.PcControls;
using Talrenix.Utilities;
using Info = Talrenix.Cfm.TerminalValidation.Validation.Information;

namespace Talrenix.Cfm.TerminalValidation
{
    public partial class FormValidation : Form
    {
        /// <summary>
        /// Signature of LogFileValidationComplete: the log path and the entries left after
        /// OnCallValidationViewer filtered them. The constructor subscribes
        /// OnLogFileValidationComplete, which keeps both for later optimization and for the window
        /// title.
        /// </summary>
        public delegate void LogFileValidated(string path, List<CfmLogEntry> entries);

        /// <summary>
        /// Header of the most recently loaded log. OnCallValidationViewer copies its product,
        /// firmware and version strings into Validation.ApplicationInfo so the report shows where
        /// the data came from.
        /// </summary>
        private LogHeader _logHeader;
        /// <summary>
        /// Step that incoming curves are credited to, and the index used for both _listTermProcess
        /// and _lstViewSteps. OnItemSelectionChanged sets it from the item index,
        /// ValidateLogEntries switches it per entry class, and ProceedNext advances it.
        /// </summary>
        private Process _currentStep;
        /// <summary>
        /// Most recent learn curve seen. ValidateCurveData adds it to LearnCurveATR next to every
        /// accepted run sample, so LearnCurveATR[i] always belongs to CurveResponses[i] in the same
        /// step.
        /// </summary>
        private ICurveResponse _learnCurveAtr;
        /// <summary>
        /// One TermProcess per Process value, built in enum order by CreateProcessResultObjects.
        /// The required counts come from Validation.ApplicationInfo, so the list is rebuilt when
        /// the options change.
        /// </summary>
        private List<TermProcess> _listTermProcess;
        /// <summary>
        /// Per-class peak and CDA statistics for the report. PrepareReportData fills them on a
        /// complete process. The optimizer and both manual recalculations then write the
        /// DataCdaOptimized arrays of the CDA objects, so those paths depend on PrepareReportData
        /// having run first.
        /// </summary>
        private TermProcess.StatsPeak _procStatsPeakGood;
        private TermProcess.StatsPeak _procStatsPeakEmpty;
        private TermProcess.StatsPeak _procStatsPeakInsulate;
        private TermProcess.StatsPeak _procStatsPeakMissing;
        private TermProcess.StatsCda _procStatsCdaGood;
        private TermProcess.StatsCda _procStatsCdaEmpty;
        private TermProcess.StatsCda _procStatsCdaInsulate;
        private TermProcess.StatsCda _procStatsCdaMissing;
        private LearnCfm _ctrlLearn;
        private CrimpsStats _ctrlCrimps;
        private CreateReport _ctrlReport;
        private FormWeightComps _formWeights;
        private string _reportFolder;
        private string _lastLogOpened;
        /// <summary>
        /// True once headroom has been computed from a non-zero learn peak and a non-zero
        /// empty-crimp mean peak. While it is true, UpdateHeadroom keeps the stored value. It is
        /// cleared whenever learn or empty-crimp data changes.
        /// </summary>
        private bool _isHeadRmValid;
        /// <summary>
        /// Set when the options dialog is accepted, so the next file-view PrepareReportData
        /// rebuilds the statistics dialog instead of showing the old one.
        /// </summary>
        private bool _isOptionsChanged;
        /// <summary>
        /// Static, so one progress window serves the form. It is created on the first automatic
        /// optimization, and its FormClosed handler disposes it and sets the field back to null.
        /// </summary>
        private static FormProgress _formProgress;
        private string _version;
        /// <summary>
        /// Static reference to the application-info dialog that the constructor shows;
        /// GetAppInfoDialog returns it.
        /// </summary>
        private static FormAppInfo _appInfoDlg;
        /// <summary>
        /// Set when a process-deviation response has shown its warning, so the very next response
        /// does not show it again.
        /// </summary>
        private bool _isProcDevError;
        /// <summary>
        /// Set by the manual optimizer's revert handler, so the recalculation that follows a revert
        /// does not flag the data as optimized.
        /// </summary>
        private bool _isReverted;

        /// <summary>
        /// Entries of the loaded log after filtering. CollectLogSamplesByClassID and the
        /// region-location searches read them, and an empty list keeps manual optimization disabled
        /// in file view.
        /// </summary>
        private List<CfmLogEntry> _logEntries = new List<CfmLogEntry>();
        private List<TermProcess.StatsPeak> _listStatsPeak = new List<TermProcess.StatsPeak>();
        private List<TermProcess.StatsCda> _listStatsCda = new List<TermProcess.StatsCda>();
        /// <summary>
        /// Holds the single result of the last automatic optimization. RunWorkerCompleted passes
        /// its first item to the report, and TotalValidationReset clears it.
        /// </summary>
        private List<Weights> _listBestWeights = new List<Weights>();
        private int _lastFilterIndex = 1;
        /// <summary>
        /// Runs OnOptimizer_DoWork off the UI thread. The constructor enables progress reports and
        /// cancellation, and FormClosing cancels and disposes it.
        /// </summary>
        private BackgroundWorker _bkgOptimizer = new BackgroundWorker();

        /// <summary>
        /// Invoked when the FormValidation has completed the selected file after the 
        /// 5 step validation process.
        /// </summary>
        public event LogFileValidated LogFileValidationComplete;

        /// <summary>
        /// This event is invoked when the Validation Viewer requested to Restart a new Validation Test.
        /// The recalled file example is to validate the test procedures before releasing to Product Development.
        /// </summary>
        public event EventHandler OpenValidationLogViewer;
        public event EventHandler RestartLogFile;
        public event EventHandler CloseLogFile;

        /// <summary>
        /// FileView when the data comes from a log, LiveView when a channel streams samples. It
        /// decides whether samples are written to the validation log, whether the learn controls
        /// are enabled, whether auto-optimize is allowed, and which manual recalculation path runs.
        /// </summary>
        public ViewState DataViewState { get; set; }
        public string ChanName { get; private set; }
        public CfmChannel Channel { get; private set; }
        public CfmDeviceModel CfmModel { get; private set; }

        /// <summary>
        /// Settings the samples were captured with. In live view they come from the channel memory;
        /// in file view the last class-1 entry sets them.
        /// </summary>
        public IChannelSettings ChanSettings { get; set; }
        /// <summary>
        /// Working copy that automatic and manual optimization edit and that is written to the
        /// device on request. It may be null until first needed; loading a file sets it to the
        /// first entry's settings.
        /// </summary>
        public IChannelSettings ChanSettingsOptimized { get; set; }
        public ForceView.MiniCurveImage MiniCurve { get; private set; }
        public List<ClassObject> ListClassIDs { get; private set; }
        public LogFileStats LogFileStatNumbers { get; private set; }
        public Validation Validation { get; private set; }
        public string LogFilePath { get; private set; }
        public bool IsDataOptimized { get; private set; }
        public bool IsSecurityKeyValid { get; set; }
        /// <summary>
        /// True only while the constructor's application-info dialog is open.
        /// </summary>
        public bool IsAppInfoDlgVisible { get; private set; }

        public static FormAppInfo GetAppInfoDialog() { return _appInfoDlg; }

        /// <summary>
        /// Wires events, asks for validation data in a modal dialog, then builds either a live
        /// setup around cfmChannel or a file-only setup when it is null. If the dialog is cancelled
        /// or returns no data, DialogResult becomes Abort and the rest of the setup is skipped. In
        /// that case the step list, the step controls and the statistics are never created.
        /// </summary>
        public FormValidation(CfmChannel cfmChannel = null)
        {
            InitializeComponent();
            this.FormClosing += OnFormValidation_FormClosing;
            // Version text that Translate, OnLogFileValidationComplete and OnGoLive append to the
            // window title.
            _version = Assembly.GetAssembly(this.GetType()).GetName().Version.ToString();

            // Log entries opened anywhere through CfmOps arrive through this handler. Dispose
            // unsubscribes it, so the event holder no longer references a disposed form.
            CfmOps.CallValidationViewer += OnCallValidationViewer;
            _bkgOptimizer.DoWork += OnOptimizer_DoWork;
            _bkgOptimizer.ProgressChanged += OnOptimizer_ProgressChanged;
            _bkgOptimizer.RunWorkerCompleted += OnOptimizer_RunWorkerCompleted;
            _bkgOptimizer.WorkerSupportsCancellation = true;
            _bkgOptimizer.WorkerReportsProgress = true;
            // The form listens to its own event, so every raise also stores the entries and path
            // and switches the display to the file statistics view.
            LogFileValidationComplete += OnLogFileValidationComplete;

            // A null channel means the form can only view log files.
            DataViewState = (cfmChannel == null) ? ViewState.FileView : ViewState.LiveView;

            // Sets up string lookups only when none exist yet. The culture becomes identifier 9,
            // and if language.db sits beside the executable, a database-backed manager becomes
            // both the singleton and CfmOps.RM.
            if (CfmOps.RM == null)
            {
                ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);

                string dbfile = Path.Combine(Application.StartupPath, "language.db");
                if (File.Exists(dbfile))
                {
                    ResourceManager.Singleton = new DbResourceManager(dbfile);
                    CfmOps.RM = ResourceManager.Singleton;
                }
            }

            // Ensures the Reports folder exists before the dialog's data is given a temporary log
            // path inside it.
            _reportFolder = CreateReportFolder();

            using (var dlg = new FormAppInfo(cfmChannel))
            {
                // Centres the dialog on the screen that holds the mouse pointer: half the screen
                // size minus half the dialog size. The position must be manual for these values to
                // apply.
                Screen screen = Screen.FromPoint(Cursor.Position);
                dlg.StartPosition = FormStartPosition.Manual;
                dlg.Left = screen.Bounds.Left + (screen.Bounds.Width / 2) - (dlg.Width / 2);
                dlg.Top = screen.Bounds.Top + (screen.Bounds.Height / 2) - (dlg.Height / 2);
                dlg.WindowState = FormWindowState.Maximized;
                IsAppInfoDlgVisible = true;
                _appInfoDlg = dlg;
                // Validation stays null when the dialog is cancelled or returns nothing, and that
                // triggers the abort below.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Validation = dlg.GetValidationData();
                    if (Validation != null)
                        Validation.DirLogPath = Path.Combine(_reportFolder, "templogfile.fvdb");
                }
            }
            IsAppInfoDlgVisible = false;

            if (Validation == null)
            {
                this.DialogResult = DialogResult.Abort;
                return;
            }

            // Live view takes the model, settings, class list and name from the channel and
            // subscribes to its poll, connection and parse events. It also hosts the live curve
            // image in the curve panel. CfmChannelCleanup later removes the poll and parse
            // subscriptions.
            if (cfmChannel != null)
            {
                Channel = cfmChannel;
                CfmModel = cfmChannel.CfmModel;
                ChanSettings = cfmChannel.Memory.ChannelSettings;
                ListClassIDs = cfmChannel.GetClassList();
                ChanName = cfmChannel.Registry.Name;
                _lblCheckListTitle.Text = $"{CfmOps.RM.GetString("tmv_Validating")} {ChanName}";
                CfmModel.StatusPoll += CfmModel_StatusPoll;
                CfmModel.ConnectionStateChanged += OnCfmModelConnectionStateChanged;
                cfmChannel.ObjectParsedHappyFace += ObjectParsedHappyFace;
                cfmChannel.ObjectParsedInvoked += ObjectParsedInvoked;
                cfmChannel.ObjectParsed += ObjectParsed;
                MiniCurve = new ForceView.MiniCurveImage(cfmChannel);
                MiniCurve.Dock = DockStyle.Fill;
                MiniCurve.Parent = _pnlImage;
                MiniCurve.Resize += OnMiniCurveResize;
            }

            // The file statistics view starts detached. OnLogFileValidationComplete puts it into
            // the curve panel in place of the live curve, and OnGoLive detaches it again.
            LogFileStatNumbers = new LogFileStats(this);
            LogFileStatNumbers.Dock = DockStyle.Fill;
            LogFileStatNumbers.Parent = null;

            // The step controls are created once and swapped into _pnlCtrls by
            // SetProcessCtrlPanel. Both the learn and the sample control report "proceed" through
            // the same handler, which moves to the next step.
            _ctrlLearn = new LearnCfm(cfmChannel);
            _ctrlLearn.LearnModeSet += OnCtrlLearn_LearnModeSet;
            _ctrlLearn.Proceed += OnCtrl_ProceedNext;
            _ctrlLearn.Dock = DockStyle.Fill;

            _ctrlCrimps = new CrimpsStats();
            _ctrlCrimps.RejectSample += OnCtrlCrimps_RejectSample;
            _ctrlCrimps.ResetSampleCount += OnCtrlCrimps_ResetSampleCount;
            _ctrlCrimps.Proceed += OnCtrl_ProceedNext;
            _ctrlCrimps.Dock = DockStyle.Fill;

            _ctrlReport = new CreateReport(this, Validation);
            _ctrlReport.Dock = DockStyle.Fill;
            _ctrlReport.RestartNewReport += OnRestartNewReport;
            _ctrlReport.CloseLogFile += OnCloseLogFile;

            // Steps must exist before the list view is filled, because CreateProcessListView reads
            // them and selecting item 0 raises OnItemSelectionChanged, which loads that step's
            // panel.
            _listTermProcess = CreateProcessResultObjects();
            CreateProcessListView();

            // Localized texts replace the designer defaults. The statistics labels are then filled
            // once, so they show zeros before any data arrives.
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
            UpdateStats();
        }

        /// <summary>
        /// Closes what belongs to this form: it cancels and disposes the optimizer worker and asks
        /// the manual optimizer and progress windows to close. Those closes are queued with
        /// BeginInvoke, so they run after the current closing message has been handled.
        /// </summary>
        private void OnFormValidation_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bkgOptimizer != null)
            {
                _bkgOptimizer.CancelAsync();
                _bkgOptimizer.Dispose();
            }

            CloseManualOptimizer();
            if (_formProgress != null)
            {
                _formProgress.BeginInvoke((MethodInvoker)delegate
                {
                    _formProgress.Close();
                });
            }
        }

        /// <summary>
        /// Queues a close of the manual optimizer window if one exists. Its FormClosed handler then
        /// disposes it and clears _formWeights.
        /// </summary>
        private void CloseManualOptimizer()
        {
            if (_formWeights != null)
            {
                _formWeights.BeginInvoke((MethodInvoker)delegate
                {
                    _formWeights.Close();
                });
            }
        }

        /// <summary>
        /// Receives entries from an opened log. Entries whose run curve fails
        /// CdaAnalysis.IsSampleValid are dropped, while entries without a run curve are kept. If
        /// nothing remains, a warning is shown and the previous data stays in place.
        /// </summary>
        private void OnCallValidationViewer(List<CfmLogEntry> entries, string logPath, LogHeader logHeader, FormWindowState windowState)
        {
            entries.RemoveAll(x => x.RunCurve != null && !CdaAnalysis.IsSampleValid(x.RunCurve));

            if (entries == null || entries.Count == 0)
            {
                MessageBox.Show("No entries found in log file.", "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataViewState = ViewState.FileView;

            // This is useful when we skip the Terminal Validation steps during first time use.
            _logHeader = logHeader;
            // Only the four crimp steps are reset here. ValidateLogEntries recounts them from the
            // file and sets the learn and report step states itself.
            _listTermProcess[(int)Process.MakeGoodCrimps].Initialize();
            _listTermProcess[(int)Process.MakeEmptyCrimps].Initialize();
            _listTermProcess[(int)Process.MakeMissingStrands].Initialize();
            _listTermProcess[(int)Process.MakeInsulationCrimps].Initialize();

            // Report header values now come from the log rather than from a connected device.
            Validation.ApplicationInfo.CFM_Type = logHeader.ProductID;
            Validation.ApplicationInfo.CFM_FirmwareVer = logHeader.FirmwareVersion;
            // The product string chooses between two version layouts. For the tested product, the
            // report carries its own version, the log export version and this application's
            // entry-assembly version. Any other product gets the logged software version, and the
            // two extra fields are blanked.
            Validation.ApplicationInfo.IsCPM5000 = logHeader.ProductID.Equals("CPM5000");
            if (Validation.ApplicationInfo.IsCPM5000)
            {
                // SWPU-374: to be consistent with the CPM, the report for CPM5000 must have the same format with the CPM version
                // label instead of CFM version
                Validation.ApplicationInfo.CFM_CPM5000Ver = logHeader.CPM5000Version;
                Validation.ApplicationInfo.CFM_LogExportVer = logHeader.LogExportVersion;
                Validation.ApplicationInfo.CFM_SoftwareVer = Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            else
            {
                Validation.ApplicationInfo.CFM_CPM5000Ver = "";
                Validation.ApplicationInfo.CFM_LogExportVer = "";
                Validation.ApplicationInfo.CFM_SoftwareVer = logHeader.SoftwareVersion;
            }
            // Forces UpdateHeadroom, which ValidateLogEntries calls, to recompute headroom from
            // the file's learn peak and empty crimps instead of keeping an older value.
            _isHeadRmValid = false;

            ValidateLogEntries(entries);
            // Raising the event after validation lets OnLogFileValidationComplete keep the entries
            // for optimization and show the file statistics. Optimization results from any earlier
            // data no longer apply, so IsDataOptimized is cleared.
            LogFileValidationComplete?.Invoke(logPath, entries); // Restore the log viewer file mode.
            IsDataOptimized = false;
        }

        /// <summary>
        /// Posts to the UI thread and enables Go Live, and the apply-to-device buttons of any open
        /// optimizer windows, only while the connection state is Open. Nothing happens before the
        /// form has a window handle, since BeginInvoke needs one.
        /// </summary>
        private void OnCfmModelConnectionStateChanged(object sender, ConnectionStateEventArgs value)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    bool connected = value.ConnectionState == ConnectionState.Open;
                    _cmdGoLive.Enabled = connected;
                    if (_formWeights != null)
                        _formWeights.EnableApplyCfm(connected);
                    if (_formProgress != null)
                        _formProgress.EnableApplyCfm(connected);
                });
            }
        }

        /// <summary>
        /// Stores the entries and path at once, so later code can use them before the queued UI
        /// work runs. On the UI thread it replaces the live curve with the file statistics view,
        /// shows the path in the title, and refreshes the step icons and counts.
        /// </summary>
        private void OnLogFileValidationComplete(string path, List<CfmLogEntry> entries)
        {
            _logEntries = entries;
            LogFilePath = path;

            this.BeginInvoke((MethodInvoker)delegate
            {
                if (MiniCurve != null)
                    MiniCurve.Parent = null;
                LogFileStatNumbers.Parent = _pnlImage;
                this.Text = $"{CfmOps.RM.GetString("tmv_TerminalValidationProcess")} {_version} - {path}";
                _grpCurve.Text = CfmOps.RM.GetString("tmv_LogFileSummary");
                UpdateViewStepsImages();
                ShowFileLogStats();
            });
        }

        /// <summary>
        /// Builds found-versus-required counts for the four crimp steps and hands them, with the
        /// steps, to the file statistics view. For example, 48 good samples of 50 required gives
        /// NumGood 48 and ReqGood 50.
        /// </summary>
        private void ShowFileLogStats()
        {
            LogFileRecStats logStat = new LogFileRecStats();
            logStat.NumGood = _listTermProcess[(int)Process.MakeGoodCrimps].TotalSamples;
            logStat.ReqGood = _listTermProcess[(int)Process.MakeGoodCrimps].TotalNeeded;

            logStat.NumEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].TotalSamples;
            logStat.ReqEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].TotalNeeded;

            logStat.NumMissing = _listTermProcess[(int)Process.MakeMissingStrands].TotalSamples;
            logStat.ReqMissing = _listTermProcess[(int)Process.MakeMissingStrands].TotalNeeded;

            logStat.NumInsul = _listTermProcess[(int)Process.MakeInsulationCrimps].TotalSamples;
            logStat.ReqInsul = _listTermProcess[(int)Process.MakeInsulationCrimps].TotalNeeded;

            LogFileStatNumbers.UpdateFileStats(logStat, _listTermProcess);
        }

        /// <summary>
        /// Replays file entries through ValidateCurveData as if they had arrived live. _currentStep
        /// is switched by class ID: 1 good, 5 empty, 3 missing strands, 4 insulation, 0 learn.
        /// Entries with any other ID are skipped and not counted.
        /// </summary>
        private void ValidateLogEntries(List<CfmLogEntry> entries)
        {
            // Get overall headroom based on tolerance len
            float tolGcdaLimit = 0f;

            // File sample counters restart at zero, so loading another log does not add to the old
            // counts.
            _listTermProcess[(int)Process.LearnCFM].TotalFileSamples = 0;
            _listTermProcess[(int)Process.MakeGoodCrimps].TotalFileSamples = 0;
            _listTermProcess[(int)Process.MakeEmptyCrimps].TotalFileSamples = 0;
            _listTermProcess[(int)Process.MakeMissingStrands].TotalFileSamples = 0;
            _listTermProcess[(int)Process.MakeInsulationCrimps].TotalFileSamples = 0;

            ICurveResponse curveLearnResp = null;

            foreach (var entry in entries)
            {
                switch (entry.ClassID)
                {
                    case 1:
                        _currentStep = Process.MakeGoodCrimps;
                        // The limit is stored in tenths: 125 becomes 12.5. Each class-1 entry
                        // overwrites this value and ChanSettings, so the last good entry in the
                        // file decides both.
                        tolGcdaLimit = (float)entry.ChannelSettings.TolGcdaLimit / 10f;
                        ChanSettings = entry.ChannelSettings;
                        break;

                    case 5:
                        _currentStep = Process.MakeEmptyCrimps;
                        // Only the first learn curve found on an empty-crimp entry is kept; it
                        // becomes the learn step's curve after the loop.
                        if (curveLearnResp == null && entry.LearnCurve != null)
                            curveLearnResp = entry.LearnCurve;
                        break;

                    case 3:
                        _currentStep = Process.MakeMissingStrands;
                        break;

                    case 4:
                        _currentStep = Process.MakeInsulationCrimps;
                        break;

                    case 0:
                        _currentStep = Process.LearnCFM;
                        break;

                    default:
                        continue;
                }

                _listTermProcess[(int)_currentStep].TotalFileSamples++;
                // The run curve is preferred. An entry with only a learn curve is validated
                // through that curve, which is how class-0 entries reach the learn branch.
                ICurveResponse cr = (entry.RunCurve != null) ? entry.RunCurve : entry.LearnCurve;
                ValidateCurveData(cr, true);
            }

            // After replay, the learn step is marked complete and the report step becomes current,
            // so UpdateViewStepsImages moves the selection to the report. Optimization starts from
            // the first entry's settings, while headroom uses the limit taken from the last good
            // entry.
            if (entries.Count > 0)
            {
                var termProcessCR = _listTermProcess[(int)Process.CreateReport];
                _listTermProcess[(int)Process.LearnCFM].CurveLearnResp = curveLearnResp;
                _listTermProcess[(int)Process.LearnCFM].IsCurrent = false;
                _listTermProcess[(int)Process.LearnCFM].IsComplete = true;
                termProcessCR.IsCurrent = true;
                _currentStep = Process.CreateReport;
                ChanSettingsOptimized = entries[0].ChannelSettings;
                UpdateHeadroom(tolGcdaLimit);
                // Labels are updated on the UI thread. Go Live appears only when there is a
                // channel to return to, and the Offline flag shows that file data is displayed.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    UpdateStats();
                    _lblLearnPeak.Text = $"{CfmOps.RM.GetString("tmv_LearnPeak")}: {_listTermProcess[(int)Process.LearnCFM].LearnPeak:0}";
                    // Show Go Live button when loading a file.
                    _cmdGoLive.Visible = Channel != null;
                    _lblOffline.Visible = true;
                });
            }
        }

        private void OnCloseLogFile(object sender, EventArgs e)
        {
            this.CloseLogFile?.Invoke(sender, e);
        }

        /// <summary>
        /// Asks first, with No as the default button. Yes closes the form with DialogResult Retry,
        /// so the caller can tell this close apart from Exit (OK) and from an aborted setup
        /// (Abort).
        /// </summary>
        private void OnRestartNewReport(object sender, EventArgs e)
        {
            if (MessageBox.Show("This action will RESET all report data. Would you like to create a new report?", "ForceView3",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Retry;
                this.Close();
            }
        }

        /// <summary>
        /// Replaces designer texts with strings from rm. Only the title lookup passes culture; the
        /// others use the manager's current culture. The tool-strip buttons keep their designer
        /// captions and get localized tooltips only.
        /// </summary>
        private void Translate(ResourceManager rm, CultureInfo culture)
        {
            this.Text = $"{rm.GetString("tmv_TerminalValidationProcess", culture)} {_version}";

            _menuFileOpenLog.Text = rm.GetString("MDI_LogOpen") + "...";
            _menuFileOpenLogCPM.Text = rm.GetString("tmv_OpenLogCPM") + "...";
            _menuFileExit.Text = rm.GetString("MDI_SystemExit");
            _menuSettings.Text = rm.GetString("tmv_Settings");
            _menuSettingsOptions.Text = rm.GetString("RT_Options") + "...";
            _menuOptimize.Text = rm.GetString("tmv_Optimize");
            _menuOptimizeAutoOpt.Text = rm.GetString("tmv_PerformOptimize") + "...";
            _menuOptimizeManual.Text = rm.GetString("tmv_ManualOptimize") + "...";

            _grpCtrlPanel.Text = "";
            _grpCurve.Text = rm.GetString("tmv_TerminalSignature");
            _grpStats.Text = rm.GetString("tmv_Statistics");

            _tsOpenLog.ToolTipText = rm.GetString("MDI_LogOpen") + "...";
            _tsOpenLogCPM.ToolTipText = rm.GetString("tmv_OpenLogCPM") + "...";
            _tsAutoOptimize.ToolTipText = rm.GetString("tmv_PerformOptimize") + "...";
            _tsManualOptimize.ToolTipText = rm.GetString("tmv_ManualOptimize") + "...";
        }

        /// <summary>
        /// Returns the Reports folder under the application start-up folder and creates it when
        /// missing. CreateDirectory would also succeed on an existing folder, so the check only
        /// skips a call.
        /// </summary>
        private string CreateReportFolder()
        {
            string reportFolder = Path.Combine(Application.StartupPath, "Reports");
            if (!Directory.Exists(reportFolder))
                Directory.CreateDirectory(reportFolder);
            return reportFolder;
        }

        /// <summary>
        /// Removes the poll and parse handlers that the constructor added to the channel, so the
        /// channel stops calling into this form; Dispose calls it.
        /// </summary>
        private void CfmChannelCleanup()
        {
            if (Channel == null)
                return;

            Channel.CfmModel.StatusPoll -= CfmModel_StatusPoll;
            Channel.ObjectParsedHappyFace -= ObjectParsedHappyFace;
            Channel.ObjectParsedInvoked -= ObjectParsedInvoked;
            Channel.ObjectParsed -= ObjectParsed;
        }

        /// <summary>
        /// Starting a learn marks the current step as started and not complete, and clears its
        /// learn curve. When that step is the learn step, every other step is reset and the list
        /// rebuilt, because their samples were paired with the previous learn curve.
        /// </summary>
        private void OnCtrlLearn_LearnModeSet(object sender, EventArgs e)
        {
            TermProcess selectedStep = _listTermProcess[(int)_currentStep];
            selectedStep.IsStarted = true;
            selectedStep.IsComplete = false;
            selectedStep.CurveLearnResp = null;


            _ctrlLearn.UpdateStatus(selectedStep);
            if (selectedStep.ProcessStep == Process.LearnCFM)
            {
                foreach (TermProcess process in _listTermProcess)
                {
                    if (process.ProcessStep != Process.LearnCFM)
                    {
                        process.Initialize();
                        _ctrlCrimps.UpdateTotals(process, DataViewState);
                    }
                }
                CreateProcessListView();
            }
        }

        private void OnCtrl_ProceedNext(object sender, EventArgs e)
        {
            ProceedNext();
        }

        /// <summary>
        /// Full reset, used by Go Live and by a process-deviation response. It forgets optimization
        /// results and the optimized settings, reinitializes every step, and refreshes the sample
        /// control's totals for each.
        /// </summary>
        private void TotalValidationReset()
        {
            _listBestWeights.Clear();  // Make sure the best weight of Cda_Sep_Percent and CDA_Sep_Delta stay towards to the process.
            ChanSettingsOptimized = null;

            foreach (var step in _listTermProcess)
            {
                step.Initialize();
                _ctrlCrimps.UpdateTotals(step, DataViewState);
            }
        }

        /// <summary>
        /// Clears the current step's samples but leaves it marked as started, so its icon shows
        /// work in progress. Resetting empty crimps also invalidates headroom, which is computed
        /// from their mean peak.
        /// </summary>
        private void OnCtrlCrimps_ResetSampleCount(object sender, EventArgs e)
        {
            TermProcess selectedStep = _listTermProcess[(int)_currentStep];

            if (_currentStep == Process.MakeEmptyCrimps)
                _isHeadRmValid = false;

            selectedStep.Initialize();
            selectedStep.IsStarted = true;
            _ctrlCrimps.UpdateTotals(selectedStep, DataViewState);
        }

        /// <summary>
        /// Live only. Removes the newest run sample together with its paired learn curve, so the
        /// index pairing holds. It then records a rejection in the validation log with the seventh
        /// class entry and copies that class onto the channel's in-memory record when one exists.
        /// With no samples, only the complete flag and the headroom validity change.
        /// </summary>
        private void OnCtrlCrimps_RejectSample(object sender, EventArgs e)
        {
            if (Channel == null)
                return;
            TermProcess selectedStep = _listTermProcess[(int)_currentStep];
            selectedStep.IsComplete = false;
            if (_currentStep == Process.MakeEmptyCrimps)
                _isHeadRmValid = false;

            // Remove last sample;
            int sampleCount = selectedStep.CurveResponses.Count;
            if (sampleCount > 0)
            {
                selectedStep.LearnCurveATR.RemoveAt(sampleCount - 1);
                selectedStep.CurveResponses.RemoveAt(sampleCount - 1);
                _ctrlCrimps.UpdateTotals(selectedStep, DataViewState);

                // Update the log file to include the rejected sample.
                string comment = "Sample Rejected";
                // The log takes zero-based channel numbers, so the channel's one-based number is
                // reduced by one: channel 1 is written as 0.
                var cobj = ListClassIDs[6];
                this.AppendClassification(comment, (int)cobj.ClassID, cobj.ClassNameEnglish, (byte)(Channel.Number - 1));

                //Update the current in-memory memory record if stream logging is enabled
                if (Channel.MemoryPeek != null)
                {
                    Channel.MemoryPeek.Comment = comment;
                    Channel.MemoryPeek.ClassID = (int)cobj.ClassID;
                    Channel.MemoryPeek.ClassName = cobj.ClassNameEnglish;
                    Channel.MemoryPeek.ClassColor = ClassObject.GetClassColor(cobj.ClassID);
                }
            }
        }

        /// <summary>
        /// Writes to the model's validation log only when one exists, so callers need no check of
        /// their own.
        /// </summary>
        public void AppendClassification(string comment, int classID, string className, byte channel)
        {
            if (CfmModel._logValidation != null)
                CfmModel._logValidation.Append(comment, classID, className, channel);
        }

        private void ObjectParsedHappyFace(object sender, object value)
        {
            ICurveResponse cr = value as ICurveResponse;
            if (cr != null)
                UpdateEmoticon(cr);
        }

        private void UpdateEmoticon(ICurveResponse response)
        {
        }

        /// <summary>
        /// Forwards device-settings responses only when they carry settings with a known product
        /// ID.
        /// </summary>
        private void ObjectParsed(object sender, object value)
        {
            DeviceSettingsResponse dr = value as DeviceSettingsResponse;
            if (dr != null && dr.Settings != null && dr.Settings.ProductID != ProductId.Unknown)
                UpdateDeviceSettings(dr.Settings, Channel.Number);
        }

        /// <summary>
        /// Updates the DeviceSettings
        /// </summary>
        /// <param name="ds">the FXXX settings, FL70, FA70, etc.</param>
        /// <param name="chanNum">The channel these settings apply to (1-4)</param>
        public void UpdateDeviceSettings(IDeviceSettings ds, int chanNum)
        {
            // Called from the parse thread, so it re-posts itself to the UI thread and returns.
            if (InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    UpdateDeviceSettings(ds, chanNum);
                });
                return;
            }
        }

        /// <summary>
        /// Keeps at most one poll-status decorator on the mini curve. All three are removed first,
        /// which is harmless when absent, and then the one matching value is added; any other
        /// status leaves none. The repaint goes to the curve's thread when needed.
        /// </summary>
        private void CfmModel_StatusPoll(object sender, PollStatus value)
        {
            if (MiniCurve == null)
                return;

            MiniCurve.Decorators -= Imaging.CurveDecorators.DrawPollStatusConnectFail;
            MiniCurve.Decorators -= Imaging.CurveDecorators.DrawPollStatusOffline;
            MiniCurve.Decorators -= Imaging.CurveDecorators.DrawPollStatusPollFail;

            switch (value)
            {
                case PollStatus.ConnectFail: MiniCurve.Decorators += Imaging.CurveDecorators.DrawPollStatusConnectFail; break;
                case PollStatus.Offline: MiniCurve.Decorators += Imaging.CurveDecorators.DrawPollStatusOffline; break;
                case PollStatus.PollFail: MiniCurve.Decorators += Imaging.CurveDecorators.DrawPollStatusPollFail; break;
            }

            if (MiniCurve.InvokeRequired)
                MiniCurve.BeginInvoke(new ThreadStart(MiniCurve.Invalidate));
            else
                MiniCurve.Invalidate();
        }

        private void OnMiniCurveResize(object sender, EventArgs e)
        {
            MiniCurve.Invalidate();
        }

        /// <summary>
        /// Live parse handler: feeds the mini curve first, then validates any curve response into
        /// the current step.
        /// </summary>
        internal void ObjectParsedInvoked(object sender, object obj)
        {
            MiniCurve.OnObjectParsed(sender, obj);
            ICurveResponse cr = obj as ICurveResponse;
            if (cr != null)
                ValidateCurveData(cr);
        }

        /// <summary>
        /// Central intake for live and file samples. A process-deviation response resets the whole
        /// validation. Otherwise the learn step tracks the learn state from message index and
        /// device mode. The crimp steps add each valid run response ('4'), paired with the latest
        /// learn response ('5'), until the step's required count is reached.
        /// </summary>
        private void ValidateCurveData(ICurveResponse cr, bool fromFile = false)
        {
            TermProcess termProc = _listTermProcess[(int)_currentStep];

            // Only the first process-deviation response shows the warning. The response right
            // after it, whatever its mode, is processed normally and clears the flag, so a later
            // deviation warns again.
            if (cr.Mode == Protocol.Mode.ProcessDeviation && !_isProcDevError)
            {
                _isProcDevError = true;
                MessageBox.Show(CfmOps.RM.GetString("msg_ProcDevError"), "ForceView3", MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // Deselecting the current item raises OnItemSelectionChanged before the reset.
                // CreateProcessListView below then selects the first step again.
                _lstViewSteps.Items[(int)_currentStep].Selected = false;

                TotalValidationReset();
                _ctrlReport.ClearReportStats();
                _ctrlReport.EnabledReportButton(false);

                UpdateStats();
                CreateProcessListView();
                return;
            }
            _isProcDevError = false;

            switch (_currentStep)
            {
                case Process.LearnCFM:
                    if (cr.MsgIndex == '5' && cr.VrLoc3 > 0)  // Looking for ERROR_EMPTY_CRIMP
                    {
                        termProc.CurveLearnResp = cr;
                        termProc.CurveResponses.Add(cr);
                        termProc.LearnCurveATR.Add(cr);
                        _learnCurveAtr = cr;
                    }

                    // A learn response while not yet complete, or a run response in learn mode,
                    // means learning is in progress. Otherwise the step completes once the device
                    // reports waiting mode after learning was seen. IsStarted is set to the
                    // opposite of IsComplete, giving the warn icon until it is done.
                    if ((cr.MsgIndex == '5' && !termProc.IsComplete) || (cr.MsgIndex == '4' && cr.Mode == Protocol.Mode.Learn))
                    {
                        _ctrlLearn.IsLearnInitialized = true;
                        termProc.IsComplete = false;
                    }
                    else
                        termProc.IsComplete = (cr.Mode == Protocol.Mode.Waiting) && _ctrlLearn.IsLearnInitialized;

                    termProc.IsStarted = !termProc.IsComplete;
                    // This runs on the parse thread, so the control and label updates are posted
                    // to the UI thread.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        _ctrlLearn.UpdateStatus(termProc);
                        if (termProc.IsComplete)
                            _lblLearnPeak.Text = $"{CfmOps.RM.GetString("tmv_LearnPeak")}: {termProc.LearnPeak:0}";
                    });
                    break;

                case Process.MakeGoodCrimps:
                case Process.MakeEmptyCrimps:
                case Process.MakeMissingStrands:
                case Process.MakeInsulationCrimps:
                    // A learn response replaces the curve that following run samples are paired
                    // with, unless the step already has all its samples.
                    if (cr.MsgIndex == '5')
                    {
                        if (termProc.IsComplete)
                            break;
                        _learnCurveAtr = cr;
                    }
                    else if (cr.MsgIndex == '4' && CdaAnalysis.IsSampleValid(cr))
                    {
                        // Count only run samples when it has acquired a learn curve only if it is good.
                        if (!termProc.IsComplete)
                        {
                            IsDataOptimized = false;
                            termProc.CurveResponses.Add(cr);
                            termProc.LearnCurveATR.Add(_learnCurveAtr);
                        }
                        // Completion is checked again on every valid sample. With 50 needed, the
                        // 50th sets IsComplete; later samples are not stored but still refresh the
                        // totals and are still logged.
                        termProc.IsComplete = (termProc.TotalSamples >= termProc.TotalNeeded);
                        termProc.IsStarted = (termProc.TotalSamples > 0) && !termProc.IsComplete;

                        _ctrlCrimps.UpdateTotals(termProc, DataViewState);

                        //Log the sample if in proper modes(and not out of disk space)
                        if (DataViewState == ViewState.LiveView && CfmModel != null && CfmModel._logValidation != null && !CfmModel._logValidation.IsOutOfDiskSpace &&
                             CfmModel.IsTermValidation && CfmModel._logValidation.IsRunning)
                        {
                            ChannelMemory cm = Channel.Memory.Clone() as ChannelMemory;
                            cm.RunCurve = cr;
                            CfmLogEntry logEntry = new CfmLogEntry(CfmModel.Memory, cm);
                            // Class indexes 1, 5, 3 and 4 are the same numbers that
                            // ValidateLogEntries switches on as class IDs. Index 0 is used when no
                            // crimp step matches.
                            var cobj = ListClassIDs[0];
                            switch (_currentStep)
                            {
                                case Process.MakeGoodCrimps: cobj = ListClassIDs[1]; break;
                                case Process.MakeEmptyCrimps: cobj = ListClassIDs[5]; break;
                                case Process.MakeMissingStrands: cobj = ListClassIDs[3]; break;
                                case Process.MakeInsulationCrimps: cobj = ListClassIDs[4]; break;
                            }

                            logEntry.ClassID = (int)cobj.ClassID;
                            logEntry.ClassName = cobj.ClassNameEnglish;
                            logEntry.ChannelName = ChanName;
                            logEntry.PartNumber = Validation.ApplicationInfo.Cable_CustPartNo;
                            CfmModel._logValidation.Append(logEntry);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the list view items of each step.
        /// </summary>
        private void CreateProcessListView()
        {

            // Rebuilds the items in list order, so item.Index equals the Process value cast to
            // int. Selecting item 0 raises OnItemSelectionChanged, which loads the learn step's
            // panel. BeginUpdate and EndUpdate suppress repainting while items change.
            _lstViewSteps.BeginUpdate();
            _lstViewSteps.Items.Clear();

            foreach (var process in _listTermProcess)
            {
                ListViewItem item = new ListViewItem(process.ToString())
                {
                    IndentCount = 1,
                    Tag = process,
                };
                item.ImageIndex = GetImageIndex(process);
                _lstViewSteps.Items.Add(item);
            }

            if (_lstViewSteps.Items.Count > 0)
                _lstViewSteps.Items[0].Selected = true;

            _lstViewSteps.EndUpdate();
        }

        /// <summary>
        /// Maps step state to _imageListSmall positions set in the designer: 3 arrow, 2 valid, 1
        /// warn, 4 bullet. Current comes first, then complete, then started, so a completed step
        /// that is selected still shows the arrow. A null step gives -1, which shows no image.
        /// </summary>
        private int GetImageIndex(TermProcess process)
        {
            if (process == null)
                return -1;

            if (process.IsCurrent)
                return 3;   // arrow
            if (process.IsComplete)
                return 2;   // valid
            if (process.IsStarted)
                return 1;   // warn

            return 4;       // bullet
        }

        /// <summary>
        /// Creates one step per Process value, from LearnCFM through CreateReport. The crimp steps
        /// take their required counts from ApplicationInfo: CountsGood 50 gives a detail line of
        /// the localized "make", "50" and "good crimps" words.
        /// </summary>
        private List<TermProcess> CreateProcessResultObjects()
        {
            List<TermProcess> result = new List<TermProcess>();
            for (Process step = Process.LearnCFM; step <= Process.CreateReport; step++)
            {
                TermProcess process = new TermProcess(step);
                switch (step)
                {
                    case Process.LearnCFM:
                        process.Title = CfmOps.RM.GetString("tmv_CFMLearn");
                        process.StepDetail = CfmOps.RM.GetString("tmv_SetupTeachCfm");
                        break;

                    case Process.MakeGoodCrimps:
                        process.TotalNeeded = Validation.ApplicationInfo.CountsGood;
                        string goodCrimp = CfmOps.RM.GetString("tmv_GoodCrimps");
                        string make = CfmOps.RM.GetString("tmv_Make");
                        process.Title = $"{make} {goodCrimp}";
                        process.StepDetail = $"{make} {process.TotalNeeded} {goodCrimp}.";
                        break;

                    case Process.MakeEmptyCrimps:
                        process.TotalNeeded = Validation.ApplicationInfo.CountsEmpty;
                        string emptyCrimp = CfmOps.RM.GetString("tmv_EmptyCrimps");
                        make = CfmOps.RM.GetString("tmv_Make");
                        process.Title = $"{make} {emptyCrimp}";
                        process.StepDetail = $"{make} {process.TotalNeeded} {emptyCrimp}.";
                        break;

                    case Process.MakeMissingStrands:
                        process.TotalNeeded = Validation.ApplicationInfo.CountsMissing;
                        string missingCrimp = CfmOps.RM.GetString("tmv_MissingCrimps");
                        make = CfmOps.RM.GetString("tmv_Make");
                        process.Title = $"{make} {missingCrimp}";
                        process.StepDetail = $"{make} {process.TotalNeeded} {missingCrimp}.";
                        break;

                    case Process.MakeInsulationCrimps:
                        process.TotalNeeded = Validation.ApplicationInfo.CountsInsul;
                        string insulCrimps = CfmOps.RM.GetString("tmv_InsulCrimps");
                        make = CfmOps.RM.GetString("tmv_Make");
                        process.Title = $"{make} {insulCrimps}";
                        process.StepDetail = $"{make} {process.TotalNeeded} {insulCrimps}.";
                        break;

                    case Process.CreateReport:
                        process.Title = CfmOps.RM.GetString("tmv_CreateReport");
                        process.StepDetail = CfmOps.RM.GetString("tmv_ViewReport");
                        break;
                }
                result.Add(process);
            }
            return result;
        }

        /// <summary>
        /// Shows the step's title and instruction, then swaps in its control. The optimize menus
        /// are disabled first and re-enabled only on the report step once every step is complete.
        /// The report case computes statistics, optionally from the optimized CDA arrays.
        /// </summary>
        private void SetProcessCtrlPanel(TermProcess process, bool useOptimizedCDA = false, bool isManualUpdate = false)
        {
            // Update the step instruction on top of control panel.
            _lblInstructTitle.Text = process.Title;
            _lblInstructSub.Text = process.StepDetail;
            // The arrow icon appears only when there is instruction text to point at.
            _picArrowDetail.Visible = !String.IsNullOrWhiteSpace(process.StepDetail);

            // Update the step process panel interface.
            _pnlCtrls.Controls.Clear();
            OptimizeMenuEnable(false);
            switch (_currentStep)
            {
                case Process.CreateReport:
                    PrepareReportData(process, useOptimizedCDA, isManualUpdate);
                    _pnlCtrls.Controls.Add(_ctrlReport);
                    _ctrlReport.Dock = DockStyle.Fill;
                    OptimizeMenuEnable(IsProcessComplete());
                    break;

                case Process.LearnCFM:
                    _ctrlCrimps.LoadImage(process);
                    _ctrlLearn.UpdateStatus(process);
                    _ctrlLearn.EnableControls(DataViewState == ViewState.LiveView);
                    _pnlCtrls.Controls.Add(_ctrlLearn);
                    _ctrlLearn.Dock = DockStyle.Fill;
                    break;

                case Process.MakeEmptyCrimps:
                case Process.MakeGoodCrimps:
                case Process.MakeMissingStrands:
                case Process.MakeInsulationCrimps:
                    _cmdRestartTest.Visible = false;
                    _ctrlCrimps.LoadImage(process);
                    _ctrlCrimps.UpdateTotals(process, DataViewState);
                    _pnlCtrls.Controls.Add(_ctrlCrimps);
                    _ctrlCrimps.Dock = DockStyle.Fill;
                    break;
            }
        }

        private void OptimizeMenuEnable(bool enable = true)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    OptimizeMenuEnable(enable);
                });
                return;
            }
            // Manual optimization needs enable and a valid security key; automatic optimization
            // also needs file view. With bool operands, & gives the same result as && here, only
            // without short-circuiting.
            _menuOptimizeManual.Enabled = enable && IsSecurityKeyValid;
            _tsManualOptimize.Enabled = enable && IsSecurityKeyValid;

            _menuOptimizeAutoOpt.Enabled = (DataViewState == ViewState.FileView) & enable && IsSecurityKeyValid;
            _tsAutoOptimize.Enabled = (DataViewState == ViewState.FileView) & enable && IsSecurityKeyValid;
        }

        /// <summary>
        /// Assembles report statistics only when the learn step and all four crimp steps are
        /// complete; otherwise the lists stay empty and the report button stays disabled.
        /// Missing-strand and insulation CDA data are also stored in ApplicationInfo for the
        /// report. In file view the statistics dialog is then rebuilt or shown again.
        /// </summary>
        private void PrepareReportData(TermProcess process, bool useOptimizedCDA, bool isManualUpdate = false)
        {
            _listStatsCda.Clear();
            _listStatsPeak.Clear();

            process.IsComplete = IsProcessComplete();
            if (process.IsComplete)
            {
                // Compute peak strengths
                if (DataViewState == ViewState.FileView)
                    OptimizeMenuEnable(_logEntries.Count > 0);

                // Good crimps use the configured peak tolerance; the other classes use the default
                // tolerance.
                _procStatsPeakGood = _listTermProcess[(int)Process.MakeGoodCrimps].GetProcessStatsPeak(Validation.ApplicationInfo.PeakTolerance);
                _procStatsPeakEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].GetProcessStatsPeak();
                _procStatsPeakMissing = _listTermProcess[(int)Process.MakeMissingStrands].GetProcessStatsPeak();
                _procStatsPeakInsulate = _listTermProcess[(int)Process.MakeInsulationCrimps].GetProcessStatsPeak();

                // Missing and insulation CDA is irregular regardless of the optimize mode or good data mode.
                ushort max, len;
                _procStatsPeakGood.Headroom = _listTermProcess[(int)Process.MakeGoodCrimps].Headroom;

                // With optimized CDA, the stored optimized arrays for missing strands and
                // insulation are used as they are; otherwise GetCdaData produces the current data.
                float[] data = useOptimizedCDA ? _listTermProcess[(int)Process.MakeMissingStrands].StatsCdaObj.DataCdaOptimized :
                    _listTermProcess[(int)Process.MakeMissingStrands].GetCdaData( (useOptimizedCDA) , out max, out len);

                Validation.ApplicationInfo.MissingStrandsCDAData = data;

                data = useOptimizedCDA ? _listTermProcess[(int)Process.MakeInsulationCrimps].StatsCdaObj.DataCdaOptimized :
                    _listTermProcess[(int)Process.MakeInsulationCrimps].GetCdaData((useOptimizedCDA), out max, out len);

                Validation.ApplicationInfo.HiInsulationCDAData = data;

                _listStatsPeak.Add(_procStatsPeakGood);
                _listStatsPeak.Add(_procStatsPeakEmpty);
                _listStatsPeak.Add(_procStatsPeakMissing);
                _listStatsPeak.Add(_procStatsPeakInsulate);

                // Compute cda strengths
                _procStatsCdaGood = _listTermProcess[(int)Process.MakeGoodCrimps].GetProcessStatsCda(useOptimizedCDA);
                _procStatsCdaEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].GetProcessStatsCda(useOptimizedCDA);
                _procStatsCdaMissing = _listTermProcess[(int)Process.MakeMissingStrands].GetProcessStatsCda(useOptimizedCDA);
                _procStatsCdaInsulate = _listTermProcess[(int)Process.MakeInsulationCrimps].GetProcessStatsCda(useOptimizedCDA);

                // The good-crimp CDA statistics carry the peak distribution, so both report
                // sections show the same distribution value.
                _procStatsCdaGood.Distribution = _procStatsPeakGood.Distribution;

                // Compute if optimized CDA only.
                if (useOptimizedCDA)
                {
                    // Get overall headroom based on tolerance len
                    uint tolGdaLimit = ChanSettingsOptimized.TolGcdaLimit;
                    float tolGcdaLimit = (float)tolGdaLimit / 10f;
                    UpdateHeadroom(tolGcdaLimit);
                }
                _procStatsCdaGood.CdaLimit = _listTermProcess[(int)Process.MakeGoodCrimps].CdaLimit;
                _procStatsCdaGood.Headroom = _listTermProcess[(int)Process.MakeGoodCrimps].Headroom;

                // Every class shares the good-crimp CDA limit, so each is compared against the
                // same threshold in the report.
                _procStatsCdaEmpty.CdaLimit = _procStatsCdaGood.CdaLimit;
                _procStatsCdaMissing.CdaLimit = _procStatsCdaGood.CdaLimit;
                _procStatsCdaInsulate.CdaLimit = _procStatsCdaGood.CdaLimit;

                _listStatsCda.Add(_procStatsCdaGood);
                _listStatsCda.Add(_procStatsCdaEmpty);
                _listStatsCda.Add(_procStatsCdaMissing);
                _listStatsCda.Add(_procStatsCdaInsulate);

                // The report shows the settings that produced the CDA data: the optimized copy
                // when optimized data is used, otherwise the capture settings.
                IChannelSettings cs = (useOptimizedCDA) ? ChanSettingsOptimized : ChanSettings;
                _ctrlReport.SetReportStats(_listStatsPeak, _listStatsCda, cs);
            }

            // Update labels.
            if (useOptimizedCDA)
                UpdateStats(true);

            _ctrlReport.EnabledReportButton(_listStatsCda.Count > 0);
            _ctrlReport.UpdateStatusReport(process, useOptimizedCDA, isManualUpdate);
            // In file view the statistics dialog is rebuilt when none exists, when options
            // changed, when another log is loaded (case-insensitive path compare), or when
            // optimized or manual data is shown. Otherwise the existing dialog is shown again.
            if (DataViewState == ViewState.FileView && process.IsComplete)
            {
                var origFile = string.Compare(LogFilePath, _ctrlReport.LogFilePath, true) != 0;
                if ((_ctrlReport.GetStatisticDialog() == null) || _isOptionsChanged || origFile || useOptimizedCDA || isManualUpdate)
                {
                    _isOptionsChanged = false;
                    _ctrlReport.GenerateStatsDialog(LogFilePath, Validation, ChanSettingsOptimized);
                }
                else
                    _ctrlReport.ShowStatsDialog();
            }
        }

        /// <summary>
        /// Runs for both selection and deselection, and both set _currentStep from the item index.
        /// Selecting styles the item, loads its panel and marks it current. Deselecting restores
        /// the style and marks it not current, and an unfinished learn step is then shown as
        /// started. Selecting the report step reopens its statistics dialog.
        /// </summary>
        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListViewItem item = e.Item;
            TermProcess process = null;
            _currentStep = (Process)item.Index;   // last step report
            if (e.IsSelected)
            {
                item.BackColor = Color.GhostWhite;
                Font fontItalic = new Font(item.Font, FontStyle.Italic | FontStyle.Bold);
                item.Font = fontItalic;
                if (item.Tag != null)
                {
                    process = item.Tag as TermProcess;
                    SetProcessCtrlPanel(process);
                    process.IsCurrent = true;
                }
            }
            else
            {
                item.BackColor = Color.White;
                Font font = new Font(item.Font, FontStyle.Regular);
                item.Font = font;
                if (item.Tag != null)
                {
                    process = item.Tag as TermProcess;
                    process.IsCurrent = false;
                    if (process.ProcessStep == Process.LearnCFM && !process.IsComplete)
                        process.IsStarted = true;
                }
            }

            // Update the image type
            if (process != null)
            {
                item.ImageIndex = GetImageIndex(process);
                if (process.ProcessStep == Process.CreateReport)
                    _ctrlReport.ShowStatsDialog();
            }
        }

        /// <summary>
        /// Refreshes icons and makes the list selection follow IsCurrent. An item that is already
        /// selected and current would raise no selection event, so its panel is reloaded directly.
        /// For other items Selected is assigned, which raises OnItemSelectionChanged when the value
        /// changes.
        /// </summary>
        private void UpdateViewStepsImages()
        {
            foreach (ListViewItem item in _lstViewSteps.Items)
            {
                TermProcess process = item.Tag as TermProcess;
                item.ImageIndex = GetImageIndex(process);
                if (item.Selected && process.IsCurrent)
                    SetProcessCtrlPanel(process);  // Refresh control panel links for files.
                else
                    item.Selected = process.IsCurrent;
            }
        }

        /// <summary>
        /// Keeps the single headerless column 5 pixels narrower than the list, so no horizontal
        /// scroll bar is needed: a width of 321 gives 316.
        /// </summary>
        private void OnResizeListView(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null)
                _colHeaderListview.Width = listView.Width - 5;
        }

        /// <summary>
        /// True only when the learn step and all four crimp steps are complete. The report step's
        /// own state is not part of it.
        /// </summary>
        private bool IsProcessComplete()
        {
            return _listTermProcess[(int)Process.LearnCFM].IsComplete &&
                   _listTermProcess[(int)Process.MakeGoodCrimps].IsComplete &&
                   _listTermProcess[(int)Process.MakeEmptyCrimps].IsComplete &&
                   _listTermProcess[(int)Process.MakeMissingStrands].IsComplete &&
                   _listTermProcess[(int)Process.MakeInsulationCrimps].IsComplete;
        }

        /// <summary>
        /// Moves to the next step unless the report step is current. Deselecting and selecting
        /// items raises OnItemSelectionChanged, which also sets _currentStep from the item index
        /// and loads the next panel. Headroom is recomputed with the current limit, or 0 when
        /// ChanSettings is null. Its validity is cleared, and statistics are not refreshed, unless
        /// the learn and empty-crimp steps are both complete.
        /// </summary>
        private void ProceedNext()
        {
            if ((int)_currentStep + 1 < (int)Process.CreateReport + 1)
            {
                _lstViewSteps.Items[(int)_currentStep].Selected = false;
                _currentStep++;
                _lstViewSteps.Items[(int)_currentStep].Selected = true;
                bool allComplete = _listTermProcess[(int)Process.LearnCFM].IsComplete && _listTermProcess[(int)Process.MakeEmptyCrimps].IsComplete;
                float tolGcdaLimit = 0f;

                if (ChanSettings != null)
                    tolGcdaLimit = (float)ChanSettings.TolGcdaLimit / 10f;

                if (!allComplete)
                    _isHeadRmValid = false;

                UpdateHeadroom(tolGcdaLimit);
                if (allComplete)
                    UpdateStats();
            }
        }

        /// <summary>
        /// Refreshes the statistic labels and pass/fail icons on the UI thread. The empty and good
        /// peak statistics and the good CDA statistics are recomputed on every call. The learn peak
        /// label is rewritten only while headroom is not yet valid.
        /// </summary>
        private void UpdateStats(bool useOptimizedCDA = false)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    UpdateStats(useOptimizedCDA);
                });
                return;
            }

            // Update learn peak
            if (!_isHeadRmValid)
                _lblLearnPeak.Text = $"{CfmOps.RM.GetString("tmv_LearnPeak")}: {_listTermProcess[(int)Process.LearnCFM].LearnPeak:0}";

            _procStatsPeakEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].GetProcessStatsPeak();
            // Update mean peak of empty crimps
            _lblMeanPeakEmpty.Text = $"{CfmOps.RM.GetString("tmv_MeanPeakEmpty")}: {_procStatsPeakEmpty.MeanPeak:0}";

            // Update headroom
            _lblHeadroom.Text = $"{CfmOps.RM.GetString("tmv_Headroom")}: {_listTermProcess[(int)Process.MakeGoodCrimps].Headroom:0.00}%";

            // Update headroom pass image.
            _picHeadroomPass.Image = (Validation.ApplicationInfo.IsHeadroomPass(_listTermProcess[(int)Process.MakeGoodCrimps].Headroom)) ? Resources.ProdPass : Resources.ProdFail;

            // Calculate peaks for good crimps
            _procStatsPeakGood = _listTermProcess[(int)Process.MakeGoodCrimps].GetProcessStatsPeak(Validation.ApplicationInfo.PeakTolerance);
            _lblGoodCrimps.Text = $"{CfmOps.RM.GetString("tmv_GoodCrimps")}:";
            _lblMeanPeakGood.Text = $"{CfmOps.RM.GetString("tmv_MeanPeak")}: {_procStatsPeakGood.MeanPeak:0}";
            _lblStdDevPeakGood.Text = $"{CfmOps.RM.GetString("tmv_PeakStdDev")}: {_procStatsPeakGood.StandardDev:0.00}";
            _lblDistribution.Text = $"{CfmOps.RM.GetString("tmv_Distribution")}: {_procStatsPeakGood.Distribution:0.00}%";

            // Update distribution pass image.
            _picDistributionPass.Image = (Validation.ApplicationInfo.IsDistributionPass(_procStatsPeakGood.Distribution)) ? Resources.ProdPass : Resources.ProdFail;

            // Calculate CDA for good crimps
            _procStatsCdaGood = _listTermProcess[(int)Process.MakeGoodCrimps].GetProcessStatsCda(useOptimizedCDA);
            _lblMeanCDAGood.Text = $"{CfmOps.RM.GetString("tmv_MeanCDA")}: {_procStatsCdaGood.MeanCda:0}";
            _lblStdDevCDAGood.Text = $"{CfmOps.RM.GetString("tmv_CDAStdDev")}: {_procStatsCdaGood.StandardDev:0.00}";
        }

        /// <summary>
        /// Stores the CDA limit on the good step and its statistics, then recomputes headroom only
        /// when it is not valid: headroom = (1 - meanPeakEmpty / learnPeak) × 100. A learn peak of
        /// 2000 and an empty mean of 1500 give 25%. If either value is zero, headroom becomes 0 and
        /// stays invalid, so the next call tries again.
        /// </summary>
        private void UpdateHeadroom(float tolGcdaLimit)
        {
            _listTermProcess[(int)Process.MakeGoodCrimps].CdaLimit = tolGcdaLimit;
            _listTermProcess[(int)Process.MakeGoodCrimps].StatsCdaObj.CdaLimit = tolGcdaLimit;

            if (!_isHeadRmValid)
            {
                // Recalculate headroom
                float learnPeak = _listTermProcess[(int)Process.LearnCFM].LearnPeak;
                float meanPeakEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].GetMean(ValueType.Peak, false);
                float headRm = learnPeak > 0 ? (1f - meanPeakEmpty / learnPeak) * 100f : 0f;

                _isHeadRmValid = (learnPeak != 0f && meanPeakEmpty != 0f);
                if (!_isHeadRmValid)     // recalculated when both are != 0;
                    headRm = 0f;

                _listTermProcess[(int)Process.MakeGoodCrimps].Headroom = headRm;
            }
        }

        /// <summary>
        /// Closes with OK, which sets Exit apart from New Report (Retry) and from an aborted setup
        /// (Abort).
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The dialog edits a clone, so Cancel leaves the info untouched. On OK the info is saved
        /// and the steps are rebuilt with the new counts, which drops collected samples. In file
        /// view the last log is then reopened; a source that was not .fvdb is reopened from
        /// CpmFiles.CSVLogPath.
        /// </summary>
        private void OnSettingsOptions(object sender, EventArgs e)
        {
            using (var dlg = new FormOptions((Info)Validation.ApplicationInfo.Clone()))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _isOptionsChanged = true;   // SWPU-327: Need to reload file upon participant name changed.

                    Validation.ApplicationInfo = dlg.ValidationInfo;
                    Validation.Save();
                    _listTermProcess = CreateProcessResultObjects();
                    CreateProcessListView();

                    // Reload the file if currently previewing a file.
                    if (DataViewState == ViewState.FileView)
                    {
                        if (String.Compare(Path.GetExtension(_lastLogOpened), ".fvdb", true) != 0)
                            _lastLogOpened = CpmFiles.CSVLogPath;
                        OpenLogFile(_lastLogOpened);
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, returns to live data. It resets every step and the report
        /// statistics, switches to LiveView, hides the Offline flag and this button, and detaches
        /// the file statistics view. The mini curve is hosted again only if the model has a
        /// connection.
        /// </summary>
        private void OnGoLive(object sender, EventArgs e)
        {
            Button cmd = sender as Button;
            if (cmd != null)
            {
                if (MessageBox.Show("This action will RESET all validation data. Would you like to restart the validation tests?",
                                    "ForceView3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.Text = $"{CfmOps.RM.GetString("tmv_TerminalValidationProcess")} {_version}";
                    _grpCurve.Text = CfmOps.RM.GetString("tmv_TerminalSignature");
                    TotalValidationReset();
                    _ctrlReport.ClearReportStats();
                    _ctrlReport.EnabledReportButton(false);

                    DataViewState = ViewState.LiveView;
                    UpdateStats();
                    CreateProcessListView();
                    OptimizeMenuEnable(false);

                    _lblOffline.Visible = false;
                    cmd.Visible = false;
                    LogFileStatNumbers.Parent = null;

                    if (CfmModel.Connection != null)
                    {
                        if (MiniCurve != null)
                            MiniCurve.Parent = _pnlImage;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a .fvdb log and opens it through OpenLogFile; ShowStats runs after
        /// that call returns.
        /// </summary>
        private void OnOpenLogFile(object sender, EventArgs e)
        {
            string path = null;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "ForceView Log File|*.fvdb";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    path = dlg.FileName;   // open the file path.
                    OpenLogFile(path);
                    _ctrlReport.ShowStats();   // Dont show stats when waiting.
                }
            }
        }

        /// <summary>
        /// Remembers the path for reloads after option changes and hands it to CfmOps.LogOpen. Any
        /// extension other than ".fvdb" (case-sensitive compare) is passed on as defaultExt; for
        /// .fvdb it stays null.
        /// </summary>
        private void OpenLogFile(string path)
        {
            if (!String.IsNullOrWhiteSpace(path))
            {
                string defaultExt = null;

                // Log could be .csv or .set which requires translation to appear to be .fvdb
                string ext = Path.GetExtension(path);
                if (ext != ".fvdb")
                    defaultExt = ext;

                _lastLogOpened = path;
                CfmOps.LogOpen(this, path, defaultExt, default(OpenLogFlags));
            }
        }

        /// <summary>
        /// Same flow as OnOpenLogFile, for the device log formats zip, sez, set and csv.
        /// </summary>
        private void OnOpenLogFileCPM(object sender, EventArgs e)
        {
            string path = null;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "CPM Log Files (*.zip,*.sez,*.set,*.csv)|*.zip;*.sez;*.set;*.csv";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    path = dlg.FileName;   // open the file path.
                    OpenLogFile(path);
                    _ctrlReport.ShowStats();   // Dont show stats when waiting.
                }
            }
        }

        /// <summary>
        /// Reads a log directly: .csv files through CpmFiles, any other file through CfmLogger, and
        /// both fill _logHeader. CSVLogPath is cleared first. A blank path or a read error returns
        /// null, and a read error is also shown to the user.
        /// </summary>
        private List<CfmLogEntry> ProcessValidationFile(string path)
        {
            try
            {
                CpmFiles.CSVLogPath = null;

                if (!String.IsNullOrWhiteSpace(path))
                {
                    List<CfmLogEntry> results = new List<CfmLogEntry>();
                    if (Path.GetExtension(path) == ".csv")
                        results = CpmFiles.ProcessCPMLogfile(path, null, ".csv", -1, out int mxVersion, out _logHeader);

                    else
                        results = CfmLogger.Read(path, true, out _logHeader, out int version);

                    return results;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return null;
        }


        #region Background Worker Events

        /// <summary>
        /// Runs once the worker ends. The final message depends on the outcome: cancelled, failed
        /// or found. The progress window gets that message, and the report shows statistics with
        /// the best weights when there are any. Menus and the cursor are restored, and
        /// IsDataOptimized is set true in every outcome.
        /// </summary>
        private void OnOptimizer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool isCancelOrException = false;
            string progMsg = "Optimum parameters found!";
            this.Cursor = Cursors.Default;

            if (e.Cancelled)
            {
                isCancelOrException = true;
                progMsg = "Optimization Canceled";
                MessageBox.Show(_formProgress, progMsg, "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (e.Error != null)
            {
                isCancelOrException = true;
                progMsg = "Optimization Incomplete: Error occurred!";
                MessageBox.Show(_formProgress, e.Error.Message, "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (_formProgress != null)
            {
                _formProgress.ProgressUpdate(progMsg, -1, true, isCancelOrException);
                _formProgress.Activate();
            }

            // Update the statistics screen
            if (_listBestWeights.Count > 0)
            {
                _ctrlReport.ShowStats(true, _listBestWeights[0]);   // important to recreate stats dialog after applying Weight;
            }
            else
                _ctrlReport.ShowStats();   // Dont show stats when waiting.

            DisableMenus(false);
            this.IsDataOptimized = true;
        }

        /// <summary>
        /// Formats the remaining time for the progress window on its own thread. A span of 1 minute
        /// 30 seconds gives "Estimated 1 minute(s) 30 second(s) remaining ...". A zero span
        /// produces no text and no update; under one second only the prefix and suffix appear.
        /// </summary>
        private static void OnTimeRemaining(object sender, TimeRemainingEventArgs e)
        {
            if (_formProgress.InvokeRequired)
            {
                _formProgress.BeginInvoke(new EventHandler<TimeRemainingEventArgs>(OnTimeRemaining), new object[] { sender, e });
                return;
            }

            StringBuilder sb = new StringBuilder();
            if (e.Remaining.Minutes > 0)
            {
                sb.Append(e.Remaining.Minutes);
                sb.Append(" minute(s) ");
            }
            if (e.Remaining.Seconds > 0)
            {
                sb.Append(e.Remaining.Seconds);
                sb.Append(" second(s) ");
            }
            if (e.Remaining.TotalSeconds > 0)
            {
                sb.Insert(0, "Estimated ");
                sb.Append("remaining ...");
            }

            if (sb.ToString().Length > 0)
                _formProgress.UpdateRemainingTime(sb.ToString());
        }

        // Background worker
        private void OnOptimizer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The user state is the best weights so far during the search and the final weights at
            // 100 percent; both are forwarded with the percentage.
            if (_formProgress != null && sender is BackgroundWorker)
                _formProgress.ProgressUpdate(e.UserState, e.ProgressPercentage);
        }

        /// <summary>
        /// Optimization of CDA weights for analysis.
        /// </summary>
        private void OnOptimizer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Coordinate search over six parameters: the three region weights and the three
            // compensation factors. Each candidate recomputes CDA for every sample and scores the
            // separation of good crimps from missing-strand and insulation crimps. A candidate
            // whose score matches or beats the best becomes the base for later candidates. The
            // final weights, regions and optional CDA limit are written into ChanSettingsOptimized
            // and the per-class statistics, and then the report is refreshed.
            BackgroundWorker bkgwkr = sender as BackgroundWorker;
            if (bkgwkr != null)
            {
                try
                {
                    // Collect all the countable points for each results
                    CdaAnalysis cdaObj = new CdaAnalysis();
                    // The optimizer dialog has just written the chosen alignment into
                    // ChanSettingsOptimized. It is saved, the settings are cloned again from the
                    // capture settings, and the alignment is put back, so each search starts from
                    // the captured settings plus that alignment.
                    if (ChanSettings != null)
                    {
                        // Using current weights as base-line;
                        Weights bakWeights = new Weights(ChanSettingsOptimized);
                        ChanSettingsOptimized = ChanSettings.Clone();
                        ChanSettingsOptimized.AlignmentHeight = bakWeights.AlignVal;
                        ChanSettingsOptimized.AlignmentSlope = bakWeights.AlignType;
                    }

                    List<CfmLogEntry> logEntryGood, logEntryMissing, logEntryEmpty, logEntryInsul;

                    // Each upper bound is exclusive. An enabled parameter sweeps weights 5 to 90
                    // or compensation 10 to 50. A disabled one gets Max = Min + 1, so its loop
                    // runs once, at the minimum.
                    ushort w1Min = 5, w1Max = (ushort)(Validation.ApplicationInfo.OptimizeER1 ? 91 : w1Min + 1);
                    ushort w1LMin = 10, w1LMax = (ushort)(Validation.ApplicationInfo.OptimizeR1L ? 51 : w1LMin + 1);
                    ushort w2Min = 5, w2Max = (ushort)(Validation.ApplicationInfo.OptimizeER2 ? 91 : w2Min + 1);
                    ushort w2LMin = 10, w2LMax = (ushort)(Validation.ApplicationInfo.OptimizeR2L ? 51 : w2LMin + 1);
                    ushort w3Min = 5, w3Max = (ushort)(Validation.ApplicationInfo.OptimizeER3 ? 91 : w3Min + 1);
                    ushort w3LMin = 10, w3LMax = (ushort)(Validation.ApplicationInfo.OptimizeR3L ? 51 : w3LMin + 1);

                    // Collect all distribution logEntrys.
                    cdaObj.AnalysisWeights = CollectLogSamplesByClassID(out logEntryGood, out logEntryMissing, out logEntryInsul, out logEntryEmpty);

                    // Correct the vregions based on type of crimps. 
                    int chesiLogSamples = Validation.ApplicationInfo.CountsEmpty;
                    ushort vr2Loc, vr4Loc;
                    // Region 2 and 4 locations are derived from the empty-crimp samples, and
                    // region 4 is clamped to 10 through 98: 5 becomes 10 and 120 becomes 98.
                    if (cdaObj.GetVR2LocationIndex(_logEntries, chesiLogSamples, out vr2Loc, out vr4Loc, cdaObj.AnalysisWeights))
                    {
                        cdaObj.AnalysisWeights.VRegion2 = vr2Loc;
                        if (vr4Loc < 10)
                            vr4Loc = 10;
                        if (vr4Loc > 98)
                            vr4Loc = 98;
                        cdaObj.AnalysisWeights.VRegion4 = vr4Loc;
                    }

                    int stretchLogSamples = Validation.ApplicationInfo.CountsInsul;
                    ushort vr3Loc;
                    // Region 3 comes from the insulation samples and is applied only when the
                    // search returns a positive location.
                    if (cdaObj.GetVR3LocationIndex(_logEntries, stretchLogSamples, out vr3Loc, cdaObj.AnalysisWeights))
                    {
                        if (vr3Loc > 0)
                            cdaObj.AnalysisWeights.VRegion3 = vr3Loc;
                    }

                    List<Weights> listWeights = new List<Weights>();

                    // Invoke blocks the worker until the progress bar is set up on the UI thread.
                    if (_formProgress != null)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            _formProgress.ProgressBarSetup();
                            bkgwkr.ReportProgress((int)0, "Optimization in progress...");
                        });
                    }

                    // tmpSubLevel holds the best weights found so far. The working weights then
                    // start from the minimum of all six parameters.
                    Weights tmpBestWeight = new Weights(), tmpSubLevel = new Weights();
                    CopyWeights(cdaObj.AnalysisWeights, tmpSubLevel);
                    cdaObj.AnalysisWeights.CompsR1L = w1LMin;
                    cdaObj.AnalysisWeights.CompsR2L = w2LMin;
                    cdaObj.AnalysisWeights.CompsR3L = w3LMin;
                    cdaObj.AnalysisWeights.Weight1 = w1Min;
                    cdaObj.AnalysisWeights.Weight2 = w2Min;
                    cdaObj.AnalysisWeights.Weight3 = w3Min;

                    int stepR1 = 1, stepR2 = 1, stepR3 = 1, stepR1L = 1, stepR2L = 1, stepR3L = 1;
                    float sepByMean = 0f, sepBySdv = 0f;
                    
                    // Evaluate the default settings.
                    Weights wDefaults = CalculateCdaErrorByWeight(cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                    // This baseline is computed with the six parameters already at their minimums.
                    // Its separation becomes the value that every candidate must match or beat.
                    if (wDefaults != null)
                    {
                        listWeights.Add(wDefaults);
                        var evalCdaSeps = GetBestSeparation(listWeights, 1).ToList();
                        sepBySdv = evalCdaSeps[0].Separation;
                        sepByMean = evalCdaSeps[0].SepByMean;
                    }

                    // repeat the weights check for 5 runs.
                    float count = 0;                   
                    // Each pass sweeps the six parameters in turn. count grows by one sixth per
                    // sweep, so one pass adds about 1 and the progress percentage is count × 20.
                    // Within a sweep, an accepted candidate replaces both the working and the best
                    // weights. After the sweep the working weights are reset to the best, which
                    // undoes a last tried value that was rejected.
                    while (count < MAX_ITERATIONS)
                    {
                        for (ushort w = w3Min; w < w3Max; w++)
                        {
                            cdaObj.AnalysisWeights.Weight3 = w;
                            tmpBestWeight = GetNewStepDirection(ref sepByMean, ref sepBySdv, ref stepR3, cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                            // stepR3 is 1 only when this candidate was accepted, so a rejected
                            // value leaves the best weights unchanged.
                            if (tmpBestWeight != null && stepR3 > 0)
                            {
                                // Copy the step weight to current, to be used in the next step.
                                CopyWeights(tmpBestWeight, cdaObj.AnalysisWeights);
                                CopyWeights(tmpBestWeight, tmpSubLevel);
                            }

                            // A false result means cancellation was requested; the method then
                            // returns without writing any results.
                            if (!UpdateProgress(bkgwkr, e, tmpSubLevel, listWeights, count))
                                return;
                        }
                        count += .16666667f;

                        CopyWeights(tmpSubLevel, cdaObj.AnalysisWeights);
                        for (ushort w = w2Min; w < w2Max; w++)
                        {
                            cdaObj.AnalysisWeights.Weight2 = w;
                            tmpBestWeight = GetNewStepDirection(ref sepByMean, ref sepBySdv, ref stepR2, cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                            if (tmpBestWeight != null && stepR2 > 0)
                            {
                                CopyWeights(tmpBestWeight, cdaObj.AnalysisWeights);
                                CopyWeights(tmpBestWeight, tmpSubLevel);
                            }

                            if (!UpdateProgress(bkgwkr, e, tmpSubLevel, listWeights, count))
                                return;
                        }
                        count += .16666667f;

                        CopyWeights(tmpSubLevel, cdaObj.AnalysisWeights);
                        for (ushort w = w1Min; w < w1Max; w++)
                        {
                            cdaObj.AnalysisWeights.Weight1 = w;
                            tmpBestWeight = GetNewStepDirection(ref sepByMean, ref sepBySdv, ref stepR1, cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                            if (tmpBestWeight != null && stepR1 > 0)
                            {
                                CopyWeights(tmpBestWeight, cdaObj.AnalysisWeights);
                                CopyWeights(tmpBestWeight, tmpSubLevel);
                            }

                            if (!UpdateProgress(bkgwkr, e, tmpSubLevel, listWeights, count))
                                return;
                        }
                        count += .16666667f;

                        CopyWeights(tmpSubLevel, cdaObj.AnalysisWeights);
                        for (ushort cl = w3LMin; cl < w3LMax; cl++)
                        {
                            cdaObj.AnalysisWeights.CompsR3L = cl;
                            tmpBestWeight = GetNewStepDirection(ref sepByMean, ref sepBySdv, ref stepR3L, cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                            if (tmpBestWeight != null && stepR3L > 0)
                            {
                                CopyWeights(tmpBestWeight, cdaObj.AnalysisWeights);
                                CopyWeights(tmpBestWeight, tmpSubLevel);
                            }

                            if (!UpdateProgress(bkgwkr, e, tmpSubLevel, listWeights, count))
                                return;
                        }
                        count += .16666667f;

                        CopyWeights(tmpSubLevel, cdaObj.AnalysisWeights);
                        for (ushort cl = w2LMin; cl < w2LMax; cl++)
                        {
                            cdaObj.AnalysisWeights.CompsR2L = cl;
                            tmpBestWeight = GetNewStepDirection(ref sepByMean, ref sepBySdv, ref stepR2L, cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                            if (tmpBestWeight != null && stepR2L > 0)
                            {
                                CopyWeights(tmpBestWeight, cdaObj.AnalysisWeights);
                                CopyWeights(tmpBestWeight, tmpSubLevel);
                            }

                            if (!UpdateProgress(bkgwkr, e, tmpSubLevel, listWeights, count))
                                return;
                        }
                        count += .16666667f;

                        CopyWeights(tmpSubLevel, cdaObj.AnalysisWeights);
                        for (ushort cl = w1LMin; cl < w1LMax; cl++)
                        {
                            cdaObj.AnalysisWeights.CompsR1L = cl;
                            tmpBestWeight = GetNewStepDirection(ref sepByMean, ref sepBySdv, ref stepR1L, cdaObj, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
                            if (tmpBestWeight != null && stepR1L > 0)
                            {
                                CopyWeights(tmpBestWeight, cdaObj.AnalysisWeights);
                                CopyWeights(tmpBestWeight, tmpSubLevel);
                            }

                            if (!UpdateProgress(bkgwkr, e, tmpSubLevel, listWeights, count))
                                return;
                        }
                        count += .16666667f;
                        CopyWeights(tmpSubLevel, cdaObj.AnalysisWeights);
                    }

                    // Optional CDA limit: the good mean plus three deviations, plus 5%, stored in
                    // tenths. A value of 12 becomes 12.6, which is stored as 126.
                    if (Validation.ApplicationInfo.OptimizeCDAL)
                    {
                        cdaObj.AnalysisWeights.CdaLOptimum = (cdaObj.AnalysisWeights.GoodPos3Sdv + (cdaObj.AnalysisWeights.GoodPos3Sdv * 0.05f)) * 10f;
                        ChanSettingsOptimized.TolGcdaLimit = Convert.ToUInt32(cdaObj.AnalysisWeights.CdaLOptimum);   // SWPU-274 should be using GoodPos3Sdv.
                    }

                    // Let application know that we are done!
                    bkgwkr.ReportProgress((int)100, cdaObj.AnalysisWeights);

                    // RunWorkerCompleted reads this list on the UI thread to show the report with
                    // the final weights.
                    _listBestWeights.Clear();
                    _listBestWeights.Add(cdaObj.AnalysisWeights);

                    // Set the optimized parameters and Weights.
                    ChanSettingsOptimized.Cda_L_CompFact_R1 = cdaObj.AnalysisWeights.CompsR1L;
                    ChanSettingsOptimized.Cda_L_CompFact_R2 = cdaObj.AnalysisWeights.CompsR2L;
                    ChanSettingsOptimized.Cda_L_CompFact_R3 = cdaObj.AnalysisWeights.CompsR3L;
                    ChanSettingsOptimized.Cda_L_Weight_R1 = cdaObj.AnalysisWeights.Weight1;
                    ChanSettingsOptimized.Cda_L_Weight_R2 = cdaObj.AnalysisWeights.Weight2;
                    ChanSettingsOptimized.Cda_L_Weight_R3 = cdaObj.AnalysisWeights.Weight3;

                    ChanSettingsOptimized.VRegion1 = cdaObj.AnalysisWeights.VRegion1;
                    ChanSettingsOptimized.VRegion2 = cdaObj.AnalysisWeights.VRegion2;
                    ChanSettingsOptimized.VRegion3 = cdaObj.AnalysisWeights.VRegion3;
                    ChanSettingsOptimized.VRegion4 = cdaObj.AnalysisWeights.VRegion4;
                    ChanSettingsOptimized.AlignmentHeight = cdaObj.AnalysisWeights.AlignVal;
                    ChanSettingsOptimized.AlignmentSlope = cdaObj.AnalysisWeights.AlignType;

                    // Set the new CDA data for analysis.
                    _procStatsCdaGood.DataCdaOptimized = cdaObj.AnalysisWeights.CdaGood;
                    _procStatsCdaEmpty.DataCdaOptimized = cdaObj.AnalysisWeights.CdaEmpty;
                    _procStatsCdaMissing.DataCdaOptimized = cdaObj.AnalysisWeights.CdaMissing;
                    _procStatsCdaInsulate.DataCdaOptimized = cdaObj.AnalysisWeights.CdaInsul;

                    // The report refresh is posted to the UI thread. Passing true makes
                    // PrepareReportData use the optimized arrays assigned just above.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        //Update the screen to and let the report be updated.
                        SetProcessCtrlPanel(_listTermProcess[(int)Process.CreateReport], true);
                        _ctrlReport.GenerateStatsDialog(LogFilePath, Validation, ChanSettingsOptimized);
                    });
                }
                catch (Exception ex)
                {
                    // Exceptions are reported here and the work then ends normally, so
                    // RunWorkerCompleted sees neither an error nor a cancellation.
                    CfmMessages.ExceptionError(ex, "OnOptimizer_DoWork_LONG");
                }
            }
        }

        /// <summary>
        /// percent = count × 100 / MAX_ITERATIONS: a count of 0.5 gives 10. It is reported only
        /// when it differs from the last value, and capped at 100 for the report while the uncapped
        /// value is remembered. A cancellation request clears the candidate list and sets e.Cancel,
        /// so RunWorkerCompleted sees Cancelled.
        /// </summary>
        private bool UpdateProgress(BackgroundWorker bkgwkr, DoWorkEventArgs e, Weights weightBak, List<Weights> listWeights, float count)
        {
            float percent = (float)(count * 100f / MAX_ITERATIONS);
            if (_lastPercent != percent)
            {
                _lastPercent = percent;
                if (percent > 100f)
                    percent = 100f;

                bkgwkr.ReportProgress((int)percent, weightBak);
            }
            if (bkgwkr.CancellationPending)
            {
                listWeights.Clear();
                e.Cancel = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static, so the last reported percentage persists across runs of the optimizer.
        /// </summary>
        private static float _lastPercent;
        /// <summary>
        /// Number of full passes over the six parameters, and the divisor for the progress
        /// percentage.
        /// </summary>
        private const int MAX_ITERATIONS = 5;
        /// <summary>
        /// Scores the weights currently in cda. When the separation is at least curSepr, it returns
        /// a deep copy, raises curSepr to the new value and sets step to 1. Otherwise it returns
        /// null and sets step to 0. curSepMean is passed in but not changed.
        /// </summary>
        private Weights GetNewStepDirection(ref float curSepMean, ref float curSepr, ref int step, CdaAnalysis cda, List<CfmLogEntry> logEntryGood, List<CfmLogEntry> logEntryMissing, List<CfmLogEntry> logEntryInsul, List<CfmLogEntry> logEntryEmpty)
        {
            Weights tmpMaxSep = null;
            List<Weights> listWeights = new List<Weights>();

            Weights cw = CalculateCdaErrorByWeight(cda, logEntryGood, logEntryMissing, logEntryInsul, logEntryEmpty);
            if (cw != null)
            {
                List<Weights> cs = new List<Weights> { cw };
                listWeights = GetBestSeparation(cs, 1).ToList();
                if (listWeights.Count > 0)
                {
                    float sepValue = listWeights[0].Separation;
                    float sepMean = listWeights[0].SepByMean;

                    if (sepValue >= curSepr)
                    {
                        tmpMaxSep = new Weights();
                        CopyWeights(listWeights[0], tmpMaxSep);
                        curSepr = sepValue;
                        step = 1;
                    }
                    else
                        step = 0;
                }
            }
            return tmpMaxSep;
        }

        /// <summary>
        /// Copies every scalar and deep-copies the four CDA arrays, so recalculating into the
        /// source arrays later cannot change a stored best result. Buffer.BlockCopy counts bytes,
        /// hence length × sizeof(float): 50 values copy 200 bytes. All four source arrays must be
        /// non-null.
        /// </summary>
        private void CopyWeights(Weights source, Weights destination = null)
        {
            if (destination == null)
                destination = new Weights();

            destination.Tag = source.Tag;
            destination.CompsR1L = source.CompsR1L;
            destination.CompsR2L = source.CompsR2L;
            destination.CompsR3L = source.CompsR3L;
            destination.Weight1 = source.Weight1;
            destination.Weight2 = source.Weight2;
            destination.Weight3 = source.Weight3;
            destination.VRegion1 = source.VRegion1;
            destination.VRegion2 = source.VRegion2;
            destination.VRegion3 = source.VRegion3;
            destination.VRegion4 = source.VRegion4;
            destination.Separation = source.Separation;
            destination.SepByMean = source.SepByMean;
            destination.AlignType = source.AlignType;
            destination.AlignVal = source.AlignVal;
            destination.CdaLOptimum = source.CdaLOptimum;
            destination.EmptyNeg3Sdv = source.EmptyNeg3Sdv;
            destination.GoodPos3Sdv = source.GoodPos3Sdv;
            destination.HiInsulNeg3Sdv = source.HiInsulNeg3Sdv;
            destination.MissingNeg3Sdv = source.MissingNeg3Sdv;

            int goodLen = source.CdaGood.Length, emptyLen = source.CdaEmpty.Length,
                missingLen = source.CdaMissing.Length, insulLen = source.CdaInsul.Length;

            // Create a new data structure to avoid referenced errors.
            destination.CdaGood = new float[goodLen];
            Buffer.BlockCopy(source.CdaGood, 0, destination.CdaGood, 0, goodLen * sizeof(float));

            destination.CdaMissing = new float[missingLen];
            Buffer.BlockCopy(source.CdaMissing, 0, destination.CdaMissing, 0, missingLen * sizeof(float));

            destination.CdaInsul = new float[insulLen];
            Buffer.BlockCopy(source.CdaInsul, 0, destination.CdaInsul, 0, insulLen * sizeof(float));

            destination.CdaEmpty = new float[emptyLen];
            Buffer.BlockCopy(source.CdaEmpty, 0, destination.CdaEmpty, 0, emptyLen * sizeof(float));
        }

        /// <summary>
        /// Recomputes CDA for every sample with the weights now in cda.AnalysisWeights and writes
        /// the results into its arrays in place. The array lengths set by
        /// CollectLogSamplesByClassID match the entry lists, so index i is the i-th entry of each
        /// class. It returns a deep copy, so callers hold a snapshot.
        /// </summary>
        private Weights CalculateCdaErrorByWeight(CdaAnalysis cda, List<CfmLogEntry> logEntryGood, List<CfmLogEntry> logEntryMissing, List<CfmLogEntry> logEntryInsul, List<CfmLogEntry> logEntryEmpty)
        {
            // Recalculate all different classes to verify which might be the best option.
            int lenGood = cda.AnalysisWeights.CdaGood.Length, lenEmpty = cda.AnalysisWeights.CdaEmpty.Length,
                lenMissing = cda.AnalysisWeights.CdaMissing.Length, lenInsul = cda.AnalysisWeights.CdaInsul.Length;

            for (int i = 0; i < lenGood; i++)
            {
                float cdaGood = ReCalculateCurveCDA(cda, logEntryGood[i].LearnCurve, logEntryGood[i].RunCurve);
                cda.AnalysisWeights.CdaGood[i] = cdaGood;
            }
            for (int i = 0; i < lenMissing; i++)
            {
                float cdaMissing = ReCalculateCurveCDA(cda, logEntryMissing[i].LearnCurve, logEntryMissing[i].RunCurve);
                cda.AnalysisWeights.CdaMissing[i] = cdaMissing;
            }
            for (int i = 0; i < lenInsul; i++)
            {
                float cdaInsul = ReCalculateCurveCDA(cda, logEntryInsul[i].LearnCurve, logEntryInsul[i].RunCurve);
                cda.AnalysisWeights.CdaInsul[i] = cdaInsul;
            }
            for (int i = 0; i < lenEmpty; i++)
            {
                float cdaEmpty = ReCalculateCurveCDA(cda, logEntryEmpty[i].LearnCurve, logEntryEmpty[i].RunCurve);
                cda.AnalysisWeights.CdaEmpty[i] = cdaEmpty;
            }

            Weights wa = new Weights();
            CopyWeights(cda.AnalysisWeights, wa);
            return wa;
        }

        /// <summary>
        /// Re-calculates the Cda value based on learn and run curve pairs.
        /// </summary>
        private float ReCalculateCurveCDA(CdaAnalysis cda, ICurveResponse learnCurve, ICurveResponse runCurve)
        {
            // Finds the learn curve's peak, turns the four region percentages into sample indexes
            // on that curve, finds the alignment offset between learn and run curves, and returns
            // the CDA error computed from those.
            int idxPeak100, idxVrLoc0;
            cda.FindCurvePeakIndex(learnCurve, out idxPeak100, out idxVrLoc0);
            int newVR1, newVR2, newVR3, newVR4;
            GetVR_AlignOffset(learnCurve, cda.AnalysisWeights, idxPeak100, idxVrLoc0, out newVR1, out newVR2, out newVR3, out newVR4);
            int zeroOffsetLen;
            cda.FindAlignOffset(learnCurve, runCurve, out zeroOffsetLen, cda.AnalysisWeights);
            return cda.GetCdaError(learnCurve, runCurve, newVR1, newVR2, newVR3, newVR4, zeroOffsetLen);
        }

        /// <summary>
        /// Scores each candidate by putting its CDA arrays into the steps' shared statistics
        /// objects and recomputing them. Separation combines the good mean plus three deviations
        /// with the insulation and missing-strand means minus three deviations, and the same
        /// figures are stored on the candidate. The steps' statistics keep the last candidate's
        /// values afterwards. With more than one candidate, the topSel highest separations are
        /// returned; with one, it is returned as is.
        /// </summary>
        private IEnumerable<Weights> GetBestSeparation(List<Weights> listWeights, int topSel = 1)
        {
            // The higher the value of result the better separation.
            foreach (var wt in listWeights)
            {
                // Get Good Crimps
                var spSim = _listTermProcess[(int)Process.MakeGoodCrimps].StatsCdaObj;
                spSim.DataCdaOptimized = wt.CdaGood;
                _listTermProcess[(int)Process.MakeGoodCrimps].GetProcessStatsCda(true);
                spSim = _listTermProcess[(int)Process.MakeGoodCrimps].StatsCdaObj;
                float spValue = spSim.MeanCda + (3 * spSim.StandardDev);

                // Get Missing Crimps
                var statSimMissing = _listTermProcess[(int)Process.MakeMissingStrands].StatsCdaObj;
                statSimMissing.DataCdaOptimized = wt.CdaMissing;
                _listTermProcess[(int)Process.MakeMissingStrands].GetProcessStatsCda(true);
                statSimMissing = _listTermProcess[(int)Process.MakeMissingStrands].StatsCdaObj;
                float missingMean = statSimMissing.MeanCda;
                float missingStd = statSimMissing.StandardDev;
                float umValue = statSimMissing.MeanCda - (3 * statSimMissing.StandardDev);

                // Get Insulation crimps
                var statSimInsul = _listTermProcess[(int)Process.MakeInsulationCrimps].StatsCdaObj;
                statSimInsul.DataCdaOptimized = wt.CdaInsul;
                _listTermProcess[(int)Process.MakeInsulationCrimps].GetProcessStatsCda(true);
                statSimInsul = _listTermProcess[(int)Process.MakeInsulationCrimps].StatsCdaObj;
                float insulMean = statSimInsul.MeanCda;
                float insulStd = statSimInsul.StandardDev;
                float uiValue = statSimInsul.MeanCda - (3 * statSimInsul.StandardDev);

                // Get Empty crimps
                var statSimEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].StatsCdaObj;
                statSimEmpty.DataCdaOptimized = wt.CdaEmpty;
                _listTermProcess[(int)Process.MakeEmptyCrimps].GetProcessStatsCda(true);
                statSimEmpty = _listTermProcess[(int)Process.MakeEmptyCrimps].StatsCdaObj;

                // SWPU-309, just in case..
                wt.SepByMean = Program.CalculateDelta(spSim.MeanCda, statSimInsul.MeanCda, statSimMissing.MeanCda);
                wt.Separation = Program.CalculateDelta(spValue, uiValue, umValue);
                wt.GoodPos3Sdv = spValue;
                wt.MissingNeg3Sdv = umValue;
                wt.HiInsulNeg3Sdv = uiValue;
            }

            if (listWeights.Count > 1)
            {
                return listWeights.OrderByDescending(o => o.Separation).Take(topSel);
            }
            return listWeights;
        }

        #region Manual Optimization Methods and Events

        /// <summary>
        /// Starts automatic optimization; without optimized settings, as before any file is loaded,
        /// nothing happens. The options dialog edits a clone of the validation info that carries
        /// the current alignment. Cancel stops here, while OK saves the info and copies the
        /// alignment into ChanSettingsOptimized. The progress window is then shown and the worker
        /// started.
        /// </summary>
        private void OnFindOptimumWeights(object sender, EventArgs e)
        {
            try
            {
                if (ChanSettingsOptimized == null)
                    return;

                // always prompt the Terminal Validation dialog. Use current settings as
                // a base-line;
                Validation.Information dlgValidationData = (Validation.Information)Validation.ApplicationInfo.Clone();
                dlgValidationData.Alignment = ChanSettingsOptimized.AlignmentSlope;
                dlgValidationData.AlignmentValue = ChanSettingsOptimized.AlignmentHeight;
                using (var dlg = new FormOptimizer(dlgValidationData))
                {
                    dlg.TopMost = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Update the application info and save the file.
                        Validation.ApplicationInfo = dlg.ValidationInfo;
                        ChanSettingsOptimized.AlignmentSlope = Validation.ApplicationInfo.Alignment;
                        ChanSettingsOptimized.AlignmentHeight = Validation.ApplicationInfo.AlignmentValue;
                        Validation.Save();
                    }
                    else
                        return;
                }

                // The progress window is created on first use. Its apply button writes the optimum
                // weights to the device when a channel exists. Its cancel request stops a busy
                // worker, and closing it disposes it and clears the static field.
                if (_formProgress == null)
                {
                    _formProgress = new FormProgress();
                    _formProgress.EnableApplyCfm(CfmModel != null ? CfmModel.Connected : false);
                    _formProgress.Owner = this;
                    _formProgress.UpdateCFMSettings += (s, o) =>
                    {
                        if (Channel != null)
                        {
                            var ow = _formProgress.OptimumWeights;
                            UpdateCFMChanSettings(ow);
                        }
                    };

                    _formProgress.RequestCancel += (s, o) =>
                    {
                        if (_bkgOptimizer.IsBusy)
                            _bkgOptimizer.CancelAsync();
                    };

                    _formProgress.FormClosed += (s, o) =>
                    {
                        _formProgress.Dispose();
                        _formProgress = null;
                    };
                }

                // Disable the main menus.
                DisableMenus(true);
                // Menus and the wait cursor stay this way until RunWorkerCompleted restores them.
                _formProgress.Show();
                _formProgress.Activate();
                this.Cursor = Cursors.WaitCursor;
                _bkgOptimizer.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the weights into the optimized settings, tagged with the channel number. The CDA
        /// limit comes from CdaLOptimum through Convert.ToUInt32, which rounds to the nearest
        /// integer. The settings are then written to the device and the outcome is shown.
        /// </summary>
        private void UpdateCFMChanSettings(Weights weights)
        {
            if (weights != null)
            {
                ChanSettingsOptimized.Channel = (ushort)Channel.Number;
                ChanSettingsOptimized.Cda_L_CompFact_R1 = weights.CompsR1L;
                ChanSettingsOptimized.Cda_L_CompFact_R2 = weights.CompsR2L;
                ChanSettingsOptimized.Cda_L_CompFact_R3 = weights.CompsR3L;
                ChanSettingsOptimized.Cda_L_Weight_R1 = weights.Weight1;
                ChanSettingsOptimized.Cda_L_Weight_R2 = weights.Weight2;
                ChanSettingsOptimized.Cda_L_Weight_R3 = weights.Weight3;

                ChanSettingsOptimized.VRegion1 = weights.VRegion1;
                ChanSettingsOptimized.VRegion2 = weights.VRegion2;
                ChanSettingsOptimized.VRegion3 = weights.VRegion3;
                ChanSettingsOptimized.VRegion4 = weights.VRegion4;
                ChanSettingsOptimized.TolGcdaLimit = Convert.ToUInt32(weights.CdaLOptimum);
                ChanSettingsOptimized.AlignmentSlope = weights.AlignType;     // do not truncate to Byte here yet.
                ChanSettingsOptimized.AlignmentHeight = weights.AlignVal;

                if (Channel.CfmModel.Write(ChanSettingsOptimized, -1))
                    MessageBox.Show("CFM update successful!", "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("CFM failed to update!", "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// File and Settings menus are switched together with the optimize items. Re-enabling the
        /// optimize items still requires a valid key, and file view for auto-optimize.
        /// </summary>
        private void DisableMenus(bool disable = true)
        {
            _menuFile.Enabled = !disable;
            _menuSettings.Enabled = !disable;
            OptimizeMenuEnable(!disable);
        }

        /// <summary>
        /// File-view manual recalculation: collects entries by class, recomputes all four CDA
        /// arrays with the current optimized settings, and assigns them to the statistics. The
        /// report is then refreshed, directly when the report step is current and through
        /// SetProcessCtrlPanel otherwise.
        /// </summary>
        private void RecalculateUsingManualSettings()
        {
            // Create an new analysis object base on the current weight settings specified by the user.
            CdaAnalysis cda = new CdaAnalysis();
            if (ChanSettingsOptimized == null && ChanSettings != null)
                ChanSettingsOptimized = ChanSettings.Clone();

            List<CfmLogEntry> logEntryGood, logEntryMissing, logEntryEmpty, logEntryInsul;
            cda.AnalysisWeights = CollectLogSamplesByClassID(out logEntryGood, out logEntryMissing, out logEntryEmpty, out logEntryInsul);

            Weights cw = CalculateCdaErrorByWeight(cda, logEntryGood, logEntryMissing, logEntryEmpty, logEntryInsul);

            _procStatsCdaGood.DataCdaOptimized = cw.CdaGood;
            _procStatsCdaEmpty.DataCdaOptimized = cw.CdaEmpty;
            _procStatsCdaInsulate.DataCdaOptimized = cw.CdaInsul;
            _procStatsCdaMissing.DataCdaOptimized = cw.CdaMissing;

            // Manual update.
            if (_currentStep == Process.CreateReport)
                PrepareReportData(_listTermProcess[(int)Process.CreateReport], IsDataOptimized, true);
            else
                SetProcessCtrlPanel(_listTermProcess[(int)Process.CreateReport], IsDataOptimized, true);
        }

        /// <summary>
        /// Per class ID, takes the first N entries in file order, where N is the configured count.
        /// With 45 good entries and 50 required the array has 45 slots; with 60, only the first 50
        /// are used. The weights start from ChanSettingsOptimized.
        /// </summary>
        private Weights CollectLogSamplesByClassID(out List<CfmLogEntry> logEntryGood, out List<CfmLogEntry> logEntryMissing, out List<CfmLogEntry> logEntryInsul, out List<CfmLogEntry> logEntryEmpty)
        {
            Weights wa = new Weights();

            // Get the distributions of each label, all logs with the corresponding class name of Good will be in the optimization.
            // Note: countsXXX should equal to the length of the Cda array in Stats object of _termResults.
            int countsGood       = Validation.ApplicationInfo.CountsGood;
            logEntryGood    = _logEntries.FindAll(x => x.ClassID == 1).Take(countsGood).ToList();

            int countsMissing    = Validation.ApplicationInfo.CountsMissing;
            logEntryMissing    = _logEntries.FindAll(x => x.ClassID == 3).Take(countsMissing).ToList();

            int countsInsul      = Validation.ApplicationInfo.CountsInsul;
            logEntryInsul  = _logEntries.FindAll(x => x.ClassID == 4).Take(countsInsul).ToList();

            int countsEmpty = Validation.ApplicationInfo.CountsEmpty;
            logEntryEmpty = _logEntries.FindAll(x => x.ClassID == 5).Take(countsEmpty).ToList();

            int countGood   = logEntryGood.Count, countMissing = logEntryMissing.Count, countInsul = logEntryInsul.Count, countEmpty = logEntryEmpty.Count;

            // Create the structures for recalculation.
            wa = new Weights(ChanSettingsOptimized)
            {
                CdaGood = new float[countGood],
                CdaEmpty = new float[countEmpty],
                CdaMissing = new float[countMissing],
                CdaInsul = new float[countInsul]
            };
            return wa;
        }

        /// <summary>
        /// Live manual recalculation from the samples held in the steps rather than from a file.
        /// The weights come from the optimized settings, and the new arrays are sized to the
        /// current CDA data of each class. It stops with a message when the learn step has no learn
        /// curve.
        /// </summary>
        private void RecalculateUsingManualSettingsLive()
        {
            CdaAnalysis cda = new CdaAnalysis();
            if (ChanSettingsOptimized == null && ChanSettings != null)
                ChanSettingsOptimized = ChanSettings.Clone();

            // Create an new analysis object base on the current weight settings specified by the user.
            cda.AnalysisWeights = new Weights()
            {
                CompsR1L = ChanSettingsOptimized.Cda_L_CompFact_R1,
                CompsR2L = ChanSettingsOptimized.Cda_L_CompFact_R2,
                CompsR3L = ChanSettingsOptimized.Cda_L_CompFact_R3,
                Weight1 = ChanSettingsOptimized.Cda_L_Weight_R1,
                Weight2 = ChanSettingsOptimized.Cda_L_Weight_R2,
                Weight3 = ChanSettingsOptimized.Cda_L_Weight_R3,
                VRegion1 = ChanSettingsOptimized.VRegion1,
                VRegion2 = ChanSettingsOptimized.VRegion2,
                VRegion3 = ChanSettingsOptimized.VRegion3,
                VRegion4 = ChanSettingsOptimized.VRegion4,
                CdaLOptimum = ChanSettingsOptimized.TolGcdaLimit,
                AlignVal = ChanSettingsOptimized.AlignmentHeight,
                AlignType = ChanSettingsOptimized.AlignmentSlope
            };

            // Create the structures for recalculation.
            _procStatsCdaGood.DataCdaOptimized = new float[_procStatsCdaGood.DataCda.Length];
            _procStatsCdaEmpty.DataCdaOptimized = new float[_procStatsCdaEmpty.DataCda.Length];
            _procStatsCdaMissing.DataCdaOptimized = new float[_procStatsCdaMissing.DataCda.Length];
            _procStatsCdaInsulate.DataCdaOptimized = new float[_procStatsCdaInsulate.DataCda.Length];

            if (_listTermProcess[(int)Process.LearnCFM].CurveLearnResp == null)    // need the learn curve to complete the procedure.
            {
                MessageBox.Show("Learn curve data missing!", "Terminal Validation Optimization", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // update max offset
            for (int j = 0; j < 6; j++) // step through each TermResult
            {
                // j 1 to 4 select steps by list position, and j 0 and 5 match no case. Sample i is
                // recomputed from LearnCurveATR[i] and CurveResponses[i], so those lists must hold
                // at least as many items as the CDA data being replaced.
                cda.RunStart = 0;
                switch (j)
                {
                    case 2: // recalculate Good
                        int cdaLenGood = _procStatsCdaGood.DataCdaOptimized.Length;
                        for (int i = 0; i < cdaLenGood; i++)
                        {
                            float cdaGood = ReCalculateCurveCDA(cda, _listTermProcess[j].LearnCurveATR[i], _listTermProcess[j].CurveResponses[i]);
                            _procStatsCdaGood.DataCdaOptimized[i] = cdaGood;
                        }
                        break;

                    case 1: // recalculate Empty
                        int cdaLenEmpty = _procStatsCdaEmpty.DataCdaOptimized.Length;
                        for (int i = 0; i < cdaLenEmpty; i++)
                        {
                            float cdaEmpty = ReCalculateCurveCDA(cda, _listTermProcess[j].LearnCurveATR[i], _listTermProcess[j].CurveResponses[i]);
                            _procStatsCdaEmpty.DataCdaOptimized[i] = cdaEmpty;
                        }
                        break;

                    case 4: // recalculate Insulation
                        int cdaLenInsul = _procStatsCdaInsulate.DataCdaOptimized.Length;
                        for (int i = 0; i < cdaLenInsul; i++)
                        {
                            float cdaInsul = ReCalculateCurveCDA(cda, _listTermProcess[j].LearnCurveATR[i], _listTermProcess[j].CurveResponses[i]);
                            _procStatsCdaInsulate.DataCdaOptimized[i] = cdaInsul;
                        }
                        break;

                    case 3: // recalculate Missing
                        int cdaLenMissing = _procStatsCdaMissing.DataCdaOptimized.Length;
                        for (int i = 0; i < cdaLenMissing; i++)
                        {
                            float cdaMissing = ReCalculateCurveCDA(cda, _listTermProcess[j].LearnCurveATR[i], _listTermProcess[j].CurveResponses[i]);
                            _procStatsCdaMissing.DataCdaOptimized[i] = cdaMissing;
                        }
                        break;
                }
            }

            // Manual update.
            if (_currentStep == Process.CreateReport)
                PrepareReportData(_listTermProcess[(int)Process.CreateReport], true, true);
            else
                SetProcessCtrlPanel(_listTermProcess[(int)Process.CreateReport], true, true);
        }

        /// <summary>
        /// For each region, the target is the region percentage of TargPeakRaw: VRegion2 40 with
        /// TargPeakRaw 2000 gives 800. Regions 1 to 3 are searched from the start of the curve and
        /// region 4 from the end. Any exception leaves all four indexes at 0 and returns false.
        /// </summary>
        private bool GetVR_AlignOffset(ICurveResponse learnCurve, Weights weights, int vr100, int vr0,
                              out int newVR1, out int newVR2, out int newVR3, out int newVR4)
        {
            bool success = false;
            newVR1 = newVR2 = newVR3 = newVR4 = 0;
            try
            {
                int numCounts = learnCurve.Data.Length;
                int dataPeak = learnCurve.VrLoc1; // original Peak data
                float targetVal = weights.VRegion1 * learnCurve.TargPeakRaw / 100; //targeted Peak.
                FindVRIndex(learnCurve, targetVal, out newVR1, true);

                dataPeak = learnCurve.VrLoc2; // original Peak data
                targetVal = weights.VRegion2 * learnCurve.TargPeakRaw / 100; //targeted Peak.
                FindVRIndex(learnCurve, targetVal, out newVR2, true);

                dataPeak = learnCurve.VrLoc3; // original Peak data
                targetVal = weights.VRegion3 * learnCurve.TargPeakRaw / 100; //targeted Peak.
                FindVRIndex(learnCurve, targetVal, out newVR3, true);

                dataPeak = learnCurve.VrLoc4; // original Peak data
                targetVal = weights.VRegion4 * learnCurve.TargPeakRaw / 100; //targeted Peak.
                FindVRIndex(learnCurve, targetVal, out newVR4, false);
                success = true;
            }
            catch (Exception) { }
            return success;
        }

        /// <summary>
        /// Walks the curve from the chosen end. newVR is set to the first sample of each run above
        /// the target. maxOffset is 2% of the sample count: 500 samples give 10. The twelfth
        /// consecutive sample above the target then stops the walk, returns true and keeps that
        /// run's start. Without such a run, newVR ends at the start of the last run above the
        /// target (0 if none) and false is returned.
        /// </summary>
        private bool FindVRIndex(ICurveResponse learnCurve, float vrTarget, out int newVR, bool isRising)
        {
            int numCounts = learnCurve.Data.Length;
            int maxOffset = numCounts * 2 / 100;  // look at the number of sample at 2 percent.
            int index, offsetCount = 0;
            bool failed = false;
            newVR = 0;
            if (isRising)
                index = 0;
            else
                index = numCounts - 1;

            while (numCounts > 0)
            {
                if (learnCurve.Data[index] > vrTarget)
                {
                    if (offsetCount == 0)
                        newVR = index;

                    if (offsetCount > maxOffset)
                    {
                        failed = true;
                        break;
                    }
                    offsetCount++;
                }
                else
                    offsetCount = 0;
                if (isRising)
                    index++;
                else
                    index--;
                numCounts--;
            }

            return failed;
        }

        /// <summary>
        /// Opens, or brings forward, the manual optimizer window. It is built once, with the
        /// capture settings as defaults and the optimized copy as its values. Its handlers
        /// recalculate, revert, write to the device and clean up. Optimized settings are cloned
        /// from the capture settings when none exist yet.
        /// </summary>
        private void OnWeights(object sender, EventArgs e)
        {
            if (ChanSettingsOptimized == null && ChanSettings != null)
                ChanSettingsOptimized = ChanSettings.Clone();

            if (ChanSettingsOptimized != null)
            {
                if (_formWeights == null || _formWeights.IsDisposed)
                {
                    _formWeights = new FormWeightComps();
                    _formWeights.TopMost = true;
                    _formWeights.DefaultSettings = ChanSettings.Clone();    // will not be modified regardless of value types
                    _formWeights.EnableApplyCfm(CfmModel != null ? CfmModel.Connected : false);
                    _formWeights.LoadValues(ChanSettingsOptimized);

                    // Recalculate: marks the data optimized unless a revert has just happened,
                    // refreshes the window's values, and recomputes from file entries or live
                    // samples. The live path also rebuilds the statistics dialog. The dialog is
                    // then shown above other windows.
                    _formWeights.RecalcDistribution += (s, o) =>
                    {
                        if (!_isReverted)
                            this.IsDataOptimized = true;
                        _isReverted = false;
                        _formWeights.UpdateValues(ChanSettingsOptimized);

                        // Apply the optimization on a single curve or map.
                        if (DataViewState == ViewState.FileView)  // Use for file view.
                        {
                            if (_logEntries.Count > 0)
                                RecalculateUsingManualSettings();
                        }
                        else  // Use for CFM live view.
                        {
                            RecalculateUsingManualSettingsLive();
                            _ctrlReport.GenerateStatsDialog(LogFilePath, Validation, ChanSettingsOptimized);
                        }

                        _ctrlReport.ShowStatsDialog(1);
                        _ctrlReport.SetStatsDialogTopMost(true);
                    };

                    // Revert: discards edits by cloning the capture settings again and
                    // recomputing. The flag keeps the next recalculation from marking the data
                    // optimized.
                    _formWeights.RevertSettings += (x, o) =>
                    {
                        _isReverted = true;
                        this.IsDataOptimized = false;
                        ChanSettingsOptimized = ChanSettings.Clone();
                        _formWeights.UpdateValues(ChanSettingsOptimized);

                        // Apply the optimization on a single curve or map.
                        if (DataViewState == ViewState.FileView)  // Use for file view.
                        {
                            if (_logEntries.Count > 0)
                                RecalculateUsingManualSettings();
                        }
                        else  // Use for CFM live view.
                        {
                            RecalculateUsingManualSettingsLive();
                            _ctrlReport.GenerateStatsDialog(LogFilePath, Validation, ChanSettingsOptimized);
                        }

                        _ctrlReport.ShowStatsDialog(1);
                        _ctrlReport.SetStatsDialogTopMost(true);
                    };

                    // Writes the optimized settings, tagged with this channel's number, to the
                    // device and reports whether the write succeeded.
                    _formWeights.UpdateCFMSettings += (s, o) =>
                    {
                        if (Channel != null)
                        {
                            ChanSettingsOptimized.Channel = (ushort)Channel.Number;

                            _formWeights.UpdateValues(ChanSettingsOptimized);
                            if (Channel.CfmModel.Write(ChanSettingsOptimized, -1))
                                MessageBox.Show("CFM update successful!", "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show("CFM failed to update!", "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    };

                    // On close, the optimized settings are dropped when no statistics dialog
                    // exists. The dialog's topmost state is released, and in file view the manual
                    // menus are re-enabled when a log is loaded and the key is valid. The window
                    // is then disposed and the field cleared.
                    _formWeights.FormClosed += (x, o) =>
                    {
                        if (_ctrlReport.GetStatisticDialog() == null)
                            ChanSettingsOptimized = null;

                        _ctrlReport.SetStatsDialogTopMost(false);
                        if (DataViewState == ViewState.FileView)
                        {
                            _menuOptimizeManual.Enabled = (_logEntries.Count > 0) && IsSecurityKeyValid;
                            _tsManualOptimize.Enabled = (_logEntries.Count > 0) && IsSecurityKeyValid;
                        }

                        _formWeights.Dispose();
                        _formWeights = null;
                    };
                }
                _formWeights.Show();
                _formWeights.Activate();
                if (_ctrlReport != null)
                    _ctrlReport.ShowStatsDialog(1);
            }
        }

        #endregion

        #region Security Methods

        /// <summary>
        /// Locking disables the optimize menus and closes the manual optimizer. Unlocking
        /// re-enables the menus, subject to the usual key and view checks.
        /// </summary>
        public void SecurityKeyLockdown(bool lockdown = true)
        {
            OptimizeMenuEnable(!lockdown);
            if (lockdown)
                CloseManualOptimizer();
        }

        #endregion
        #endregion



        /// <summary>
        /// Fills the banner panel with a horizontal gradient from white on the left to the logo
        /// blue on the right; the brush is disposed after each paint.
        /// </summary>
        private void OnPainGradient(object sender, PaintEventArgs e)
        {
            Panel pnl = sender as Panel;
            if (pnl != null)
            {
                var left = Color.White;
                var right = Util.LogoBlue(255);
                var rc = pnl.ClientRectangle;
                using (var b = new LinearGradientBrush(rc, left, right, 0f))
                {
                    e.Graphics.FillRectangle(b, rc);
                }
            }
        }

        /// <summary>
        /// The gradient depends on the panel width, so the whole panel is invalidated on resize to
        /// repaint it at the new size.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            Panel pnl = sender as Panel;
            if (pnl != null)
            {
                pnl.Invalidate();
            }
        }

        /// <summary>
        /// Opens the chosen PDF through Process.Start. The type is fully qualified because Process
        /// in this namespace is the step enum.
        /// </summary>
        private void OpenPDFReport(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "Adobe PDF|*.pdf";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    System.Diagnostics.Process.Start(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Shows the About dialog modally and disposes it afterwards.
        /// </summary>
        private void OnHelpAbout(object sender, EventArgs e)
        {
            using (var dlg = new AboutForm("CrimpAbility", ""))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Unsubscribes from CfmOps and closes the statistics dialog and manual optimizer. It then
        /// disposes the step control hosted in the panel, removes the channel handlers, closes the
        /// progress window and disposes the worker before the designer components and the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CfmOps.CallValidationViewer -= OnCallValidationViewer;
            if (_ctrlReport != null && _ctrlReport.GetStatisticDialog() != null)
                _ctrlReport.GetStatisticDialog().Close();

            if (_formWeights != null)
                _formWeights.Close();
            foreach (var ctrl in _pnlCtrls.Controls)
            {
                ((UserControl)ctrl).Dispose();
            }

            if (Channel != null)
                CfmChannelCleanup();

            if (_formProgress != null)
                _formProgress.Close();
            if (_bkgOptimizer != null)
                _bkgOptimizer.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
