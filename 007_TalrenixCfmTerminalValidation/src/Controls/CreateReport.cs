using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using static Talrenix.Cfm.TerminalValidation.TermProcess;

namespace Talrenix.Cfm.TerminalValidation.Controls
{
    /// <summary>
    /// The panel of the study's last step. It tells whether the study is complete, opens the
    /// statistics window (FormValidationRep) fed with the study's peak and CDA statistics, and
    /// starts a new report.
    /// </summary>
    public class CreateReport : UserControl
    {
        private readonly FormValidation _owner;
        private readonly Validation _validation;
        private readonly Label _lblStatus = new Label();
        private readonly Label _lblDetail = new Label();
        private readonly Button _cmdViewReport = new Button();
        private readonly Button _cmdNewReport = new Button();
        private FormValidationRep _statsDialog;
        private List<StatsPeak> _listStatsPeak = new List<StatsPeak>();
        private List<StatsCda> _listStatsCda = new List<StatsCda>();
        private IChannelSettings _settings;

        /// <summary>
        /// Raised by New Report: the owner asks and restarts the study.
        /// </summary>
        public event EventHandler RestartNewReport;

        /// <summary>
        /// Raised when the statistics window closes after a report of a logged study was written:
        /// the study's log is then closed under the report's name.
        /// </summary>
        public event EventHandler CloseLogFile;

        /// <summary>
        /// The log the statistics window was last made for.
        /// </summary>
        public string LogFilePath { get; private set; }

        public CreateReport(FormValidation owner, Validation validation)
        {
            _owner = owner;
            _validation = validation;
            BackColor = Color.White;

            _lblStatus.Dock = DockStyle.Top;
            _lblStatus.Height = 60;
            _lblStatus.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold);
            _lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            _lblDetail.Dock = DockStyle.Top;
            _lblDetail.Height = 40;
            _lblDetail.Font = new Font("Trebuchet MS", 9.75F);

            _cmdViewReport.SetBounds(10, 110, 200, 60);
            _cmdViewReport.Text = CfmOps.RM.GetString("tmv_ViewReport");
            _cmdViewReport.Image = Properties.Resources.report_add;
            _cmdViewReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdViewReport.Enabled = false;
            _cmdViewReport.Click += (s, e) => ShowStats();

            _cmdNewReport.SetBounds(220, 110, 200, 60);
            _cmdNewReport.Text = CfmOps.RM.GetString("tmv_NewReport");
            _cmdNewReport.Image = Properties.Resources.Reset_x24;
            _cmdNewReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdNewReport.Click += (s, e) => RestartNewReport?.Invoke(this, e);

            Controls.Add(_cmdNewReport);
            Controls.Add(_cmdViewReport);
            Controls.Add(_lblDetail);
            Controls.Add(_lblStatus);
        }

        /// <summary>
        /// Forgets the statistics and closes their window.
        /// </summary>
        public void ClearReportStats()
        {
            _listStatsPeak = new List<StatsPeak>();
            _listStatsCda = new List<StatsCda>();
            _statsDialog?.Close();
            _statsDialog = null;
        }

        public void EnabledReportButton(bool enable)
        {
            _cmdViewReport.Enabled = enable;
        }

        /// <summary>
        /// Takes the statistics the next statistics window shows.
        /// </summary>
        public void SetReportStats(List<StatsPeak> listStatsPeak, List<StatsCda> listStatsCda, IChannelSettings settings)
        {
            _listStatsPeak = listStatsPeak;
            _listStatsCda = listStatsCda;
            _settings = settings;
        }

        /// <summary>
        /// Shows whether every step is complete, and whether the CDA figures come from optimized
        /// (or manually set) weights.
        /// </summary>
        public void UpdateStatusReport(TermProcess process, bool optimized, bool manual)
        {
            _lblStatus.Text = CfmOps.RM.GetString(process.IsComplete ? "tmv_ReportReady" : "tmv_ReportNotReady");
            _lblStatus.ForeColor = process.IsComplete ? Color.Green : Color.FromArgb(192, 0, 0);
            _lblDetail.Text = optimized ? CfmOps.RM.GetString(manual ? "tmv_ManualOptimize" : "tmv_Optimized") : "";
        }

        /// <summary>
        /// Makes the statistics window anew from the statistics set last, and shows it.
        /// </summary>
        public void GenerateStatsDialog(string logPath, Validation validation, IChannelSettings settings)
        {
            _statsDialog?.Close();
            LogFilePath = logPath;

            var dlg = new FormValidationRep();
            // A live study is logged as it runs: its report also names the log.
            dlg.DataViewState = _owner.DataViewState == ViewState.LiveView ? ViewState.Logged : _owner.DataViewState;
            dlg.InitializeData(logPath, validation, settings);
            dlg.InitializeCharts(_listStatsCda.Any(s => s.UseOptimizedCDA));
            dlg.UpdateControlsAppInfo(validation.ApplicationInfo);

            dlg.DeterminePeakBellOverlap(_listStatsPeak);
            dlg.DetermineCDABellOverlap(_listStatsCda);
            dlg.UpdatePeakResults(_listStatsPeak);
            dlg.UpdateCdaResults(_listStatsCda);
            dlg.UpdateCDAPassFailControls(_listStatsCda);
            dlg.CreatePeakDistributionChart(_listStatsPeak);
            dlg.CreatePeakScatterChart(_listStatsPeak);
            dlg.CreateCdaDistributionChart(_listStatsCda);
            dlg.CreateCdaScatterChart(_listStatsCda);

            dlg.FormClosed += OnStatsDialogClosed;
            _statsDialog = dlg;
            ShowStatsDialog();
        }

        private void OnStatsDialogClosed(object sender, FormClosedEventArgs e)
        {
            if (sender == _statsDialog)
                _statsDialog = null;
            if (!string.IsNullOrWhiteSpace(_validation.PDFReportPath))
                CloseLogFile?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The statistics window, or null when none is open.
        /// </summary>
        public Form GetStatisticDialog()
        {
            return _statsDialog;
        }

        public void ShowStatsDialog()
        {
            ShowStatsDialog(-1);
        }

        /// <summary>
        /// Brings the statistics window (if any) to the front on the given tab (-1: as it is).
        /// </summary>
        public void ShowStatsDialog(int tab)
        {
            if (_statsDialog == null)
                return;
            if (!_statsDialog.Visible)
                _statsDialog.Show(_owner);
            if (_statsDialog.WindowState == FormWindowState.Minimized)
                _statsDialog.WindowState = FormWindowState.Normal;
            _statsDialog.SelectTabPage(tab);
            _statsDialog.Activate();
        }

        public void SetStatsDialogTopMost(bool topMost)
        {
            if (_statsDialog != null)
                _statsDialog.TopMost = topMost;
        }

        public void ShowStats()
        {
            ShowStats(false, null);
        }

        /// <summary>
        /// Shows the statistics: the open window, else a new one once there are statistics. With
        /// optimized weights the panel tells their separation.
        /// </summary>
        public void ShowStats(bool optimized, Weights weights)
        {
            if (optimized && weights != null)
                _lblDetail.Text = $"{CfmOps.RM.GetString("tmv_Optimized")}: Separation = {weights.Separation:F3}";
            if (_statsDialog == null && _listStatsCda.Count > 0)
                GenerateStatsDialog(_owner.LogFilePath, _validation, _settings);
            else
                ShowStatsDialog();
        }
    }
}
