/*
 * Displays a terminal validation result: a summary tab with pass/fail icons and three
 * application-info user controls, plus distribution, scatter and raw-data tabs for CDA and for
 * peak values. Callers fill it in steps. InitializeData stores the validation and channel
 * settings, and InitializeCharts creates the four ChartDirector XYChart objects. The Create*Chart,
 * Update*Results, Determine*BellOverlap and UpdateCDAPassFailControls methods then take lists of
 * per-process statistics and write into charts, labels and grids. The chart fields stay null until
 * InitializeCharts has run, so every Create*Chart call depends on it coming first. The Print PDF
 * menu item copies control values back into the validation, saves it, renders panels and charts to
 * PNG files beside the executable and passes their paths to ReportWriter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ChartDirector;
using System.Globalization;
using System.Linq;

using static Talrenix.Cfm.TerminalValidation.TermProcess;
using Talrenix.Cfm.TerminalValidation.UserCtrls;
using System.Collections.Generic;

using Talrenix.Utilities;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// Class FormValidationRep.
    /// </summary>
    public partial class FormValidationRep : Form
    {
        /// <summary>
        /// The tab ids
        /// </summary>
        private enum TabIDs
        {
            /// <summary>
            /// Each value is used as an index into _tabReports.TabPages, so the order must match
            /// the order in which the designer adds the pages: Results Summary, CDA Distribution,
            /// CDA Scatter, CDA Data, Peak Distribution, Peak Scatter, Peak Data; Translate and
            /// SelectTabPage depend on it.
            /// </summary>
            ResultsSumm,
            CDADistribution,
            CDAScatterPlot,
            CDAData,
            PeakDistribution,
            PeakScatterPlot,
            PeakData,
            /// <summary>
            /// PageCount equals 7, one past the last page index, and is not itself a page.
            /// </summary>
            PageCount,
        }
        #region Public Properties

        /// <summary>
        /// Gets or sets the state of the termination data view as read from log file.
        /// </summary>
        /// <value>
        /// The state of the data view.
        /// </value>
        public ViewState DataViewState { get; set; }

        /// <summary>
        /// Gets or sets the sensor units shown on the peak charts.
        /// </summary>
        public string Units { get; set; } = "N";

        #endregion

        #region Private Fields

        // Our chart objects.
        private ChartDirector.XYChart _chartDistPeak;
        private ChartDirector.XYChart _chartScatterPeaks;
        /// <summary>
        /// Each XYChart is created at its viewer's size in InitializeCharts; the Create*Chart
        /// methods add layers and marks to it and then render it with makeImage, so layers pile up
        /// if a Create method runs twice on the same chart object.
        /// </summary>
        private ChartDirector.XYChart _chartDistCda;
        private ChartDirector.XYChart _chartScatterCda;

        // Color definitions for the plots.
        private int _lineColInsul = Color.DarkOrange.ToArgb() & 0xffffff;
        /// <summary>
        /// ToArgb() &amp; 0xffffff clears the alpha byte and leaves 0xRRGGBB with a zero top byte,
        /// which ChartDirector reads as an opaque colour; with the 0xFF alpha kept, ChartDirector
        /// would treat the colour as fully transparent.
        /// </summary>
        private int _lineColGood = Color.LimeGreen.ToArgb() & 0xffffff;
        private int _lineColMiss = Color.Blue.ToArgb() & 0xffffff;
        private int _lineColEmpty = Color.MediumOrchid.ToArgb() & 0xffffff;


        // Associated UserControls
        private CableData _ctrlCableData;         // Control for editing the cable / crimping info
        private CrimpMonData _ctrlCrimpMon;     // Control for editing the crimp monitor info
        private MachineData _ctrlMachData;      // Control for editing the machine info

        /// <summary>
        /// Stays null until InitializeData runs; UpdateCDAPassFailControls and OnCreateReport
        /// dereference it, so they need that call first.
        /// </summary>
        private Validation _validation = null;

        /// <summary>
        /// Handed to ReportWriter together with the validation; null from construction until
        /// InitializeData assigns it.
        /// </summary>
        private IChannelSettings _channelSettings = null;
        /// <summary>
        /// Set by InitializeCharts and passed to ReportWriter so the report knows whether optimized
        /// data was charted.
        /// </summary>
        private bool _isDataOptimized = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormValidationRep"/> class.
        /// </summary>
        public FormValidationRep()
        {
            // Set the license code to remove the banner from the Chart
            Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

            // Init form
            InitializeComponent();

            // The handler runs once, when the form is first shown, after the constructor and any
            // Initialize* calls the owner makes before showing it.
            Load += OnFormValidationRep_Load;

            // The three user controls go into rows 0, 1 and 2 of the single-column table, whose
            // three 33% rows give each control a third of the height.
            _ctrlCableData = new CableData(null);
            _tlpApplicationInfo.Controls.Add(_ctrlCableData, 0, 0);
            _ctrlCrimpMon = new CrimpMonData(null);
            _tlpApplicationInfo.Controls.Add(_ctrlCrimpMon, 0, 1);
            // The field initializer has just left _channelSettings null and InitializeData cannot
            // have run yet, so the argument is always true here and the clear button starts
            // enabled.
            _ctrlCrimpMon.EnableClearButton(_channelSettings == null);  // we allow this button only if the _channelSettings does not exist.
            _ctrlMachData = new MachineData(null);
            _tlpApplicationInfo.Controls.Add(_ctrlMachData, 0, 2);

            // Sizes the three new controls to the panel's current width now; later width changes
            // reach them through the panel's Resize event.
            OnPanelResize(_pnlParent, null);

            // Replaces the designer's English texts with resource strings; it must follow
            // InitializeComponent because it writes to designer controls and indexes TabPages
            // through TabIDs.
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the units, the validation and the channel settings used by the report.
        /// </summary>
        /// <param name="logFilePath">The log file path.</param>
        /// <param name="validation">The validation.</param>
        /// <param name="channelSettings">The channel settings.</param>
        public void InitializeData(string logFilePath, Validation validation, IChannelSettings channelSettings)
        {
            // With null settings Units keeps its default "N".
            if (channelSettings != null)
            {
                // The text of SensorUnits becomes the unit suffix in the peak axis titles, e.g.
                // "Peak (N)", and in the scatter tooltips.
                Units = channelSettings.SensorUnits.ToString();
            }

            _channelSettings = channelSettings;        // will be null if we are loading a log file.
            // Kept for the pass/fail checks and for the save and report path in OnCreateReport.
            _validation = validation;

            // For a null or blank path the title set by Translate stays as it is; otherwise the
            // path is appended to the same localized title.
            if (!string.IsNullOrWhiteSpace(logFilePath))
            {
                Text = $"CrimpAbility {CfmOps.RM.GetString( (ResourceProperty.tmv_TermValidReport))} - {logFilePath}";
            }
        }

        /// <summary>
        /// Initializes the Data Plot.
        /// </summary>
        /// <param name="isOptimized">Whether the data has been optimized.</param>
        public void InitializeCharts( bool isOptimized = false)
        {
            // Depicts Result has been optimized for improved CPK numbers.
            _isDataOptimized = isOptimized;
            // With isOptimized true each chart title gets "- " plus the localized Optimized text
            // after a space; with false the suffix is empty and the title ends in a single
            // trailing space.
            string cOptimized = isOptimized ? $"- {CfmOps.RM.GetString(ResourceProperty.tmv_Optimized)}" : "";

            // Init the Peak and Cda chart
            _chartViewerDistPeak.ChartSizeMode = WinChartSizeMode.Scale;
            // In Scale mode the viewer scales the rendered image to fit its own size, so the chart
            // keeps its shape when the tab is resized.
            _chartViewerDistCda.ChartSizeMode = WinChartSizeMode.Scale;

            // Init peak chart
            _chartDistPeak = new XYChart(_chartViewerDistPeak.Width, _chartViewerDistPeak.Height, 0xffffff, 0xffffff, 0);
            // The plot area starts at (55, 40) and is 100 px narrower and shorter than the viewer,
            // e.g. a 727x488 viewer gives a 627x388 plot, with light grey (0xcccccc) grid lines.
            _chartDistPeak.setPlotArea(55, 40, _chartViewerDistPeak.Width - 100, _chartViewerDistPeak.Height - 100,
                0xffffff, -1, -1, 0xcccccc, 0xcccccc);

            string title = $"{CfmOps.RM.GetString(ResourceProperty.tmv_PeakDistribution)} {cOptimized}";
            _chartDistPeak.addTitle(Chart.TopCenter, title, "Arial Bold Italic", 18);
            // setClipping keeps layers inside the plot area, so bell curves that span mean ± 4
            // standard deviations are cut at the axis limits rather than drawn over the margins.
            _chartDistPeak.setClipping();
            _chartDistPeak.setRoundedFrame();
            _chartDistPeak.setDefaultFonts("Arial");

            // Init Peak scatter chart
            _chartScatterPeaks = new XYChart(_chartViewerScatterPeak.Width, _chartViewerScatterPeak.Height, 0xffffff, 0xffffff, 0);
            // The scatter charts start their plot 65 px from the left instead of 55; the width and
            // height offsets match the distribution charts.
            _chartScatterPeaks.setPlotArea(65, 40, _chartViewerScatterPeak.Width - 100, _chartViewerScatterPeak.Height - 100,
                0xffffff, -1, -1, 0xcccccc, 0xcccccc);
            // The same optimized suffix is appended to all four titles.
            title = $"{CfmOps.RM.GetString(ResourceProperty.tmv_PeakValues)} {cOptimized}";
            _chartScatterPeaks.addTitle(Chart.TopCenter, title, "Arial Bold Italic", 18);
            _chartScatterPeaks.setClipping();
            _chartScatterPeaks.setRoundedFrame();
            _chartScatterPeaks.setDefaultFonts("Arial");

            // Init Cda chart
            _chartDistCda = new XYChart(_chartViewerDistCda.Width, _chartViewerDistCda.Height, 0xffffff, 0xffffff, 0);
            _chartDistCda.setPlotArea(55, 40, _chartViewerDistCda.Width - 100, _chartViewerDistCda.Height - 100,
                0xffffff, -1, -1, 0xcccccc, 0xcccccc);
            title = $"{CfmOps.RM.GetString(ResourceProperty.tmv_CDADistribution)} {cOptimized}";
            _chartDistCda.addTitle(Chart.TopCenter, title, "Arial Bold Italic", 18);
            _chartDistCda.setClipping();
            _chartDistCda.setRoundedFrame();
            _chartDistCda.setDefaultFonts("Arial");

            // Init Cda scatter chart
            _chartScatterCda = new XYChart(_chartViewerScatterCda.Width, _chartViewerScatterCda.Height, 0xffffff, 0xffffff, 0);
            _chartScatterCda.setPlotArea(65, 40, _chartViewerScatterCda.Width - 100, _chartViewerScatterCda.Height - 100,
                0xffffff, -1, -1, 0xcccccc, 0xcccccc);
            title = $"{CfmOps.RM.GetString(ResourceProperty.tmv_CDAValues)} {cOptimized}";
            _chartScatterCda.addTitle(Chart.TopCenter, title, "Arial Bold Italic", 18);
            _chartScatterCda.setClipping();
            _chartScatterCda.setRoundedFrame();
            _chartScatterCda.setDefaultFonts("Arial");
        }


        /// <summary>
        /// Called when the form load is complete. First display then Select First TabPage.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnFormValidationRep_Load(Object sender, EventArgs e)
        {
            // Show on each page sets its Visible flag; it neither adds nor removes pages, so the
            // TabIDs indexes stay valid.
            foreach (TabPage tabPage in _tabReports.TabPages)
            {
                tabPage.Show();  // Independent of whether or the Tag Name.
            }

            #pragma warning disable
            // Index 0 (ResultsSumm) is the page the designer adds first.
            _tabReports.TabPages[(int)TabIDs.ResultsSumm].Select();
            #pragma warning restore
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Marks the good, missing-strand and insulation peak statistics as passing when the good
        /// group's mean + 3σ lies below the other group's mean − 3σ; nothing changes unless all
        /// three groups are present. Example: good mean 100, σ 5 gives 115; missing mean 140, σ 6
        /// gives 122; since 115 &lt; 122 both pass.
        /// </summary>
        internal void DeterminePeakBellOverlap(List<StatsPeak> listStats)
        {
            try
            {
                // Find returns the first entry with that step or null; entries with the same step
                // after it are updated later from this first one.
                var statsGood = listStats.Find(s => s.ProcessStep == Process.MakeGoodCrimps);
                var statsMissing = listStats.Find(s => s.ProcessStep == Process.MakeMissingStrands);
                var statsInsul= listStats.Find(s => s.ProcessStep == Process.MakeInsulationCrimps);
                if (statsGood != null && statsMissing != null && statsInsul != null)
                {
                    // Upper edge of the good group's ±3σ band, compared against the lower edges of
                    // the two defect groups.
                    var goodHigherRange = statsGood.MeanPeak + (3 * statsGood.StandardDev);

                    // The comparison is only made when the missing-strand mean is positive and
                    // above the good mean.
                    if (statsMissing.MeanPeak > 0 && (statsGood.MeanPeak < statsMissing.MeanPeak))
                    {
                        var missingLowerRange = statsMissing.MeanPeak - (3 * statsMissing.StandardDev);
                        statsGood.IsPass = goodHigherRange < missingLowerRange;
                        statsMissing.IsPass = goodHigherRange < missingLowerRange;
                    }
                    else if (statsMissing.MeanPeak == 0f)
                    {
                        // A missing-strand mean of exactly 0 counts as a pass for both groups.
                        statsGood.IsPass = true;
                        statsMissing.IsPass = true;
                    }
                    else
                    {
                        // A negative missing mean, or one at or below the good mean, fails both
                        // groups.
                        statsGood.IsPass = false;
                        statsMissing.IsPass = false;
                    }

                    if (statsInsul.MeanPeak > 0 && (statsGood.MeanPeak < statsInsul.MeanPeak))
                    {
                        var insulLowerRange = statsInsul.MeanPeak - (3 * statsInsul.StandardDev);
                        // This replaces the good result set by the missing-strand block, so after
                        // this block statsGood.IsPass reflects only the insulation comparison.
                        statsGood.IsPass = goodHigherRange < insulLowerRange;
                        statsInsul.IsPass = goodHigherRange < insulLowerRange;
                    }
                    else if (statsInsul.MeanPeak == 0f)
                    {
                        // An insulation mean of exactly 0 passes both groups, as in the
                        // missing-strand case.
                        statsGood.IsPass = true;
                        statsInsul.IsPass = true;
                    }
                    else
                    {
                        statsGood.IsPass = false;
                        statsInsul.IsPass = false;
                    }


                    // Where and Select are deferred; ToList forces the lambda to run, so every
                    // entry with this step, including duplicates that Find skipped, receives the
                    // first entry's IsPass.
                    listStats.Where(process => process.ProcessStep == Process.MakeGoodCrimps)
                        .Select(process =>
                        {
                            process.IsPass = statsGood.IsPass;
                            return process;
                        }).ToList();

                    listStats.Where(process => process.ProcessStep == Process.MakeMissingStrands)
                        .Select(process =>
                        {
                            process.IsPass = statsMissing.IsPass;
                            return process;
                        }).ToList();

                    listStats.Where(process => process.ProcessStep == Process.MakeInsulationCrimps)
                        .Select(process =>
                        {
                            process.IsPass = statsInsul.IsPass;
                            return process;
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box, and the flags keep whatever values were
                // set before it.
                MessageBox.Show(ex.Message, CfmMessages.CaptionForceview3, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Shows tip as a balloon at offset (40, -30) from the form's client origin for 5000 ms;
        /// the title and icon are stored on the shared _toolTip1 and stay for later Show calls.
        /// </summary>
        public void ActivateToolTipBalloon(string title, string tip, ToolTipIcon icon)
        {
#pragma warning disable IDE0067 // Dispose objects before losing scope
            ToolTip tooltip = new ToolTip();
#pragma warning restore IDE0067 // Dispose objects before losing scope
            _toolTip1.ToolTipTitle = title;
            _toolTip1.ToolTipIcon = icon;
            _toolTip1.IsBalloon = true;

            // The same ToolTip instance is reused, so a new call replaces a balloon that is still
            // visible.
            _toolTip1.Show(tip, this, new Point(40, -30), 5000);
        }

        /// <summary>
        /// Show and Hide set only each page's Visible flag; the pages stay in _tabReports.TabPages,
        /// so TabIDs indexes and the report images are unaffected.
        /// </summary>
        public void ShowPeakTabsPages(bool show = true)
        {
            if (show)
            {
                _tpPeakData.Show();
                _tpPeakDist.Show();
                _tpPeakScatter.Show();
            }
            else
            {
                _tpPeakData.Hide();
                _tpPeakDist.Hide();
                _tpPeakScatter.Hide();
            }
        }

        /// <summary>
        /// Same behaviour as ShowPeakTabsPages for the three CDA pages.
        /// </summary>
        public void ShowCDATabsPages(bool show = true)
        {
            if (show)
            {
                _tpCdaData.Show();
                _tpCdaDist.Show();
                _tpCdaScatter.Show();
            }
            else
            {
                _tpCdaData.Hide();
                _tpCdaDist.Hide();
                _tpCdaScatter.Hide();
            }
        }

        /// <summary>
        /// Fills the peak legend labels from the first entry of each step; means and standard
        /// deviations use the "0" format, which rounds, e.g. 123.6 becomes "124".
        /// </summary>
        internal void UpdatePeakResults(List<StatsPeak> listStatsPeak)
        {
            string mean = CfmOps.RM.GetString(ResourceProperty.tmv_MeanPeak);
            string stdDev = CfmOps.RM.GetString(ResourceProperty.tmv_PeakStdDev);

            var good = listStatsPeak.Find(s => s.ProcessStep == Process.MakeGoodCrimps);
            if (good != null)
            {
                _lblMeanPeakGood.Text = $"{mean}: {good.MeanPeak:0}";
                _lblStdDevPeakGood.Text = $"{stdDev}: {good.StandardDev:0}";
                // Two decimals, e.g. 1.456 becomes "Peak CPK = 1.46"; without a good group this
                // label keeps its previous text.
                _lblPeakCPK.Text = $"Peak CPK = {good.PeakCPK:0.00}";
            }
            else
            {
                // A step with no statistics shows zero instead of keeping stale values.
                _lblMeanPeakGood.Text = $"{mean}: 0";
                _lblStdDevPeakGood.Text = $"{stdDev}: 0";
            }
            var empty = listStatsPeak.Find(s => s.ProcessStep == Process.MakeEmptyCrimps);
            if (empty != null)
            {
                _lblMeanPeakEmpty.Text = $"{mean}: {empty.MeanPeak:0}";
                _lblStdDevPeakEmpty.Text = $"{stdDev}: {empty.StandardDev:0}";
            }
            else
            {
                _lblMeanPeakEmpty.Text = $"{mean}: 0";
                _lblStdDevPeakEmpty.Text = $"{stdDev}: 0";
            }
            var insul = listStatsPeak.Find(s => s.ProcessStep == Process.MakeInsulationCrimps);
            if (insul != null)
            {
                _lblMeanPeakInsul.Text = $"{mean}: {insul.MeanPeak:0}";
                _lblStdDevPeakInsul.Text = $"{stdDev}: {insul.StandardDev:0}";
            }
            else
            {
                _lblMeanPeakInsul.Text = $"{mean}: 0";
                _lblStdDevPeakInsul.Text = $"{stdDev}: 0";
            }
            var miss = listStatsPeak.Find(s => s.ProcessStep == Process.MakeMissingStrands);
            if (miss != null)
            {
                _lblMeanPeakMissing.Text = $"{mean}: {miss.MeanPeak:0}";
                _lblStdDevPeakMissing.Text = $"{stdDev}: {miss.StandardDev:0}";
            }
            else
            {
                _lblMeanPeakMissing.Text = $"{mean}: 0";
                _lblStdDevPeakMissing.Text = $"{stdDev}: 0";
            }
        }

        /// <summary>
        /// Besides filling the CDA legend labels, this builds three boundaries for
        /// Program.CalculateDelta: the good mean + 3σ and the insulation and missing means − 3σ; a
        /// group that is absent leaves its boundary at 0.
        /// </summary>
        internal void UpdateCdaResults(List<StatsCda> listStatsCda)
        {
            float gOptMean = 0f, insulOptMean = 0f, missOptMean = 0f;
            string mean = CfmOps.RM.GetString(ResourceProperty.tmv_MeanCDA);
            string stdDev = CfmOps.RM.GetString(ResourceProperty.tmv_CDAStdDev);

            var good = listStatsCda.Find(s => s.ProcessStep == Process.MakeGoodCrimps);
            if (good != null)
            {
                // The CPK text appears only when a good group exists; otherwise the label keeps
                // its previous text.
                _lblCPK_CDAGood.Text = $"CPK: {good.CdaCPK:0.00}";
                _lblMeanCDAGood.Text = $"{mean}: {good.MeanCda:0}";
                _lblStdDevCDAGood.Text = $"{stdDev}: {good.StandardDev:0.00}";
                // Example: mean 50 and σ 4 give 62; with a CdaLimit of 60 the mean label turns red
                // because the +3σ edge passes the limit.
                gOptMean = good.MeanCda + (3 * good.StandardDev);
                _lblMeanCDAGood.ForeColor = gOptMean > good.CdaLimit ? Color.Red : Color.Black;
            }
            else
            {
                _lblMeanCDAGood.Text = $"{mean}: 0";
                _lblStdDevCDAGood.Text = $"{stdDev}: 0";
            }
            var empty = listStatsCda.Find(s => s.ProcessStep == Process.MakeEmptyCrimps);
            if (empty != null)
            {
                _lblMeanCDAEmpty.Text = $"{mean}: {empty.MeanCda:0}";
                // CDA standard deviations keep two decimals while the means are rounded to whole
                // numbers.
                _lblStdDevCDAEmpty.Text = $"{stdDev}: {empty.StandardDev:0.00}";
            }
            else
            {
                _lblMeanCDAEmpty.Text = $"{mean}: 0";
                _lblStdDevCDAEmpty.Text = $"{stdDev}: 0";
            }
            var insul = listStatsCda.Find(s => s.ProcessStep == Process.MakeInsulationCrimps);
            if (insul != null)
            {
                _lblMeanCDAInsul.Text = $"{mean}: {insul.MeanCda:0}";
                _lblStdDevCDAInsul.Text = $"{stdDev}: {insul.StandardDev:0.00}";

                // Lower edge of the insulation band, e.g. mean 80 and σ 5 give 65.
                insulOptMean = (insul.MeanCda - (3 * insul.StandardDev));
            }
            else
            {
                _lblMeanCDAInsul.Text = $"{mean}: 0";
                _lblStdDevCDAInsul.Text = $"{stdDev}: 0";
            }
            var miss = listStatsCda.Find(s => s.ProcessStep == Process.MakeMissingStrands);
            if (miss != null)
            {
                _lblMeanCDAMissing.Text = $"{mean}: {miss.MeanCda:0}";
                _lblStdDevCDAMissing.Text = $"{stdDev}: {miss.StandardDev:0.00}";

                // Lower edge of the missing-strand band, computed the same way as for insulation.
                missOptMean = (miss.MeanCda - (3 * miss.StandardDev));
            }
            else
            {
                _lblMeanCDAMissing.Text = $"{mean}: 0";
                _lblStdDevCDAMissing.Text = $"{stdDev}: 0";
            }

            // Delta Calc (the delta between the closest boundries)
            float delta = Program.CalculateDelta(gOptMean, insulOptMean, missOptMean);

            // F3 gives three decimals, e.g. 2.5 shows as "Separation = 2.500".
            _lblBestSeparation.Text = $"Separation = {delta:F3}";
        }

        /// <summary>
        /// Updates the pass fail controls.
        /// </summary>
        /// <param name="listStats">The list statistics.</param>
        public void UpdateCDAPassFailControls(List<StatsCda> listStats)
        {
            // The overall result passes only if every criterion met passes and at least one was
            // counted; a good entry adds three criteria (headroom, distribution, CDA CPK), each
            // missing-strand or insulation entry adds one, and other steps such as empty crimps
            // add none.
            int criteriaCount = 0;
            bool pass = true;
            bool cdaCpkPass = false;
            bool missingPass = false, insulPass=false;
            // Each entry is checked, so duplicates of a step each add a criterion and redraw that
            // step's icon; the icon shows the last entry's result, while pass combines all of
            // them.
            foreach (StatsCda stats in listStats)
            {
                bool statPass;
                switch (stats.ProcessStep)
                {
                    // _validation must already be set by InitializeData; with it null the first
                    // case throws NullReferenceException.
                    case Process.MakeGoodCrimps:
                        // -- Headroom --
                        statPass = _validation.ApplicationInfo.IsHeadroomPass(stats.Headroom);

                        // ProdPass and ProdFail are the two icons used for every criterion.
                        _picPassFailHeadroom.Image = statPass ? Properties.Resources.ProdPass : Properties.Resources.ProdFail;

                        string lTarget = CfmOps.RM.GetString(ResourceProperty.tmv_Target);
                        string lHeadroom = CfmOps.RM.GetString(ResourceProperty.tmv_Headroom);

                        // Example: headroom 23.456 with a minimum of 20 shows "Headroom = 23.46%
                        // (Target > 20%)" using the localized words.
                        _lblDetailsHeadroom.Text = $"{lHeadroom} = {stats.Headroom:0.00}% ({lTarget} > {_validation.ApplicationInfo.HeadroomTolMin}%)";

                        pass &= statPass;
                        criteriaCount++;

                        #region -- Distribution --

                        statPass = _validation.ApplicationInfo.IsDistributionPass(stats.Distribution);

                        _picPassFailDistribution.Image = statPass ? Properties.Resources.ProdPass : Properties.Resources.ProdFail;

                        string lPeakDistribution = CfmOps.RM.GetString(ResourceProperty.tmv_PeakDistribution);
                        string lMaximum = CfmOps.RM.GetString(ResourceProperty.tmv_Maximum);

                        // The distribution percentage is shown with two decimals against the
                        // configured maximum PeakDistMax.
                        _lblPeakDistribution.Text = $"{lPeakDistribution} = {stats.Distribution:0.00}% ({lMaximum} {_validation.ApplicationInfo.PeakDistMax}%)";

                        pass &= statPass;
                        criteriaCount++;
                        #endregion
                        // CDA CPK Stuff
                        #region -- CDA CPK --

                        cdaCpkPass = _validation.ApplicationInfo.IsCdaCPKPass(stats.CdaCPK);

                        _picCdaCPK.Image = cdaCpkPass ? Properties.Resources.ProdPass : Properties.Resources.ProdFail;

                        string lMinCPK = CfmOps.RM.GetString(ResourceProperty.tmv_MinCPK);

                        // The CPK is shown with two decimals next to the configured minimum
                        // CdaCPKMin.
                        _lblDetailsCPK.Text = $"CDA CPK = {stats.CdaCPK:0.00} ({lMinCPK} {_validation.ApplicationInfo.CdaCPKMin})";

                        pass &= cdaCpkPass;
                        criteriaCount++;

                        #endregion
                        break;

                    case Process.MakeMissingStrands:

                        // The same array choice is used by the scatter chart and the CDA grid, so
                        // the check matches the data that is displayed.
                        float[] data = stats.UseOptimizedCDA ? stats.DataCdaOptimized : stats.DataCda;
                        // The cast to ushort drops any fraction of the limit, e.g. 61.8 becomes
                        // 61, before IsCDAPass compares the samples.
                        missingPass = _validation.ApplicationInfo.IsCDAPass((ushort)stats.CdaLimit, data);
                        _picPassFailMissing.Image = missingPass ? Properties.Resources.ProdPass : Properties.Resources.ProdFail;
                        // Only the localized detection-rate caption is shown; no number goes into
                        // this label.
                        _lblDetailsMissingStrands.Text = $"{CfmOps.RM.GetString(ResourceProperty.tmv_MissingDetRate)}";

                        pass &= missingPass;
                        criteriaCount++;
                        break;

                    case Process.MakeInsulationCrimps:
                        // data was declared in the missing-strand case; switch sections share one
                        // scope, so it is only assigned here.
                        data = stats.UseOptimizedCDA ? stats.DataCdaOptimized : stats.DataCda;
                        insulPass = _validation.ApplicationInfo.IsCDAPass((ushort)stats.CdaLimit, data);
                        _picPassFailInsulation.Image = insulPass ? Properties.Resources.ProdPass : Properties.Resources.ProdFail;
                        _lblDetailsInsulation.Text = $"{CfmOps.RM.GetString(ResourceProperty.tmv_InsulDetRate)}";

                        pass &= insulPass;
                        criteriaCount++;
                        break;

                }
            }
            // An empty list, or one with only unrecognised steps, leaves pass at true with zero
            // criteria, and this line turns it into FAILED.
            pass &= criteriaCount > 0;
            // The passed text is upper-cased; the failed text is used as stored in the resources.
            _lblPassFail.Text = pass ? CfmOps.RM.GetString(ResourceProperty.tmv_Passed).ToUpper() : CfmOps.RM.GetString(ResourceProperty.tmv_Failed);
            // The failure colour is the same dark red the designer gives the label.
            _lblPassFail.ForeColor = pass ? Color.Green : Color.FromArgb(192, 0, 0);
        }
        /// <summary>
        /// Updates the controls in our UserControls using our stored _applicationInfo values.
        /// </summary>
        public void UpdateControlsAppInfo(Validation.Information applicationInfo)
        {
            // Update controls with all the application data. 
            _ctrlCableData.UpdateControls(applicationInfo);
            _ctrlCrimpMon.UpdateControls(applicationInfo);
            _ctrlMachData.UpdateControls(applicationInfo);
        }

        /// <summary>
        /// Gets the controls application information.
        /// </summary>
        /// <param name="applicationInfo">The application information.</param>
        public void GetControlsAppInfo(Validation.Information applicationInfo)
        {
            // Gets control data from our controls. This will change some of the data in _applicationInfo.
            _ctrlCableData.GetControlData(applicationInfo);
            // OnCreateReport calls this before saving, so edits made in the three controls reach
            // both the saved log and the PDF.
            _ctrlCrimpMon.GetControlData(applicationInfo);
            _ctrlMachData.GetControlData(applicationInfo);
        }

        /// <summary>
        /// Called when the parent panel needs to resize.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnPanelResize(object sender, EventArgs e)
        {
            // Only Panel senders resize the controls. The handler is called with _pnlParent from
            // the constructor and by that panel's Resize event (under Mono also during
            // InitializeComponent, before the constructor has made the three controls).
            if (sender is Panel panel && _ctrlMachData != null)
            {
                // Checking only _ctrlMachData is enough because the constructor creates it last,
                // after the other two.
                _ctrlCableData.Width = panel.Width;
                _ctrlCrimpMon.Width = panel.Width;
                _ctrlMachData.Width = panel.Width;
            }
        }
        /// <summary>
        /// Runs once from the constructor and indexes pages through TabIDs, so it relies on all
        /// seven designer pages still being in the collection.
        /// </summary>
        private void Translate(ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            // InitializeData later replaces this title with one that adds the log file path.
            Text = $"CrimpAbility {resourceManager.GetString(ResourceProperty.tmv_TermValidReport)}";

            _tabReports.TabPages[(int)TabIDs.ResultsSumm].Text = resourceManager.GetString(ResourceProperty.tmv_ResultsSumm);
            _tabReports.TabPages[(int)TabIDs.CDADistribution].Text = resourceManager.GetString(ResourceProperty.tmv_CDADistribution);
            _tabReports.TabPages[(int)TabIDs.CDAScatterPlot].Text = resourceManager.GetString(ResourceProperty.tmv_CDAScatterPlot);
            _tabReports.TabPages[(int)TabIDs.CDAData].Text = resourceManager.GetString(ResourceProperty.tmv_CDAData);

            _tabReports.TabPages[(int)TabIDs.PeakDistribution].Text = resourceManager.GetString(ResourceProperty.tmv_PeakDistribution);
            _tabReports.TabPages[(int)TabIDs.PeakScatterPlot].Text = resourceManager.GetString(ResourceProperty.tmv_PeakScatterPlot);
            _tabReports.TabPages[(int)TabIDs.PeakData].Text = resourceManager.GetString(ResourceProperty.tmv_PeakData);

            _grpAppInfo.Text = resourceManager.GetString(ResourceProperty.tmv_ApplicationInfo);
            // The results group is left without a caption.
            _grpResultsSummary.Text = "";

            _lblHeadroom.Text = resourceManager.GetString(ResourceProperty.tmv_Headroom);
            // The Peak caption comes from the same Hst_TitlePeak string that later forms the peak
            // grid header suffix.
            _lblPeakDist.Text = resourceManager.GetString(ResourceProperty.Hst_TitlePeak);
            _lblMissStrands.Text = resourceManager.GetString(ResourceProperty.tmv_MissingDetection);
            _lblInsulCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_InsulDetection);

            _lblCDAGoodCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_GoodCrimps);
            _lblCDAEmptyCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_EmptyCrimps);
            _lblCDAInsulCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_InsulCrimps);
            _lblCDAMissCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_MissingStrands);

            _lblPeakGoodCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_GoodCrimps);
            _lblPeakEmptyCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_EmptyCrimps);
            _lblPeakInsulCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_InsulCrimps);
            _lblPeakMissCrimps.Text = resourceManager.GetString(ResourceProperty.tmv_MissingStrands);

            _lblLegend3Stdv.Text = resourceManager.GetString(ResourceProperty.tmv_3Stdv);
            _lblLegendCDAL.Text = resourceManager.GetString(ResourceProperty.tmv_CDALimit);

            _lblLegend3StdvPeak.Text = resourceManager.GetString(ResourceProperty.tmv_3Stdv);
            _lblMeanPeak.Text = resourceManager.GetString(ResourceProperty.tmv_MeanPeak);

            // The " (CDA)" suffix is fixed text, while the peak suffix below is built from a
            // resource string.
            string suffixCda = " (CDA)";
            // Columns[0] is each grid's only column, created by the designer.
            _dgvCDAGood.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_GoodCrimps) + suffixCda;
            _dgvCDAEmpty.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_EmptyCrimps) + suffixCda;
            _dgvCDAMissing.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_MissingStrands) + suffixCda;
            _dgvCDAInsul.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_InsulCrimps) + suffixCda;

            string suffixPeak = " (" + resourceManager.GetString(ResourceProperty.Hst_TitlePeak) + ")";
            _dgvPeakGood.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_GoodCrimps) + suffixPeak;
            _dgvPeakEmpty.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_EmptyCrimps) + suffixPeak;
            _dgvPeakMissing.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_MissingStrands) + suffixPeak;
            _dgvPeakInsul.Columns[0].HeaderText = resourceManager.GetString(ResourceProperty.tmv_InsulCrimps) + suffixPeak;
        }

        /// <summary>
        /// Handles the Close event of the control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnClose(object sender, EventArgs e)
        {
            // Close raises the form's closing events, which can still cancel it.
            Close();
        }

        /// <summary>
        /// Plots each group as one scatter layer with consecutive x positions, so groups appear
        /// side by side: numCrimps starts at 1 and advances by each group's length, e.g. 30 good
        /// samples use x = 1..30 and 20 empty samples then use 31..50.
        /// </summary>
        internal void CreateCdaScatterChart(List<StatsCda> listStats)
        {
            // Axis titles and widths are set on every call; the layers from earlier calls stay on
            // the same chart object.
            _chartScatterCda.yAxis().setTitle("CDA", "Arial Bold Italic", 11);
            _chartScatterCda.xAxis().setTitle(CfmOps.RM.GetString(ResourceProperty.Hst_NumSamples), "Arial Bold Italic", 11);
            _chartScatterCda.xAxis().setWidth(3);
            _chartScatterCda.yAxis().setWidth(3);
            int numCrimps = 1;
            foreach (StatsCda stats in listStats)
            {
                string title = null;
                int lineColor = -1;
                int symbolType = 0;
                switch (stats.ProcessStep)
                {
                    case Process.MakeGoodCrimps:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_GoodCrimps);
                        lineColor = _lineColGood;
                        symbolType = Chart.CircleSymbol;
                        // The good group adds two horizontal marks: its mean in the good colour
                        // and the CDA-L line at CdaLimit in 0x4F81BD.
                        SetChartHorzMean(_chartScatterCda, CfmOps.RM.GetString(ResourceProperty.SPC_Adv_Mean), stats.MeanCda, _lineColGood);
                        // show horizontal line, CDA Limit
                        SetChartHorzMean(_chartScatterCda, "CDA-L", stats.CdaLimit, 0x4F81BD);
                        break;

                    case Process.MakeEmptyCrimps:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_EmptyCrimps);
                        lineColor = _lineColEmpty;
                        symbolType = Chart.TriangleSymbol;
                        break;

                    case Process.MakeMissingStrands:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_MissingCrimps);
                        lineColor = _lineColMiss;
                        symbolType = Chart.DiamondSymbol;
                        break;

                    case Process.MakeInsulationCrimps:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_InsulationCrimp);
                        lineColor = _lineColInsul;
                        symbolType = Chart.SquareSymbol;
                        break;
                }

                // Steps other than the four above get no title, so they are not plotted and do not
                // advance the x positions.
                if (!string.IsNullOrEmpty(title))
                {

                    // With UseOptimizedCDA set the optimized array is plotted and its length
                    // advances x; otherwise the raw DataCda is used.
                    if (stats.UseOptimizedCDA)
                    {
                        var oDataX = InitDataX(stats.DataCdaOptimized.Length, numCrimps).IntToDouble();
                        var oData = stats.DataCdaOptimized.FloatToDouble();
                        // Symbol size 8 in the group's colour; the title becomes the dataset name
                        // used in the hover text.
                        _chartScatterCda.addScatterLayer(oDataX, oData, title, symbolType, 8, lineColor);
                        numCrimps += stats.DataCdaOptimized.Length;
                    }
                    else
                    {
                        var indX = InitDataX(stats.DataCda.Length, numCrimps).IntToDouble();
                        var data = stats.DataCda.FloatToDouble();
                        _chartScatterCda.addScatterLayer(indX, data, title, symbolType, 8, lineColor);
                        numCrimps += stats.DataCda.Length;
                    }
                }
            }

            // Update the chart viewer image with the chart produced
            _chartViewerScatterCda.Image = _chartScatterCda.makeImage();
            // The image map built from the same chart gives each point a hover title with dataset
            // name, sample number and CDA value, which ChartDirector fills in per point.
            _chartViewerScatterCda.ImageMap = _chartScatterCda.getHTMLImageMap("clickable", "",
                "title='[{dataSetName}] Sample = {x}, CDA = {value}'");
        }

        /// <summary>
        /// Draws one normal curve per group on a CDA axis running from 0 to the largest MaxCda plus
        /// 5%, fills the CDA grids and returns true; on any exception it logs, shows the chart
        /// error message and returns false.
        /// </summary>
        internal bool CreateCdaDistributionChart(List<StatsCda> listStats)
        {
            // Twenty custom labels are placed along the x axis.
            int maxTicks = 20;
            try
            {
                string[] d = new string[maxTicks];
                int minPeak = 0;
                float maxCda = 0;         // use the highest value from all the crimp stats, found below.
                foreach (StatsCda stats in listStats)
                {
                    // Only values above 0 raise maxCda, so if every MaxCda is zero or negative the
                    // axis runs from 0 to 0.
                    if (maxCda < stats.MaxCda)
                    {
                        maxCda = stats.MaxCda;
                    }
                }
                // Add 5% to the val so it won't appear on the edge of the chart area
                int maxPeak = (int)(maxCda + ((maxCda * 5) / 100));

                // maxPeak / maxTicks is integer division, done before the float conversion: maxCda
                // 412.7 gives maxPeak 433 and a step of 21, so labels run 0, 21, ..., 399.
                float incrementTick = maxPeak / maxTicks;
                float dPeakTick = minPeak;     // start at minimum Peak

                for (int i = 0; i < maxTicks; i++)
                {
                    if (dPeakTick < 0)     // minus sign messes up Label alignment
                    {
                        d[i] = string.Format("\\-{0:F0}", Math.Abs(dPeakTick));
                    }
                    else
                    {
                        d[i] = string.Format("{0:F0}", dPeakTick);
                    }
                    // addLabel puts the given text at that exact x value, in addition to the scale
                    // set below.
                    _chartDistCda.xAxis().addLabel(dPeakTick, d[i]);
                    dPeakTick += incrementTick;
                }
                // Fixes the axis to 0..maxPeak, so curves beyond it are clipped by setClipping.
                _chartDistCda.xAxis().setLinearScale(minPeak, maxPeak);

                // Add Gaussian curves for various processes
                float val = 0;
                foreach (StatsCda stats in listStats)
                {
                    // Groups with a mean of exactly 0 are skipped completely: no curve, no marks
                    // and no grid rows.
                    if (stats.MeanCda != 0)
                    {
                        // The curve gets as many points as the group has raw samples, spread over
                        // mean ± 4σ.
                        var stat = GetBellCurvePlotData(stats.DataCda.Length, out float[] xValues, stats.MeanCda, stats.StandardDev);

                        // The grid is refilled per group here, so a group with a zero mean keeps
                        // whatever rows its grid had before.
                        PopulateCDADataGrid(stats);

                        int lineColor = -1;
                        switch (stats.ProcessStep)
                        {
                            case Process.MakeGoodCrimps:
                                // For good crimps only the +3σ mark is drawn, followed by the CDA
                                // limit line.
                                SetChartMeanStdDevLines(stats, false, true, false);
                                SetChartCdaLimit(stats);
                                lineColor = _lineColGood;
                                break;

                            case Process.MakeEmptyCrimps:
                                lineColor = _lineColEmpty;
                                break;

                            case Process.MakeInsulationCrimps:
                                lineColor = _lineColInsul;
                                break;

                            case Process.MakeMissingStrands:
                                lineColor = _lineColMiss;
                                break;
                        }

                        if (lineColor != -1)
                        {
                            // With σ of 0.1 or less a curve would be a spike, so a vertical line
                            // marks the mean instead.
                            if (stats.StandardDev > 0.1f)
                            {
                                var spline1 = stat.FloatToDouble();
                                SplineLayer bellCurve = _chartDistCda.addSplineLayer(spline1, lineColor);
                                var bellCurveXData = xValues.FloatToDouble();
                                bellCurve.setXData(bellCurveXData);
                                bellCurve.setLineWidth(2);
                                // Curves use the second y axis, which scales the density values
                                // independently of the sample-count axis.
                                bellCurve.setUseYAxis2(true);
                            }
                            else
                            {
                                // val grows by one per plotted group and by one more per vertical
                                // line, so lines at equal means are drawn apart: a curve group
                                // takes val 0 to 1, then a vertical-line group is drawn at mean +
                                // 1 and leaves val at 3.
                                SetVerticalLine(_chartDistCda, stats.MeanCda + val++, lineColor);
                            }
                        }
                        val += 1;
                    }
                }

                // YAxis2 coincides with YAxis so you won't see 
                _chartDistCda.yAxis2().setLabelFormat("");

                // Y-Axis Title
                var sNumOfSamples = CfmOps.RM.GetString(ResourceProperty.Hst_NumSamples);
                // The primary y title is rotated 90 degrees to run along the axis.
                _chartDistCda.yAxis().setTitle(sNumOfSamples, "Arial Bold Italic", 12).setFontAngle(90);
                // A minimum tick step of 1 keeps the sample-count axis on whole numbers.
                _chartDistCda.yAxis().setMinTickInc(1);
                _chartDistCda.yAxis().setWidth(2);

                // X-Axis Title
                _chartDistCda.xAxis().setTitle("CDA", "Arial Bold Italic", 12);
                _chartDistCda.xAxis().setWidth(2);
                // The image is assigned once all layers and marks exist; anything added after this
                // would not be shown.
                _chartViewerDistCda.Image = _chartDistCda.makeImage();

                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // Chart failures reach the user only through this general message; the exception
                // text goes to the debug output.
                CfmMessages.ChartInitializationError();
            }
            return false;
        }
        // Populates the Cda Data Grid on the second tab.
        private void PopulateCDADataGrid(StatsCda cdaStats)
        {
            // Uses the optimized array when UseOptimizedCDA is set, matching the scatter chart and
            // the pass/fail check.
            float[] data = cdaStats.UseOptimizedCDA ? cdaStats.DataCdaOptimized : cdaStats.DataCda;
            int sampleQty = data.Length;
            var process = cdaStats.ProcessStep;
            switch (process)
            {
                case Process.MakeGoodCrimps:
                    // Setting RowCount to 0 clears earlier rows, so a repeated call replaces the
                    // values instead of appending.
                    _dgvCDAGood.RowCount = 0;
                    for (int i = 0; i < sampleQty; i++)
                    {
                        // Each value is stored as text with one decimal, e.g. 12.34 becomes
                        // "12.3".
                        _dgvCDAGood.Rows.Add(new object[] { $"{data[i]:0.0}" });
                    }
                    break;

                case Process.MakeEmptyCrimps:
                    _dgvCDAEmpty.RowCount = 0;
                    for (int i = 0; i < sampleQty; i++)
                    {
                        _dgvCDAEmpty.Rows.Add(new object[] { $"{data[i]:0.0}" });
                    }
                    break;

                case Process.MakeMissingStrands:
                    _dgvCDAMissing.RowCount = 0;
                    for (int i = 0; i < sampleQty; i++)
                    {
                        _dgvCDAMissing.Rows.Add(new object[] { $"{data[i]:0.0}" });
                    }
                    break;

                case Process.MakeInsulationCrimps:
                    _dgvCDAInsul.RowCount = 0;
                    for (int i = 0; i < sampleQty; i++)
                    {
                        _dgvCDAInsul.Rows.Add(new object[] { $"{data[i]:0.0}" });
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the scatter chart.
        /// </summary>
        /// <param name="listStats">The statistics.</param>
        public void CreatePeakScatterChart(List<StatsPeak> listStats)
        {
            // The y title adds the units, e.g. "Peak (N)" with the default.
            _chartScatterPeaks.yAxis().setTitle($"{CfmOps.RM.GetString(ResourceProperty.Hst_TitlePeak)} ({Units})", "Arial Bold Italic", 11);
            _chartScatterPeaks.xAxis().setTitle(CfmOps.RM.GetString(ResourceProperty.Hst_NumSamples), "Arial Bold Italic", 11);
            _chartScatterPeaks.xAxis().setWidth(3);
            _chartScatterPeaks.yAxis().setWidth(3);
            // x positions are laid out exactly as in CreateCdaScatterChart, but always from the
            // raw DataPeak arrays.
            int numCrimps = 1;
            foreach (StatsPeak stats in listStats)
            {
                string title = null;
                int lineColor = -1;
                int symbolType = 0;
                switch (stats.ProcessStep)
                {
                    case Process.MakeGoodCrimps:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_GoodCrimps);
                        lineColor = _lineColGood;
                        symbolType = Chart.CircleSymbol;
                        // Only the good group gets a horizontal mark, at its mean peak in the good
                        // colour.
                        SetChartHorzMean(_chartScatterPeaks, CfmOps.RM.GetString(ResourceProperty.SPC_Adv_Mean), stats.MeanPeak, lineColor);
                        break;

                    case Process.MakeEmptyCrimps:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_EmptyCrimps);
                        lineColor = _lineColEmpty;
                        symbolType = Chart.TriangleSymbol;
                        break;

                    case Process.MakeMissingStrands:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_MissingCrimps);
                        lineColor = _lineColMiss;
                        symbolType = Chart.DiamondSymbol;
                        break;

                    case Process.MakeInsulationCrimps:
                        title = CfmOps.RM.GetString(ResourceProperty.tmv_InsulationCrimp);
                        lineColor = _lineColInsul;
                        symbolType = Chart.SquareSymbol;
                        break;
                }

                if (!string.IsNullOrEmpty(title))
                {
                    // x values continue from the previous group, e.g. after 30 good samples the
                    // next group starts at 31.
                    var indX = InitDataX(stats.DataPeak.Length, numCrimps).IntToDouble();
                    var data = stats.DataPeak.FloatToDouble();
                    _chartScatterPeaks.addScatterLayer(indX, data, title, symbolType, 8, lineColor);
                    numCrimps += stats.DataPeak.Length;
                }
            }

            // Update the chart viewer image with the chart produced
            _chartViewerScatterPeak.Image = _chartScatterPeaks.makeImage();
            string[] fields = { Units };
            _chartScatterPeaks.addExtraField(fields);
            // The hover title shows dataset name, sample number and peak value, followed by the
            // extra field.
            _chartViewerScatterPeak.ImageMap = _chartScatterPeaks.getHTMLImageMap("clickable", "",
                "title='[{dataSetName}] Sample = {x}, Force = {value}{field0}'");
        }

        #region Peak Things

        /// <summary>
        /// Switches to pageIndex only when it is not -1, is below the page count, and the user is
        /// not currently on one of the three CDA pages; e.g. while CDA Data (index 3) is selected
        /// every request is ignored.
        /// </summary>
        public void SelectTabPage(int pageIndex)
        {
            if (_tabReports.SelectedIndex != (int)TabIDs.CDAData &&
                _tabReports.SelectedIndex != (int)TabIDs.CDADistribution &&
                _tabReports.SelectedIndex != (int)TabIDs.CDAScatterPlot &&
                pageIndex != -1 && pageIndex < _tabReports.TabPages.Count)
            {
                _tabReports.SelectTab(pageIndex);
            }
        }

        /// <summary>
        /// Draws peak curves like the CDA version, but the x range runs from the lowest mean − 4.5σ
        /// (not below 0) to the highest mean + 4.5σ plus 10%, with 15 labels.
        /// </summary>
        internal bool CreatePeakDistributionChart(List<StatsPeak> listStats)
        {
            try
            {
                //Function variables...
                int maxTicks = 15;            // chart styling
                string[] d = new string[maxTicks];
                // 999999 is the starting point for the minimum search, so the first group always
                // lowers it.
                int minPeak = 999999;
                int maxPeak = 0;

                foreach (StatsPeak stats in listStats)     // find min and max for entire portion, not each step.
                {
                    // Example: mean 200 and σ 10 give 245 for the maximum and 155 for the minimum,
                    // after rounding.
                    int tmp = (int)Math.Round(stats.MeanPeak + (stats.StandardDev * 4.5f));
                    if (maxPeak < tmp)
                    {
                        maxPeak = tmp;
                    }
                    tmp = (int)Math.Round(stats.MeanPeak - (stats.StandardDev * 4.5f));
                    if (minPeak > tmp)
                    {
                        minPeak = tmp;
                    }
                    // The clamp is applied after each group, so a negative lower edge becomes 0.
                    if (minPeak < 0)
                    {
                        minPeak = 0;
                    }
                }
                // Add 10% to the val so it won't appear on the edge of the chart area
                maxPeak += ((maxPeak * 10) / 100);

                // Dividing by 13 places label 13 exactly at maxPeak, with label 14 one step past
                // it; e.g. 155..269 gives steps of about 8.77.
                float incrementTick = (float)(maxPeak - minPeak) / (float)(maxTicks - 2);      // allow max to match end of chart
                float dPeakTick = minPeak;     // start at minimum Peak
                float[] xTick = new float[maxTicks];    // store tick values for the Line chart.
                for (int i = 0; i < maxTicks; i++)
                {
                    xTick[i] = dPeakTick;
                    // -- Format this as xxx
                    if (dPeakTick < 0)     // minus sign messes up Label alignment
                    {
                        d[i] = string.Format("\\-{0:F0}", Math.Abs(dPeakTick));
                    }
                    else
                    {
                        d[i] = string.Format("{0:F0}", dPeakTick);
                    }
                    // Each label text is the rounded tick value, placed at its exact x.
                    _chartDistPeak.xAxis().addLabel(dPeakTick, d[i]);
                    dPeakTick += incrementTick;
                }
                _chartDistPeak.xAxis().setLinearScale(minPeak, maxPeak);

                // Add Gaussian curves for various processes
                float val = 0;
                foreach (StatsPeak stats in listStats)
                {
                    // A group with a mean of exactly 0 gets no curve, no marks and no grid rows.
                    if (stats.MeanPeak != 0)
                    {
                        int lineColor = -1;
                        // based on the num of sample. We could have fewer or more steps than what the maxticks value is.
                        var stat = GetBellCurvePlotData(stats.DataPeak.Length, out float[] xValues, stats.MeanPeak, stats.StandardDev);

                        // Fill in the Peak Data grid
                        PopulatePeakDataGrid(stats);

                        // ok now figure out line color
                        switch (stats.ProcessStep)
                        {
                            case Process.MakeGoodCrimps:
                                // For good crimps the mean and both ±3σ marks are drawn, unlike
                                // the CDA chart, which shows only +3σ.
                                SetChartMeanStdDevLines(stats);
                                lineColor = _lineColGood;
                                break;

                            case Process.MakeEmptyCrimps:
                                lineColor = _lineColEmpty;
                                break;

                            case Process.MakeInsulationCrimps:
                                lineColor = _lineColInsul;
                                break;

                            case Process.MakeMissingStrands:
                                lineColor = _lineColMiss;
                                break;
                            default:
                                break;
                        }
                        if (lineColor != -1)
                        {

                            // Any variability (stddev/stdbar > 0).
                            if (stats.StandardDev > 0)
                            {
                                // Any positive σ draws a curve here, whereas the CDA chart needs σ
                                // above 0.1.
                                var spline1 = stat.FloatToDouble();
                                SplineLayer bellCurve = _chartDistPeak.addSplineLayer(spline1, lineColor);
                                var bellCurveXData = xValues.FloatToDouble();
                                bellCurve.setXData(bellCurveXData);
                                bellCurve.setLineWidth(2);
                                bellCurve.setUseYAxis2(true);
                            }
                            else
                            {
                                // Zero-spread groups get a vertical line offset by val in the same
                                // way as in the CDA chart.
                                SetVerticalLine(_chartDistPeak, stats.MeanPeak + val++, lineColor);
                            }
                        }
                        val += 1;
                    }
                }

                // YAxis2 coincides with YAxis so you won't see 
                _chartDistPeak.yAxis2().setLabelFormat("");

                // Y-Axis Title
                var sNumOfSamples = CfmOps.RM.GetString(ResourceProperty.Hst_NumSamples);
                _chartDistPeak.yAxis().setTitle(sNumOfSamples, "Arial Bold Italic", 12).setFontAngle(90);
                _chartDistPeak.yAxis().setMinTickInc(1);
                _chartDistPeak.yAxis().setWidth(2);

                // X-Axis Title
                var xTitle = $"{CfmOps.RM.GetString(ResourceProperty.Hst_TitlePeak)} ({Units})";
                // The x title carries the units, e.g. "Peak (N)".
                _chartDistPeak.xAxis().setTitle(xTitle, "Arial Bold Italic", 12);
                _chartDistPeak.xAxis().setWidth(2);

                // Rendered once every layer and mark has been added.
                _chartViewerDistPeak.Image = _chartDistPeak.makeImage();
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                CfmMessages.ChartInitializationError();
            }
            return false;
        }
        // Populates the Peak Data Grid on the second tab.
        private void PopulatePeakDataGrid(StatsPeak stats)
        {
            // Peak grids hold the raw float values unformatted, unlike the CDA grids, which store
            // one-decimal text; DataPeak is always used.
            var process = stats.ProcessStep;
            switch (process)
            {
                case Process.MakeGoodCrimps:
                    // Clearing first makes a repeated call replace the rows.
                    _dgvPeakGood.RowCount = 0;
                    for (int i = 0; i < stats.DataPeak.Length; i++)
                    {
                        _dgvPeakGood.Rows.Add(new object[] { stats.DataPeak[i] });
                    }
                    break;

                case Process.MakeEmptyCrimps:
                    _dgvPeakEmpty.RowCount = 0;
                    for (int i = 0; i < stats.DataPeak.Length; i++)
                    {
                        _dgvPeakEmpty.Rows.Add(new object[] { stats.DataPeak[i] });
                    }
                    break;

                case Process.MakeMissingStrands:
                    _dgvPeakMissing.RowCount = 0;
                    for (int i = 0; i < stats.DataPeak.Length; i++)
                    {
                        _dgvPeakMissing.Rows.Add(new object[] { stats.DataPeak[i] });
                    }
                    break;

                case Process.MakeInsulationCrimps:
                    _dgvPeakInsul.RowCount = 0;
                    for (int i = 0; i < stats.DataPeak.Length; i++)
                    {
                        _dgvPeakInsul.Rows.Add(new object[] { stats.DataPeak[i] });
                    }
                    break;
            }
        }
        /// <summary>
        /// Adds three x-axis marks to the peak distribution chart: a solid mean line and dashed
        /// lines at ±3σ, e.g. mean 200 and σ 10 give marks at 200, 230 and 170.
        /// </summary>
        private void SetChartMeanStdDevLines(StatsPeak stats)
        {
            string labelMean = CfmOps.RM.GetString(ResourceProperty.SPC_Adv_Mean);
            Mark xLineTmp = _chartDistPeak.xAxis().addMark(stats.MeanPeak, 0x4F81BD, labelMean);
            // Top-right alignment places the label beside the line at the top of the plot.
            xLineTmp.setAlignment(Chart.TopRight);
            xLineTmp.setLineWidth(2);
            // dashLineColor returns a colour value that ChartDirector draws as a dashed line in
            // 0x4F81BD.
            int dashLineColor = _chartDistPeak.dashLineColor(0x4F81BD, Chart.DashLine);
            // The two leading line breaks push the ±3 std text two lines lower, below the mean
            // label at the top.
            Mark posStdDev = _chartDistPeak.xAxis().addMark(stats.MeanPeak + (stats.StandardDev * 3f), dashLineColor, "\n\r\n\r+3 std");
            posStdDev.setAlignment(Chart.TopRight);
            posStdDev.setLineWidth(2);
            Mark negStdDev = _chartDistPeak.xAxis().addMark(stats.MeanPeak - (stats.StandardDev * 3f), dashLineColor, "\n\r\n\r-3 std");
            negStdDev.setAlignment(Chart.TopRight);
            negStdDev.setLineWidth(2);
        }
        /// <summary>
        /// The CDA overload lets the caller pick which of the three marks to draw;
        /// CreateCdaDistributionChart passes false, true, false, so only +3σ appears.
        /// </summary>
        private void SetChartMeanStdDevLines(StatsCda stats, bool showMean = true, bool show3SDPos = true, bool show3SDNeg = true)
        {
            int dashLineColor = _chartDistCda.dashLineColor(0x4F81BD, Chart.DashLine);
            if (showMean)
            {
                string labelMean = CfmOps.RM.GetString(ResourceProperty.SPC_Adv_Mean);
                Mark meanLine = _chartDistCda.xAxis().addMark(stats.MeanCda, 0x4F81BD, labelMean);
                meanLine.setAlignment(Chart.TopRight);
                meanLine.setLineWidth(2);
            }
            if (show3SDPos)
            {
                Mark posStdDev = _chartDistCda.xAxis().addMark(stats.MeanCda + (stats.StandardDev * 3f), dashLineColor, "\n\r\n\r+3 std");
                posStdDev.setAlignment(Chart.TopRight);
                posStdDev.setLineWidth(2);
            }
            if (show3SDNeg)
            {
                Mark negStdDev = _chartDistCda.xAxis().addMark(stats.MeanCda - (stats.StandardDev * 3f), dashLineColor, "\n\r\n\r-3 std");
                negStdDev.setAlignment(Chart.TopRight);
                negStdDev.setLineWidth(2);
            }
        }
        /// <summary>
        /// Draws the CDA limit as a 4 px mark labelled e.g. "CDA-L = 61.8", aligned top-left so it
        /// sits on the other side of the line from the top-right mean and σ labels.
        /// </summary>
        private void SetChartCdaLimit(StatsCda stats)
        {
            string labelMean = $"{"CDA-L"} = {stats.CdaLimit:0.0}";
            Mark posStdDev = _chartDistCda.xAxis().addMark(stats.CdaLimit, 0x4F81BD, labelMean, "Arial", 10);
            posStdDev.setAlignment(Chart.TopLeft);
            posStdDev.setLineWidth(4);
        }

        /// <summary>
        /// Sets the vertical line.
        /// </summary>
        /// <param name="chart">The chart to draw on.</param>
        /// <param name="xValue">The x chart value.</param>
        /// <param name="lineColor">Color of the line.</param>
        private void SetVerticalLine(XYChart chart, float xValue, int lineColor)
        {
            // A plain 2 px vertical mark with no label, used for groups whose spread is too small
            // for a curve.
            chart.xAxis().addMark(xValue, lineColor).setLineWidth(2);
        }
        private void SetLine(float xValue, int lineColor)
        {
            _chartDistCda.addLine((int)xValue, 0, (int)xValue, 100, lineColor);
        }
        #region Helper

        /// <summary>
        /// Adds a horizontal mark on the y axis; the label uses the float's default text, e.g.
        /// "Mean = 52.375".
        /// </summary>
        private void SetChartHorzMean(XYChart chart, string label, float value, int color)
        {
            string txt = $"{label} = {value}";
            Mark labelMean = chart.yAxis().addMark(value, color, txt, "Arial", 10);
            labelMean.setAlignment(Chart.TopRight);
            labelMean.setLineWidth(2);
        }

        // initialize data for x_axis.
        private int[] InitDataX(int length, int offset = 1)
        {
            // Example: length 3 and offset 31 give [31, 32, 33].
            int[] xAxisValues = new int[length];
            for (int i = 0; i < length; i++)
            {
                xAxisValues[i] = i + offset;
            }
            return xAxisValues;
        }

        /// <summary>
        /// Gets the bell curve plot data.
        /// </summary>
        /// <param name="nNumOfSamples">The n number of samples.</param>
        /// <param name="bellCurveX">The bell curve x.</param>
        /// <param name="mean">The mean.</param>
        /// <param name="stdDev">The standard dev.</param>
        /// <returns>System.Single[].</returns>
        public float[] GetBellCurvePlotData(int nNumOfSamples, out float[] bellCurveX, float mean, float stdDev)
        {
            // Returns nNumOfSamples y values of the normal density and fills bellCurveX with x
            // positions stepping 8σ / n from mean − 4σ; e.g. mean 100, σ 5 and n 4 give x = 80,
            // 90, 100, 110. The last point therefore stays one step short of mean + 4σ.
            bellCurveX = new float[nNumOfSamples];
            float[] bellCurveY = new float[nNumOfSamples];

            // With σ at or below 0 both arrays are returned full of zeros.
            if (stdDev > 0)		// we require stddev to be positive
            {
                float value = 0;
                // A sample count of 0 with a positive σ makes this index throw
                // IndexOutOfRangeException, which the chart methods catch.
                bellCurveX[0] = mean - 4 * stdDev;
                float cfm_inc = ((mean + 4 * stdDev) - (mean - 4 * stdDev)) / nNumOfSamples;

                for (int i = 1; i < nNumOfSamples; i++)
                {
                    value = bellCurveX[i - 1] + cfm_inc;
                    bellCurveX[i] = value;
                }

                for (int i = 0; i < nNumOfSamples; i++)
                {
                    // Each y is the density at that x, so the curve's peak height shrinks as σ
                    // grows.
                    float val = Normalize(bellCurveX[i], mean, stdDev);
                    bellCurveY[i] = val;
                }
            }
            return bellCurveY;
        }

        /// <summary>
        /// Computes the normal density 1 / (σ√(2π)) · exp(−(x − μ)² / (2σ²)); at x = μ with σ = 5
        /// this is about 0.0798.
        /// </summary>
        private float Normalize(float bellX, float mean, float stdDev)
        {
            // http://en.wikipedia.org/wiki/Normal_distribution
            float value = (float)Math.Sqrt(2 * Math.PI) * stdDev;
            // When σ is 0 the product is 0 and is returned unchanged instead of dividing by zero.
            if (value > 0)
            {
                value = 1 / value;
                value *= (float)Math.Exp(-Math.Pow(bellX - mean, 2) / (2 * Math.Pow(stdDev, 2)));
            }
            return value;
        }
        #endregion

        #endregion   // private methods

        /// <summary>
        /// Uses the same ±3σ overlap rule as DeterminePeakBellOverlap, applied to the CDA means;
        /// e.g. good mean 40 and σ 2 give 46, insulation mean 60 and σ 3 give 51, and 46 &lt; 51
        /// passes both.
        /// </summary>
        public void DetermineCDABellOverlap(List<StatsCda> listStats)
        {
            try
            {
                var statsGood = listStats.Find(s => s.ProcessStep == Process.MakeGoodCrimps);
                var statsMissing = listStats.Find(s => s.ProcessStep == Process.MakeMissingStrands);
                var statsInsul = listStats.Find(s => s.ProcessStep == Process.MakeInsulationCrimps);
                if (statsGood != null && statsMissing != null && statsInsul != null)
                {
                    var goodHigherRange = statsGood.MeanCda + (3 * statsGood.StandardDev);

                    // Compared only when the missing-strand mean is positive and above the good
                    // mean.
                    if (statsMissing.MeanCda > 0 && (statsGood.MeanCda < statsMissing.MeanCda))
                    {
                        var missingLowerRange = statsMissing.MeanCda - (3 * statsMissing.StandardDev);
                        statsGood.IsPass = goodHigherRange < missingLowerRange;
                        statsMissing.IsPass = goodHigherRange < missingLowerRange;
                    }
                    else if (statsMissing.MeanCda == 0f)
                    {
                        // A mean of exactly 0 counts as a pass, as in the peak version.
                        statsGood.IsPass = true;
                        statsMissing.IsPass = true;
                    }
                    else
                    {
                        statsGood.IsPass = false;
                        statsMissing.IsPass = false;
                    }

                    if (statsInsul.MeanCda > 0 && (statsGood.MeanCda < statsInsul.MeanCda))
                    {
                        var insulLowerRange = statsInsul.MeanCda - (3 * statsInsul.StandardDev);
                        // As in the peak version, this overwrites the good flag from the
                        // missing-strand block.
                        statsGood.IsPass = goodHigherRange < insulLowerRange;
                        statsInsul.IsPass = goodHigherRange < insulLowerRange;
                    }
                    else if (statsInsul.MeanCda == 0f)
                    {
                        statsGood.IsPass = true;
                        statsInsul.IsPass = true;
                    }
                    else
                    {
                        statsGood.IsPass = false;
                        statsInsul.IsPass = false;
                    }


                    // ToList forces the deferred Select to run, copying each flag onto every entry
                    // of that step.
                    listStats.Where(process => process.ProcessStep == Process.MakeGoodCrimps)
                        .Select(process =>
                        {
                            process.IsPass = statsGood.IsPass;
                            return process;
                        }).ToList();

                    listStats.Where(process => process.ProcessStep == Process.MakeMissingStrands)
                        .Select(process =>
                        {
                            process.IsPass = statsMissing.IsPass;
                            return process;
                        }).ToList();

                    listStats.Where(process => process.ProcessStep == Process.MakeInsulationCrimps)
                        .Select(process =>
                        {
                            process.IsPass = statsInsul.IsPass;
                            return process;
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, and the flags keep whatever was assigned before
                // the failure.
                MessageBox.Show(ex.Message, CfmMessages.CaptionForceview3, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Handles the CreateReport event of the control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnCreateReport(object sender, EventArgs e)
        {
            // Update _applicationInfo with our controls
            GetControlsAppInfo(_validation.ApplicationInfo);
            // Save to log file before we generate report. 
            _validation.Save(null);

            // Get the PDF File Path Target
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // The save dialog opens in the folder of the validation's log path.
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(_validation.DirLogPath);
                dlg.OverwritePrompt = true;
                dlg.Filter = "PDF files (*.pdf)|*.pdf";
                // Nothing is written if the user cancels; the validation has already been saved
                // above in any case.
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    string pdfFile = dlg.FileName;
                    // The PDF path is recorded on the validation only when the view state is
                    // Logged; otherwise it is set to null.
                    _validation.PDFReportPath = DataViewState == ViewState.Logged ? pdfFile : null;
                    GenerateReport(pdfFile);
                }
            }
        }

        private void GenerateReport(string pdfFile)
        {
            try
            {
                // --- Convert controls to bitmaps ---
                string fileChartPeakDist = ConvertControlToBitmap(_chartViewerDistPeak, "tempChartPeakDist");
                // Each control is written to a fixed PNG name in the startup folder, replacing the
                // file from the previous report; a failure yields a null path after a warning.
                string fileChartPeakScatter = ConvertControlToBitmap(_chartViewerScatterPeak, "tempChartPeakScatter");
                string fileLegendPeak = ConvertControlToBitmap(_panLegendPeak, "tempLegendPeak");
                string fileLegendPeakScatter = ConvertControlToBitmap(_panLegendPeakScatter, "tempLegendPeakScatter");

                string fileCableData = ConvertControlToBitmap(_ctrlCableData, "tempCableData");

                string fileChartCdaDist = ConvertControlToBitmap(_chartViewerDistCda, "tempChartCdaDist");
                string fileChartCdaScatter = ConvertControlToBitmap(_chartViewerScatterCda, "tempChartCdaScatter");
                string fileLegendCda = ConvertControlToBitmap(_panLegendCda, "tempLegendCda");
                string fileLegendCdaScatter = ConvertControlToBitmap(_panLegendCdaScatter, "tempLegendCdaScatter");

                // The whole application-info group is captured, including the three user controls
                // inside it.
                string fileAppInfo = ConvertControlToBitmap(_grpAppInfo, "tempAppInfo");
                string fileResultSummary = ConvertControlToBitmap(_grpResultsSummary, "tempResultsSumm");
                // The gradient panel is captured together with the logo image it contains.
                string fileLogoBarRight = ConvertControlToBitmap(_pnlGradient, "tempLogoBar");

                // -- Create Report --
                ReportWriter report = new ReportWriter(_validation.ApplicationInfo, _channelSettings, _isDataOptimized);
                // Set optional peak values. 
                report.ImageFilePeakChartDist = fileChartPeakDist;
                // The peak images are passed whether or not the peak tab pages are hidden.
                report.ImageFilePeakChartScatter = fileChartPeakScatter;
                report.ImageFileLegendPeak = fileLegendPeak;
                report.ImageFileLegendPeakScatter = fileLegendPeakScatter;
                // Set cda values. 
                report.ImageFileCdaChartDist = fileChartCdaDist;
                report.ImageFileCdaChartScatter = fileChartCdaScatter;
                report.ImageFileLegendCda = fileLegendCda;
                report.ImageFileLegendCdaScatter = fileLegendCdaScatter;
                // The result summary 
                report.ImageFileAppInfo = fileAppInfo;
                report.ImageFileResultSum = fileResultSummary;
                report.ImageFileLogoBarRight = fileLogoBarRight;
                // The left logo is read from a file beside the executable; null when that file
                // does not exist.
                report.ImageFileLogoBarLeft = GetLogoFilePath("LogoBarLeft.jpg");

                // A margin of 6 is passed to CreateReport.
                int indentMargin = 6;
                // On success the PDF path goes to OnDocumenSaved as the sender so it can be
                // opened; on failure the error returned through exError is shown as a warning.
                if (report.CreateReport(pdfFile, indentMargin, out Exception exError))
                {
                    OnDocumenSaved(pdfFile, null);
                }
                else
                {
                    MessageBox.Show(exError.Message, CfmMessages.CaptionForceview3, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        // Logo Image Location
        private string GetLogoFilePath(string imageFile)
        {
            // Returns the full path only when the file exists in the startup folder, and null
            // otherwise.
            if (string.IsNullOrWhiteSpace(imageFile))
            {
                return null;
            }
            string dirAppStartup = System.IO.Path.Combine(Application.StartupPath, imageFile);
            if (System.IO.File.Exists(dirAppStartup))
            {
                return dirAppStartup;
            }
            return null;
        }

        /// <summary>
        /// Renders ctrl at its own size to a PNG in the startup folder and returns that absolute
        /// path, or null for a null control, a blank name or any failure.
        /// </summary>
        private static string ConvertControlToBitmap(Control ctrl, string pngFileTitle)
        {
            try
            {
                if (ctrl == null || string.IsNullOrWhiteSpace(pngFileTitle))
                {   // Missing filename or Control.
                    return null;
                }
                // The check ignores case, so "tempLogoBar" becomes "tempLogoBar.png" while "x.PNG"
                // is kept as it is.
                if (!pngFileTitle.ToLower().EndsWith(".png"))
                {
                    pngFileTitle = pngFileTitle + ".png";
                }
                // Bitmap dimensions should equal control size.
                using (Bitmap bitmap = new Bitmap(ctrl.Width, ctrl.Height))
                {
                    // Render Bitmap
                    ctrl.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    // Mono's DrawToBitmap paints the control alone, without its children.
                    if (Type.GetType("Mono.Runtime") != null)
                        DrawChildren(ctrl, bitmap, Point.Empty);

                    // Save the bitmap to the same dir as the executable. 
                    string dirAppStartup = System.IO.Path.Combine(Application.StartupPath, pngFileTitle);
                    // An existing file with the same name is deleted before saving.
                    if (System.IO.File.Exists(dirAppStartup))
                    {
                        System.IO.File.Delete(dirAppStartup);
                    }

                    // The file is always written as PNG, whatever the name says.
                    bitmap.Save(dirAppStartup, System.Drawing.Imaging.ImageFormat.Png);
                    bitmap.Dispose();   // clean

                    // The returned path points to the startup folder, not to a temporary folder.
                    return dirAppStartup;
                }
            }
            catch (Exception ex)
            {
                // For example, a control with zero width or height makes the Bitmap constructor
                // throw ArgumentException; the message is shown and null is returned.
                MessageBox.Show(ex.Message, CfmMessages.CaptionForceview3, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }

        /// <summary>
        /// Paints the children of a control over its bitmap, back to front, each at its place. A child is painted when
        /// it is itself shown (Mono's VisibleInternal), also on a tab page that is not selected.
        /// </summary>
        private static void DrawChildren(Control parent, Bitmap bitmap, Point origin)
        {
            // VisibleInternal is a non-public property of Mono's Control class; it is read through
            // reflection because only it reports whether a child is shown on pages that are not
            // selected.
            var shown = typeof(Control).GetProperty("VisibleInternal", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Controls index 0 is the top of the z-order, so walking from the end paints the
            // back-most children first and the front-most last.
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                Control child = parent.Controls[i];
                // Hidden children and their descendants are skipped.
                if ((bool)shown.GetValue(child))
                {
                    // Positions accumulate through the nesting: a child at (10, 20) inside a
                    // parent drawn at (5, 5) lands at (15, 25).
                    var bounds = new Rectangle(origin.X + child.Left, origin.Y + child.Top, child.Width, child.Height);
                    child.DrawToBitmap(bitmap, bounds);
                    // Recursion paints grandchildren over their parent at the offset just
                    // computed.
                    DrawChildren(child, bitmap, bounds.Location);
                }
            }
        }

        /// <summary>
        /// Called when [document saved]. 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDocumenSaved(object sender, EventArgs e)
        {
            // Acts only when the sender is the PDF path string that GenerateReport passes in.
            if (sender is string)
            {
                try
                {
                    string pdfReport = sender as string;
                    // Process.Start with a file path asks the shell to open it in the associated
                    // viewer.
                    System.Diagnostics.Process.Start(pdfReport);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, CfmMessages.CaptionForceview3, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // If opening the file fails, the folder that contains it is opened instead.
                    System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(sender as string));
                }
            }
        }
        /// <summary>
        /// Handles the PainGradient event of the control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void OnPainGradient(object sender, PaintEventArgs e)
        {
            // Fills the panel's client area with a horizontal gradient (angle 0) running from
            // white at the left to the colour returned by Util.LogoBlue at the right.
            if(sender is Panel panel)
            {
                var colorStart = Color.White;
                var colorEnd = Util.LogoBlue(255);
                var rect = panel.ClientRectangle;
                using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, colorStart, colorEnd, 0f, false))
                {
                    // The brush is sized to the current client rectangle, so each repaint spans
                    // the whole width.
                    e.Graphics.FillRectangle(brush, rect);
                }
            }
        }

        /// <summary>
        /// Called when [resize].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnResize(object sender, EventArgs e)
        {
            // A Panel does not redraw its whole area when resized, so Invalidate forces a full
            // repaint and the gradient is rebuilt for the new width.
            if (sender is Panel panel)
            {
                panel.Invalidate();
            }
        }

        #endregion

   }
}
