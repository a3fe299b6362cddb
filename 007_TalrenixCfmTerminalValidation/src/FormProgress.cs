/*
 * Shows the progress of an optimization run and lets the user cancel it or apply its result. The
 * caller calls ProgressBarSetup to start the stopwatch and set the bar range, then calls
 * ProgressUpdate repeatedly, passing either a Weights object or a status string. Each update is
 * posted to the UI thread with BeginInvoke, so the form's handle must already exist. A Weights
 * payload advances the bar, refreshes the weight grid and is stored in OptimumWeights. The Cancel
 * and Apply buttons ask for confirmation and then raise RequestCancel or UpdateCFMSettings, and
 * after completion Cancel becomes Close.
 */
using System;
using System.ComponentModel;
using Talrenix.Cfm.Library;
using System.Diagnostics;
using System.Drawing;
using static System.Environment;
using System.Windows.Forms;
using Talrenix.Cfm.TerminalValidation.Properties;
using Transitions;
// ReSharper disable LocalizableElement
// ReSharper disable InconsistentNaming

namespace Talrenix.Cfm.TerminalValidation
{
public class FormProgress : Form
{
    #region Fields 

    private bool _isComplete;
    private bool _isVistaPlus;
    private IContainer components;
    private ProgressBar _progress;
    private Button _cmdCancel;
    private Label _lblProgStatus;
    private Label _lblElapseTime;
    private Label _lblPercent;
    private Label _lblIterations;

    /// <summary>
    /// Started by ProgressBarSetup and read on every update; nothing here stops or resets it.
    /// </summary>
    private readonly Stopwatch _timeElapsed = new Stopwatch();

    #endregion

    #region Properties

    /// <summary>
    /// Holds the last Weights passed to ProgressUpdate and stays null until the first one arrives.
    /// </summary>
    public Weights OptimumWeights { get; private set; }
    private TableLayoutPanel tableLayoutPanel1;
    private Label _lblComp;
    private Label _lblWeight;
    private Label _lblVr;
    private Label _lblER1;
    private Label _lblER2;
    private Label _lblER3;
    private Label _lblRL1;
    private Label _lblRL2;
    private Label _lblRL3;
    private Label _lblVr1;
    private Label _lblVr2;
    private Label _lblVr3;
    private Label _lblTimeRemaining;
    private Label _lblStatus;
    private Button _cmdApplyCfm;
    private Label _lblCDA_Lim;
    private Label _lblVr4;

    #endregion

    #region Ctor

    public FormProgress()
    {
        InitializeComponent();
        Shown += OnFormProgress_Shown;
        TopMost = true;
    }

    /// <summary>
    /// Offsets from the owner's corner, so an owner at (100, 50) puts this form at (120, 150).
    /// </summary>
    private void OnFormProgress_Shown(object sender, EventArgs e)
    {
        if (Owner != null)
        {
            Left = Owner.Left + 20;
            Top = Owner.Top + 100;
        }
    }
    #endregion

    #region Event Handler

    private void OnTransitionCompletedEvent(object sender, Transition.Args e)
    {
    }

    #endregion

    #region Methods
    public void ProgressBarSetup()
    {
        ProgressBarSetup(100);
    }
    /// <summary>
    /// The bar always starts at 0. A second call resumes the stopwatch rather than restarting it,
    /// because Stopwatch.Start continues from the elapsed time.
    /// </summary>
    public void ProgressBarSetup(int maxIterations)
    {
        _timeElapsed.Start();
        _progress.Minimum = 0;
        _progress.Maximum = maxIterations;
        _progress.Value = 0;
    }

    /// <summary>
    /// A progressValue of -1 means no value was given, so the percent text and the bar are left
    /// unchanged.
    /// </summary>
    public void ProgressUpdate(object userState, int progressValue = -1, bool isComplete = false, bool isError = false)
    {
        try
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                var ts = _timeElapsed.Elapsed;
                _lblElapseTime.Text = $@"Time Lapse {ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds:000}";
                if (progressValue != -1)
                    _lblPercent.Text = $"Percent Complete {progressValue} %";
                var optWeights = userState as Weights;
                if (optWeights != null)
                {
                    OptimumWeights = optWeights;
                    // ProgressBar.Value throws outside Minimum..Maximum, so out-of-range values,
                    // including -1, are skipped.
                    if (progressValue >= _progress.Minimum && progressValue <= _progress.Maximum)
                        _progress.Value = progressValue;
                    _lblStatus.BackColor = Color.Orange;
                    _lblPercent.Visible = true;
                    _progress.Visible = true;
                    // The custom format "0,0" adds group separators with at least two digits, so
                    // 1234 of 10000 shows as "1,234/10,000" and 5 shows as "05".
                    _lblIterations.Text = $"{_progress.Value:0,0}/{_progress.Maximum:0,0}";
                    _lblER1.Text = $"ER1 = {optWeights.Weight1} %";
                    _lblER2.Text = $"ER2 = {optWeights.Weight2} %";
                    _lblER3.Text = $"ER3 = {optWeights.Weight3} %";
                    // The Comps values are divided by 10 and shown with one decimal, so 25
                    // displays as "2.5".
                    _lblRL1.Text = $"RL1 = {optWeights.CompsR1L/10f:0.0}";
                    _lblRL2.Text = $"RL2 = {optWeights.CompsR2L/10f:0.0}";
                    _lblRL3.Text = $"RL3 = {optWeights.CompsR3L/10f:0.0}";
                    _lblVr1.Text = $"VR1 = {optWeights.VRegion1} %";
                    _lblVr2.Text = $"VR2 = {optWeights.VRegion2} %";
                    _lblVr3.Text = $"VR3 = {optWeights.VRegion3} %";
                    _lblVr4.Text = $"VR4 = {optWeights.VRegion4} %";
                    // F0 rounds the scaled value, so 1234 becomes 123.4 and displays as "123".
                    _lblCDA_Lim.Text = $@"CDA Limit: {optWeights.CdaLOptimum / 10f:F0}";
                }
                else if (userState is string)
                {
                    _lblStatus.Text = userState as string;
                    // On error or an unfinished run, the status stays orange and the bar stays
                    // visible.
                    if (isComplete && !isError)
                    {
                        _lblStatus.BackColor = Color.LimeGreen;
                        _lblPercent.Visible = false;
                        _progress.Visible = false;
                    }
                }
            }));
        }
        catch(Exception e)
        {
            CfmMessages.ExceptionError(e, "ProgressUpdate");
        }
        finally
        {
            // Set on the calling thread, and in finally, so it is set even if the UI post above
            // throws. OnCancel reads it to decide between closing and confirming.
            _isComplete = isComplete;
            BeginInvoke((MethodInvoker)(() =>
            {
                _cmdCancel.Text = isComplete ? @"Close" : @"Cancel";
            }));
        }
    }
    public void EnableApplyCfm(bool enable = true)
    {
        _cmdApplyCfm.Enabled = enable;
    }

    /// <summary>
    /// When the run is not yet complete, confirming only raises RequestCancel and the form stays
    /// open for the subscriber to handle.
    /// </summary>
    private void OnCancel(object sender, EventArgs e)
    {
        if (_isComplete)
        {
            Close();
            return;
        }

        if (MessageBox.Show(@"Are you sure you want to cancel the optimization process?",
                @"Validation Optimization Process", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
            DialogResult.Yes)
            RequestCancel?.Invoke(sender, e);
    }

    internal void UpdateRemainingTime(string remainingTime)
    {
        _lblTimeRemaining.Text = remainingTime;
    }

    public event EventHandler UpdateCFMSettings;
    public event EventHandler RequestCancel;

    private void OnApply(object sender, EventArgs e)
    {
        // Button2 makes No the default, so pressing Enter does not apply.
        if (MessageBox.Show(@"Apply to CFM?", @"ForceView3", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            UpdateCFMSettings?.Invoke(sender, e);
    }
    #endregion

    #region Dispose and InitializeComponent 
    protected override void Dispose(bool disposing)
    {
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this._progress = new System.Windows.Forms.ProgressBar();
        this._cmdCancel = new System.Windows.Forms.Button();
        this._lblProgStatus = new System.Windows.Forms.Label();
        this._lblElapseTime = new System.Windows.Forms.Label();
        this._lblPercent = new System.Windows.Forms.Label();
        this._lblIterations = new System.Windows.Forms.Label();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this._lblComp = new System.Windows.Forms.Label();
        this._lblWeight = new System.Windows.Forms.Label();
        this._lblVr = new System.Windows.Forms.Label();
        this._lblER1 = new System.Windows.Forms.Label();
        this._lblER2 = new System.Windows.Forms.Label();
        this._lblER3 = new System.Windows.Forms.Label();
        this._lblRL1 = new System.Windows.Forms.Label();
        this._lblRL2 = new System.Windows.Forms.Label();
        this._lblRL3 = new System.Windows.Forms.Label();
        this._lblVr1 = new System.Windows.Forms.Label();
        this._lblVr2 = new System.Windows.Forms.Label();
        this._lblVr3 = new System.Windows.Forms.Label();
        this._lblTimeRemaining = new System.Windows.Forms.Label();
        this._lblStatus = new System.Windows.Forms.Label();
        this._cmdApplyCfm = new System.Windows.Forms.Button();
        this._lblCDA_Lim = new System.Windows.Forms.Label();
        this._lblVr4 = new System.Windows.Forms.Label();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // _progress
        // 
        this._progress.Location = new System.Drawing.Point(-3, 26);
        this._progress.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this._progress.Name = "_progress";
        this._progress.Size = new System.Drawing.Size(600, 8);
        this._progress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
        this._progress.TabIndex = 0;
        // 
        // _cmdCancel
        // 
        this._cmdCancel.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Cancel_24;
        this._cmdCancel.Location = new System.Drawing.Point(473, 235);
        this._cmdCancel.Name = "_cmdCancel";
        this._cmdCancel.Size = new System.Drawing.Size(105, 41);
        this._cmdCancel.TabIndex = 1;
        this._cmdCancel.Text = "Cancel";
        this._cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this._cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this._cmdCancel.UseVisualStyleBackColor = false;
        this._cmdCancel.Click += new System.EventHandler(this.OnCancel);
        // 
        // _lblProgStatus
        // 
        this._lblProgStatus.AutoSize = true;
        this._lblProgStatus.Location = new System.Drawing.Point(157, 259);
        this._lblProgStatus.Name = "_lblProgStatus";
        this._lblProgStatus.Size = new System.Drawing.Size(94, 23);
        this._lblProgStatus.TabIndex = 2;
        this._lblProgStatus.Text = "progress...";
        this._lblProgStatus.Visible = false;
        // 
        // _lblElapseTime
        // 
        this._lblElapseTime.Location = new System.Drawing.Point(25, 261);
        this._lblElapseTime.Name = "_lblElapseTime";
        this._lblElapseTime.Size = new System.Drawing.Size(126, 21);
        this._lblElapseTime.TabIndex = 3;
        this._lblElapseTime.Text = "Elapsed time";
        this._lblElapseTime.Visible = false;
        // 
        // _lblPercent
        // 
        this._lblPercent.Location = new System.Drawing.Point(8, 4);
        this._lblPercent.Name = "_lblPercent";
        this._lblPercent.Size = new System.Drawing.Size(291, 18);
        this._lblPercent.TabIndex = 4;
        this._lblPercent.Text = "Percent Complete";
        // 
        // _lblIterations
        // 
        this._lblIterations.Location = new System.Drawing.Point(363, 4);
        this._lblIterations.Name = "_lblIterations";
        this._lblIterations.Size = new System.Drawing.Size(215, 18);
        this._lblIterations.TabIndex = 5;
        this._lblIterations.Text = "888,888,888 / 888,888,888";
        this._lblIterations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this._lblIterations.Visible = false;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tableLayoutPanel1.Controls.Add(this._lblVr4, 2, 4);
        this.tableLayoutPanel1.Controls.Add(this._lblComp, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this._lblWeight, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this._lblVr, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this._lblER1, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this._lblER2, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this._lblER3, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this._lblRL1, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this._lblRL2, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this._lblRL3, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this._lblVr1, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this._lblVr2, 2, 2);
        this.tableLayoutPanel1.Controls.Add(this._lblVr3, 2, 3);
        this.tableLayoutPanel1.Location = new System.Drawing.Point(35, 84);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 5;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(531, 115);
        this.tableLayoutPanel1.TabIndex = 6;
        // 
        // _lblComp
        // 
        this._lblComp.AutoSize = true;
        this._lblComp.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblComp.Location = new System.Drawing.Point(180, 0);
        this._lblComp.Name = "_lblComp";
        this._lblComp.Size = new System.Drawing.Size(171, 23);
        this._lblComp.TabIndex = 7;
        this._lblComp.Text = "Compensations";
        // 
        // _lblWeight
        // 
        this._lblWeight.AutoSize = true;
        this._lblWeight.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblWeight.Location = new System.Drawing.Point(3, 0);
        this._lblWeight.Name = "_lblWeight";
        this._lblWeight.Size = new System.Drawing.Size(171, 23);
        this._lblWeight.TabIndex = 7;
        this._lblWeight.Text = "Weights";
        // 
        // _lblVr
        // 
        this._lblVr.AutoSize = true;
        this._lblVr.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblVr.Location = new System.Drawing.Point(357, 0);
        this._lblVr.Name = "_lblVr";
        this._lblVr.Size = new System.Drawing.Size(171, 23);
        this._lblVr.TabIndex = 7;
        this._lblVr.Text = "VR %";
        // 
        // _lblER1
        // 
        this._lblER1.AutoSize = true;
        this._lblER1.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblER1.Location = new System.Drawing.Point(3, 23);
        this._lblER1.Name = "_lblER1";
        this._lblER1.Size = new System.Drawing.Size(171, 23);
        this._lblER1.TabIndex = 7;
        this._lblER1.Text = "Weights";
        // 
        // _lblER2
        // 
        this._lblER2.AutoSize = true;
        this._lblER2.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblER2.Location = new System.Drawing.Point(3, 46);
        this._lblER2.Name = "_lblER2";
        this._lblER2.Size = new System.Drawing.Size(171, 23);
        this._lblER2.TabIndex = 7;
        this._lblER2.Text = "Weights";
        // 
        // _lblER3
        // 
        this._lblER3.AutoSize = true;
        this._lblER3.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblER3.Location = new System.Drawing.Point(3, 69);
        this._lblER3.Name = "_lblER3";
        this._lblER3.Size = new System.Drawing.Size(171, 23);
        this._lblER3.TabIndex = 7;
        this._lblER3.Text = "Weights";
        // 
        // _lblRL1
        // 
        this._lblRL1.AutoSize = true;
        this._lblRL1.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblRL1.Location = new System.Drawing.Point(180, 23);
        this._lblRL1.Name = "_lblRL1";
        this._lblRL1.Size = new System.Drawing.Size(171, 23);
        this._lblRL1.TabIndex = 7;
        this._lblRL1.Text = "Compensations";
        // 
        // _lblRL2
        // 
        this._lblRL2.AutoSize = true;
        this._lblRL2.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblRL2.Location = new System.Drawing.Point(180, 46);
        this._lblRL2.Name = "_lblRL2";
        this._lblRL2.Size = new System.Drawing.Size(171, 23);
        this._lblRL2.TabIndex = 7;
        this._lblRL2.Text = "Compensations";
        // 
        // _lblRL3
        // 
        this._lblRL3.AutoSize = true;
        this._lblRL3.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblRL3.Location = new System.Drawing.Point(180, 69);
        this._lblRL3.Name = "_lblRL3";
        this._lblRL3.Size = new System.Drawing.Size(171, 23);
        this._lblRL3.TabIndex = 7;
        this._lblRL3.Text = "Compensations";
        // 
        // _lblVr1
        // 
        this._lblVr1.AutoSize = true;
        this._lblVr1.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblVr1.Location = new System.Drawing.Point(357, 23);
        this._lblVr1.Name = "_lblVr1";
        this._lblVr1.Size = new System.Drawing.Size(171, 23);
        this._lblVr1.TabIndex = 7;
        this._lblVr1.Text = "VR %";
        // 
        // _lblVr2
        // 
        this._lblVr2.AutoSize = true;
        this._lblVr2.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblVr2.Location = new System.Drawing.Point(357, 46);
        this._lblVr2.Name = "_lblVr2";
        this._lblVr2.Size = new System.Drawing.Size(171, 23);
        this._lblVr2.TabIndex = 7;
        this._lblVr2.Text = "VR %";
        // 
        // _lblVr3
        // 
        this._lblVr3.AutoSize = true;
        this._lblVr3.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblVr3.Location = new System.Drawing.Point(357, 69);
        this._lblVr3.Name = "_lblVr3";
        this._lblVr3.Size = new System.Drawing.Size(171, 23);
        this._lblVr3.TabIndex = 7;
        this._lblVr3.Text = "VR %";
        // 
        // _lblTimeRemaining
        // 
        this._lblTimeRemaining.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this._lblTimeRemaining.Location = new System.Drawing.Point(257, 258);
        this._lblTimeRemaining.Name = "_lblTimeRemaining";
        this._lblTimeRemaining.Size = new System.Drawing.Size(282, 18);
        this._lblTimeRemaining.TabIndex = 3;
        this._lblTimeRemaining.Visible = false;
        // 
        // _lblStatus
        // 
        this._lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this._lblStatus.BackColor = System.Drawing.Color.Orange;
        this._lblStatus.Font = new System.Drawing.Font("Trebuchet MS", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblStatus.ForeColor = System.Drawing.Color.Black;
        this._lblStatus.Location = new System.Drawing.Point(-3, 34);
        this._lblStatus.Name = "_lblStatus";
        this._lblStatus.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this._lblStatus.Size = new System.Drawing.Size(600, 27);
        this._lblStatus.TabIndex = 7;
        this._lblStatus.Text = "Optimization in progress...";
        this._lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // _cmdApplyCfm
        // 
        this._cmdApplyCfm.BackColor = System.Drawing.Color.White;
        this._cmdApplyCfm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._cmdApplyCfm.Enabled = false;
        this._cmdApplyCfm.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.tick;
        this._cmdApplyCfm.Location = new System.Drawing.Point(297, 235);
        this._cmdApplyCfm.Margin = new System.Windows.Forms.Padding(4);
        this._cmdApplyCfm.Name = "_cmdApplyCfm";
        this._cmdApplyCfm.Size = new System.Drawing.Size(169, 41);
        this._cmdApplyCfm.TabIndex = 20;
        this._cmdApplyCfm.Text = "Apply to CFM";
        this._cmdApplyCfm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this._cmdApplyCfm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this._cmdApplyCfm.UseVisualStyleBackColor = false;
        this._cmdApplyCfm.Click += new System.EventHandler(this.OnApply);
        // 
        // _lblCDA_Lim
        // 
        this._lblCDA_Lim.AutoSize = true;
        this._lblCDA_Lim.Location = new System.Drawing.Point(38, 224);
        this._lblCDA_Lim.Name = "_lblCDA_Lim";
        this._lblCDA_Lim.Size = new System.Drawing.Size(87, 23);
        this._lblCDA_Lim.TabIndex = 21;
        this._lblCDA_Lim.Text = "CDA-Limit";
        // 
        // _lblVr4
        // 
        this._lblVr4.AutoSize = true;
        this._lblVr4.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblVr4.Location = new System.Drawing.Point(357, 92);
        this._lblVr4.Name = "_lblVr4";
        this._lblVr4.Size = new System.Drawing.Size(171, 23);
        this._lblVr4.TabIndex = 22;
        this._lblVr4.Text = "VR %";
        // 
        // FormProgress
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(595, 297);
        this.ControlBox = false;
        this.Controls.Add(this._lblStatus);
        this.Controls.Add(this._lblCDA_Lim);
        this.Controls.Add(this._cmdApplyCfm);
        this.Controls.Add(this._cmdCancel);
        this.Controls.Add(this.tableLayoutPanel1);
        this.Controls.Add(this._lblIterations);
        this.Controls.Add(this._lblPercent);
        this.Controls.Add(this._lblTimeRemaining);
        this.Controls.Add(this._lblElapseTime);
        this.Controls.Add(this._lblProgStatus);
        this.Controls.Add(this._progress);
        this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.Name = "FormProgress";
        this.Text = "Optimization";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Version major 6 or higher on the Win32NT platform counts as Vista or later.
    /// </summary>
    private static bool IsWinVistaOrHigher()
    {
        OperatingSystem osInfo = OSVersion;
        return (osInfo.Platform == PlatformID.Win32NT) && (osInfo.Version.Major >= 6);
    }
}
}
