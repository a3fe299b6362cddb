/*
 * Shows a realtime capture window for one channel of a device model. The constructor builds the
 * designer controls first and only then creates a RealtimeController, handing it this form, the
 * model and the channel; any control the controller reaches through the form therefore already
 * exists. When the controller raises AutoCalculateRequested, the form opens an EasyRealtimeForm
 * dialog. If that dialog succeeds, its trigger, pre-trigger and duration values go back to the
 * controller's SendToMonitor. The constructor also adjusts the font and window state to the
 * primary screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;


namespace ForceView
{
    /// <summary>
    /// Form for Realtime Detection
    /// </summary>
    public class RealtimeForm : System.Windows.Forms.Form
    {
        // ================================================ //
        // Variables

        // Controller
        private RealtimeController _c;

        // Properties
        public RealtimeController Controller { get { return _c; } }

        // Formwide
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls; InitializeComponent assigns them, and the constructor must
        /// call it before anything touches them.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem _mSystemClose;
        private System.Windows.Forms.RadioButton _rdoModeFreeze;
        /// <summary>
        /// Starts checked, so the Mode group opens on "Parameter Select" rather than "Freeze".
        /// </summary>
        private System.Windows.Forms.RadioButton _rdoModeCycle;

        // ================================================ //
        // Constructor

        public RealtimeForm(CfmDeviceModel model, int channel)
        {
            // Initialize UI
            InitializeComponent();
            // Centres the window over the form that opens it instead of using the default
            // position.
            StartPosition = FormStartPosition.CenterParent;
            Program.SetIcon(this, global::ForceView.Properties.Resources.camera);

            // Create controller
            _c = new RealtimeController(this, model, channel);

            // Attach events
            _c.AutoCalculateRequested += OnAutoCalculateRequested;

            // Adapt to screen size
            if (Screen.PrimaryScreen.Bounds.Width > 1024)
            {
                // Only screens wider than 1024 pixels get this. A 1280-wide screen, for example,
                // replaces the designer's 8.25 pt font with 11 pt, and with AutoScaleMode.Font the
                // layout grows with it.
                this.Font = new System.Drawing.Font("Trebuchet MS", 11f);
                // The menu strip is given the font separately, since a ToolStrip does not pick up
                // its parent form's font on its own.
                _menuStrip.Font = this.Font;
            }
            // This check is independent of the width check, so a 1280×768 screen gets both the
            // larger font and a maximized window.
            if (Screen.PrimaryScreen.Bounds.Height <= 768)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        // =========================================================================================== //
        // Event Handlers

        private void OnAutoCalculateRequested(object sender, Pair<IList<ushort>, RealtimeInfoResponse> value)
        {
            // The using block disposes the dialog once it closes, whatever the result. Both halves
            // of the event's pair are passed in unchanged.
            using (EasyRealtimeForm f = new EasyRealtimeForm(value.A, value.B))
            {
                // Select Parameters
                f.StartPosition = FormStartPosition.CenterParent;
                // Cancelling or closing the dialog ends the handler without contacting the
                // monitor.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Send to monitor
                    int trigger, pretrigger, duration;
                    // Nothing is sent when the dialog's controller cannot produce all three
                    // values. The out parameters are only read after ExtractValues reports
                    // success.
                    if (f.Controller.ExtractValues(out trigger, out pretrigger, out duration))
                    {
                        // Forwards the values in the order trigger, pre-trigger, duration.
                        _c.SendToMonitor(trigger, pretrigger, duration);
                    }
                }
            }
        }

        // ================================================ //
        // Private methods

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the child controls added to Controls, including the group
            // boxes and everything inside them.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this._mSystemClose = new System.Windows.Forms.ToolStripMenuItem();
            this._rdoModeFreeze = new System.Windows.Forms.RadioButton();
            this._rdoModeCycle = new System.Windows.Forms.RadioButton();
            this._mSystemMonitorAll = new System.Windows.Forms.ToolStripMenuItem();
            this._mSystemLoad = new System.Windows.Forms.ToolStripMenuItem();
            this._mSystem = new System.Windows.Forms.ToolStripMenuItem();
            this._mSystemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this._mSystemMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this._mSystemMonitorSelected = new System.Windows.Forms.ToolStripMenuItem();
            this._btnStop = new System.Windows.Forms.Button();
            this._btnClear = new System.Windows.Forms.Button();
            this._rdoToolTrigger = new System.Windows.Forms.RadioButton();
            this._rdoToolEnd = new System.Windows.Forms.RadioButton();
            this._cmbConfigs = new System.Windows.Forms.ComboBox();
            this._btnConfigAdd = new System.Windows.Forms.Button();
            this._groupParams = new System.Windows.Forms.GroupBox();
            this._rdoToolStart = new System.Windows.Forms.RadioButton();
            this._rdoToolPulse = new System.Windows.Forms.RadioButton();
            this._groupConfigs = new System.Windows.Forms.GroupBox();
            this._btnConfigRemove = new System.Windows.Forms.Button();
            this._btnQuickZoomSmaller = new System.Windows.Forms.Button();
            this._groupZoom = new System.Windows.Forms.GroupBox();
            this._btnQuickZoomBigger = new System.Windows.Forms.Button();
            this._groupMode = new System.Windows.Forms.GroupBox();
            this._btnStart = new System.Windows.Forms.Button();
            this._unitTriggerLevel = new System.Windows.Forms.Label();
            this._progress = new System.Windows.Forms.ProgressBar();
            this._groupInit = new System.Windows.Forms.GroupBox();
            this._numTriggerLevel = new System.Windows.Forms.NumericUpDown();
            this._numSampleTime = new System.Windows.Forms.NumericUpDown();
            this._unitSampleTime = new System.Windows.Forms.Label();
            this._lblTriggerLevel1 = new System.Windows.Forms.Label();
            this._lblSampleTime = new System.Windows.Forms.Label();
            this._cmbGain = new System.Windows.Forms.ComboBox();
            this._lblGain = new System.Windows.Forms.Label();
            this._cmbChannel = new System.Windows.Forms.ComboBox();
            this._lblDescription = new System.Windows.Forms.Label();
            this._txtDescription = new System.Windows.Forms.TextBox();
            this._groupEntire = new System.Windows.Forms.GroupBox();
            this._lblTimestamp = new System.Windows.Forms.Label();
            this._btnSendtoMonitor = new System.Windows.Forms.Button();
            this._groupRealtimeInfo = new System.Windows.Forms.GroupBox();
            this._txtTimestamp = new System.Windows.Forms.TextBox();
            this._groupInfo = new System.Windows.Forms.GroupBox();
            this._lblTimeout = new System.Windows.Forms.Label();
            this._txtDuration = new System.Windows.Forms.TextBox();
            this._lblDuration = new System.Windows.Forms.Label();
            this._txtPretrigger = new System.Windows.Forms.TextBox();
            this._lblPretrigger = new System.Windows.Forms.Label();
            this._txtTriggerLevel2 = new System.Windows.Forms.TextBox();
            this._lblTriggerLevel2 = new System.Windows.Forms.Label();
            this._txtTimeout = new System.Windows.Forms.TextBox();
            this._menuStrip = new System.Windows.Forms.MenuStrip();
            this._panelPreview = new System.Windows.Forms.Panel();
            this._preview = new Talrenix.Cfm.Imaging.RealtimePreview();
            this._zoomPulse = new Talrenix.Cfm.Imaging.ZoomPulsePreviewArea();
            this._zoomSpecific = new Talrenix.Cfm.Imaging.ZoomSpecificPreviewArea();
            this._zoomEntire = new Talrenix.Cfm.Imaging.ZoomEntirePreviewArea();
            this._btnClose = new System.Windows.Forms.Button();
            this._groupOptions = new System.Windows.Forms.GroupBox();
            this._chkScaleHeight = new System.Windows.Forms.CheckBox();
            this._btnAutoCalculate = new System.Windows.Forms.Button();
            this._lblInput2 = new System.Windows.Forms.Label();
            this._lblInput1 = new System.Windows.Forms.Label();
            this._groupParams.SuspendLayout();
            this._groupConfigs.SuspendLayout();
            this._groupZoom.SuspendLayout();
            this._groupMode.SuspendLayout();
            this._groupInit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numTriggerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSampleTime)).BeginInit();
            this._groupEntire.SuspendLayout();
            this._groupRealtimeInfo.SuspendLayout();
            this._groupInfo.SuspendLayout();
            this._menuStrip.SuspendLayout();
            this._panelPreview.SuspendLayout();
            this._groupOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(162, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(185, 6);
            // 
            // _mSystemClose
            // 
            this._mSystemClose.Image = global::ForceView.Properties.Resources.door_open;
            this._mSystemClose.Name = "_mSystemClose";
            this._mSystemClose.Size = new System.Drawing.Size(188, 22);
            this._mSystemClose.Text = "Close";
            // 
            // _rdoModeFreeze
            // 
            this._rdoModeFreeze.AutoSize = true;
            this._rdoModeFreeze.Location = new System.Drawing.Point(6, 45);
            this._rdoModeFreeze.Name = "_rdoModeFreeze";
            this._rdoModeFreeze.Size = new System.Drawing.Size(61, 20);
            this._rdoModeFreeze.TabIndex = 1;
            this._rdoModeFreeze.Text = "Freeze";
            this._rdoModeFreeze.UseVisualStyleBackColor = true;
            // 
            // _rdoModeCycle
            // 
            this._rdoModeCycle.AutoSize = true;
            this._rdoModeCycle.Checked = true;
            this._rdoModeCycle.Location = new System.Drawing.Point(6, 19);
            this._rdoModeCycle.Name = "_rdoModeCycle";
            this._rdoModeCycle.Size = new System.Drawing.Size(111, 20);
            this._rdoModeCycle.TabIndex = 0;
            this._rdoModeCycle.TabStop = true;
            this._rdoModeCycle.Text = "Parameter Select";
            this._rdoModeCycle.UseVisualStyleBackColor = true;
            // 
            // _mSystemMonitorAll
            // 
            this._mSystemMonitorAll.Name = "_mSystemMonitorAll";
            this._mSystemMonitorAll.Size = new System.Drawing.Size(165, 22);
            this._mSystemMonitorAll.Text = "All Channels";
            // 
            // _mSystemLoad
            // 
            this._mSystemLoad.Image = global::ForceView.Properties.Resources.film_go;
            this._mSystemLoad.Name = "_mSystemLoad";
            this._mSystemLoad.Size = new System.Drawing.Size(188, 22);
            this._mSystemLoad.Text = "Load Realtime Data ...";
            // 
            // _mSystem
            // 
            this._mSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mSystemLoad,
            this._mSystemSave,
            this.toolStripMenuItem1,
            this._mSystemMonitor,
            this.toolStripMenuItem2,
            this._mSystemClose});
            this._mSystem.Image = global::ForceView.Properties.Resources.server;
            this._mSystem.Name = "_mSystem";
            this._mSystem.Size = new System.Drawing.Size(73, 20);
            this._mSystem.Text = "System";
            // 
            // _mSystemSave
            // 
            this._mSystemSave.Image = global::ForceView.Properties.Resources.film_save;
            this._mSystemSave.Name = "_mSystemSave";
            this._mSystemSave.Size = new System.Drawing.Size(188, 22);
            this._mSystemSave.Text = "Save Realtime Data ...";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(185, 6);
            // 
            // _mSystemMonitor
            // 
            this._mSystemMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mSystemMonitorSelected,
            this.toolStripMenuItem3,
            this._mSystemMonitorAll});
            this._mSystemMonitor.Image = global::ForceView.Properties.Resources.transmit_blue;
            this._mSystemMonitor.Name = "_mSystemMonitor";
            this._mSystemMonitor.Size = new System.Drawing.Size(188, 22);
            this._mSystemMonitor.Text = "Send to Monitor";
            // 
            // _mSystemMonitorSelected
            // 
            this._mSystemMonitorSelected.Name = "_mSystemMonitorSelected";
            this._mSystemMonitorSelected.Size = new System.Drawing.Size(165, 22);
            this._mSystemMonitorSelected.Text = "Selected Channel";
            // 
            // _btnStop
            // 
            this._btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnStop.Image = global::ForceView.Properties.Resources.control_stop_blue;
            this._btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnStop.Location = new System.Drawing.Point(5, 113);
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(67, 24);
            this._btnStop.TabIndex = 12;
            this._btnStop.Text = "Stop";
            this._btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStop.UseVisualStyleBackColor = true;
            // 
            // _btnClear
            // 
            this._btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnClear.Image = global::ForceView.Properties.Resources.control_equalizer_blue;
            this._btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClear.Location = new System.Drawing.Point(6, 113);
            this._btnClear.Name = "_btnClear";
            this._btnClear.Size = new System.Drawing.Size(70, 24);
            this._btnClear.TabIndex = 27;
            this._btnClear.Text = "Clear";
            this._btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClear.UseVisualStyleBackColor = true;
            // 
            // _rdoToolTrigger
            // 
            this._rdoToolTrigger.AutoSize = true;
            this._rdoToolTrigger.Location = new System.Drawing.Point(6, 59);
            this._rdoToolTrigger.Name = "_rdoToolTrigger";
            this._rdoToolTrigger.Size = new System.Drawing.Size(62, 20);
            this._rdoToolTrigger.TabIndex = 3;
            this._rdoToolTrigger.Text = "Trigger";
            this._rdoToolTrigger.UseVisualStyleBackColor = true;
            // 
            // _rdoToolEnd
            // 
            this._rdoToolEnd.AutoSize = true;
            this._rdoToolEnd.Location = new System.Drawing.Point(6, 39);
            this._rdoToolEnd.Name = "_rdoToolEnd";
            this._rdoToolEnd.Size = new System.Drawing.Size(44, 20);
            this._rdoToolEnd.TabIndex = 2;
            this._rdoToolEnd.Text = "End";
            this._rdoToolEnd.UseVisualStyleBackColor = true;
            // 
            // _cmbConfigs
            // 
            this._cmbConfigs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbConfigs.FormattingEnabled = true;
            this._cmbConfigs.Location = new System.Drawing.Point(5, 22);
            this._cmbConfigs.Name = "_cmbConfigs";
            this._cmbConfigs.Size = new System.Drawing.Size(75, 24);
            this._cmbConfigs.TabIndex = 0;
            // 
            // _btnConfigAdd
            // 
            this._btnConfigAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnConfigAdd.Location = new System.Drawing.Point(115, 21);
            this._btnConfigAdd.Name = "_btnConfigAdd";
            this._btnConfigAdd.Size = new System.Drawing.Size(25, 24);
            this._btnConfigAdd.TabIndex = 31;
            this._btnConfigAdd.Text = "+";
            this._btnConfigAdd.UseVisualStyleBackColor = true;
            // 
            // _groupParams
            // 
            this._groupParams.Controls.Add(this._btnClear);
            this._groupParams.Controls.Add(this._rdoToolTrigger);
            this._groupParams.Controls.Add(this._rdoToolEnd);
            this._groupParams.Controls.Add(this._rdoToolStart);
            this._groupParams.Controls.Add(this._rdoToolPulse);
            this._groupParams.Location = new System.Drawing.Point(319, 27);
            this._groupParams.Name = "_groupParams";
            this._groupParams.Size = new System.Drawing.Size(95, 141);
            this._groupParams.TabIndex = 37;
            this._groupParams.TabStop = false;
            this._groupParams.Text = "Parameters";
            // 
            // _rdoToolStart
            // 
            this._rdoToolStart.AutoSize = true;
            this._rdoToolStart.Checked = true;
            this._rdoToolStart.Location = new System.Drawing.Point(6, 19);
            this._rdoToolStart.Name = "_rdoToolStart";
            this._rdoToolStart.Size = new System.Drawing.Size(52, 20);
            this._rdoToolStart.TabIndex = 1;
            this._rdoToolStart.TabStop = true;
            this._rdoToolStart.Text = "Start";
            this._rdoToolStart.UseVisualStyleBackColor = true;
            // 
            // _rdoToolPulse
            // 
            this._rdoToolPulse.AutoSize = true;
            this._rdoToolPulse.Location = new System.Drawing.Point(6, 80);
            this._rdoToolPulse.Name = "_rdoToolPulse";
            this._rdoToolPulse.Size = new System.Drawing.Size(51, 20);
            this._rdoToolPulse.TabIndex = 0;
            this._rdoToolPulse.Text = "Pulse";
            this._rdoToolPulse.UseVisualStyleBackColor = true;
            // 
            // _groupConfigs
            // 
            this._groupConfigs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._groupConfigs.Controls.Add(this._btnConfigAdd);
            this._groupConfigs.Controls.Add(this._btnConfigRemove);
            this._groupConfigs.Controls.Add(this._cmbConfigs);
            this._groupConfigs.Location = new System.Drawing.Point(500, 252);
            this._groupConfigs.Name = "_groupConfigs";
            this._groupConfigs.Size = new System.Drawing.Size(145, 54);
            this._groupConfigs.TabIndex = 41;
            this._groupConfigs.TabStop = false;
            this._groupConfigs.Text = "Configurations";
            // 
            // _btnConfigRemove
            // 
            this._btnConfigRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnConfigRemove.Location = new System.Drawing.Point(85, 21);
            this._btnConfigRemove.Name = "_btnConfigRemove";
            this._btnConfigRemove.Size = new System.Drawing.Size(25, 24);
            this._btnConfigRemove.TabIndex = 30;
            this._btnConfigRemove.Text = "-";
            this._btnConfigRemove.UseVisualStyleBackColor = true;
            // 
            // _btnQuickZoomSmaller
            // 
            this._btnQuickZoomSmaller.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnQuickZoomSmaller.Location = new System.Drawing.Point(445, 22);
            this._btnQuickZoomSmaller.Name = "_btnQuickZoomSmaller";
            this._btnQuickZoomSmaller.Size = new System.Drawing.Size(32, 24);
            this._btnQuickZoomSmaller.TabIndex = 28;
            this._btnQuickZoomSmaller.Text = "-";
            this._btnQuickZoomSmaller.UseVisualStyleBackColor = true;
            // 
            // _groupZoom
            // 
            this._groupZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupZoom.Controls.Add(this._zoomPulse);
            this._groupZoom.Controls.Add(this._zoomSpecific);
            this._groupZoom.Location = new System.Drawing.Point(10, 257);
            this._groupZoom.Name = "_groupZoom";
            this._groupZoom.Size = new System.Drawing.Size(483, 216);
            this._groupZoom.TabIndex = 35;
            this._groupZoom.TabStop = false;
            this._groupZoom.Text = "Zoom";
            // 
            // _btnQuickZoomBigger
            // 
            this._btnQuickZoomBigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnQuickZoomBigger.Location = new System.Drawing.Point(445, 49);
            this._btnQuickZoomBigger.Name = "_btnQuickZoomBigger";
            this._btnQuickZoomBigger.Size = new System.Drawing.Size(32, 24);
            this._btnQuickZoomBigger.TabIndex = 29;
            this._btnQuickZoomBigger.Text = "+";
            this._btnQuickZoomBigger.UseVisualStyleBackColor = true;
            // 
            // _groupMode
            // 
            this._groupMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._groupMode.Controls.Add(this._rdoModeFreeze);
            this._groupMode.Controls.Add(this._rdoModeCycle);
            this._groupMode.Location = new System.Drawing.Point(500, 173);
            this._groupMode.Name = "_groupMode";
            this._groupMode.Size = new System.Drawing.Size(145, 73);
            this._groupMode.TabIndex = 36;
            this._groupMode.TabStop = false;
            this._groupMode.Text = "Mode";
            // 
            // _btnStart
            // 
            this._btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnStart.Image = global::ForceView.Properties.Resources.control_play_blue;
            this._btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnStart.Location = new System.Drawing.Point(81, 113);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(67, 24);
            this._btnStart.TabIndex = 12;
            this._btnStart.Text = "Start";
            this._btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStart.UseVisualStyleBackColor = true;
            // 
            // _unitTriggerLevel
            // 
            this._unitTriggerLevel.AutoSize = true;
            this._unitTriggerLevel.Location = new System.Drawing.Point(133, 91);
            this._unitTriggerLevel.Name = "_unitTriggerLevel";
            this._unitTriggerLevel.Size = new System.Drawing.Size(15, 16);
            this._unitTriggerLevel.TabIndex = 9;
            this._unitTriggerLevel.Text = "%";
            // 
            // _progress
            // 
            this._progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progress.Location = new System.Drawing.Point(3, 77);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(139, 20);
            this._progress.TabIndex = 2;
            // 
            // _groupInit
            // 
            this._groupInit.Controls.Add(this._numTriggerLevel);
            this._groupInit.Controls.Add(this._numSampleTime);
            this._groupInit.Controls.Add(this._btnStart);
            this._groupInit.Controls.Add(this._btnStop);
            this._groupInit.Controls.Add(this._unitTriggerLevel);
            this._groupInit.Controls.Add(this._unitSampleTime);
            this._groupInit.Controls.Add(this._lblTriggerLevel1);
            this._groupInit.Controls.Add(this._lblSampleTime);
            this._groupInit.Controls.Add(this._cmbGain);
            this._groupInit.Controls.Add(this._lblGain);
            this._groupInit.Controls.Add(this._cmbChannel);
            this._groupInit.Location = new System.Drawing.Point(10, 26);
            this._groupInit.Name = "_groupInit";
            this._groupInit.Size = new System.Drawing.Size(153, 142);
            this._groupInit.TabIndex = 30;
            this._groupInit.TabStop = false;
            this._groupInit.Text = "Initialization";
            // 
            // _numTriggerLevel
            // 
            this._numTriggerLevel.DecimalPlaces = 1;
            this._numTriggerLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numTriggerLevel.Location = new System.Drawing.Point(89, 92);
            this._numTriggerLevel.Name = "_numTriggerLevel";
            this._numTriggerLevel.Size = new System.Drawing.Size(43, 20);
            this._numTriggerLevel.TabIndex = 13;
            this._numTriggerLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSampleTime
            // 
            this._numSampleTime.Location = new System.Drawing.Point(89, 71);
            this._numSampleTime.Name = "_numSampleTime";
            this._numSampleTime.Size = new System.Drawing.Size(43, 20);
            this._numSampleTime.TabIndex = 1;
            this._numSampleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _unitSampleTime
            // 
            this._unitSampleTime.AutoSize = true;
            this._unitSampleTime.Location = new System.Drawing.Point(135, 73);
            this._unitSampleTime.Name = "_unitSampleTime";
            this._unitSampleTime.Size = new System.Drawing.Size(13, 16);
            this._unitSampleTime.TabIndex = 8;
            this._unitSampleTime.Text = "s";
            // 
            // _lblTriggerLevel1
            // 
            this._lblTriggerLevel1.AutoSize = true;
            this._lblTriggerLevel1.Location = new System.Drawing.Point(5, 93);
            this._lblTriggerLevel1.Name = "_lblTriggerLevel1";
            this._lblTriggerLevel1.Size = new System.Drawing.Size(73, 16);
            this._lblTriggerLevel1.TabIndex = 7;
            this._lblTriggerLevel1.Text = "Trigger Level";
            // 
            // _lblSampleTime
            // 
            this._lblSampleTime.AutoSize = true;
            this._lblSampleTime.Location = new System.Drawing.Point(5, 73);
            this._lblSampleTime.Name = "_lblSampleTime";
            this._lblSampleTime.Size = new System.Drawing.Size(67, 16);
            this._lblSampleTime.TabIndex = 5;
            this._lblSampleTime.Text = "Sample Time";
            // 
            // _cmbGain
            // 
            this._cmbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbGain.FormattingEnabled = true;
            this._cmbGain.Location = new System.Drawing.Point(88, 46);
            this._cmbGain.Name = "_cmbGain";
            this._cmbGain.Size = new System.Drawing.Size(57, 24);
            this._cmbGain.TabIndex = 2;
            // 
            // _lblGain
            // 
            this._lblGain.AutoSize = true;
            this._lblGain.Location = new System.Drawing.Point(5, 53);
            this._lblGain.Name = "_lblGain";
            this._lblGain.Size = new System.Drawing.Size(30, 16);
            this._lblGain.TabIndex = 1;
            this._lblGain.Text = "Gain";
            // 
            // _cmbChannel
            // 
            this._cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChannel.FormattingEnabled = true;
            this._cmbChannel.Location = new System.Drawing.Point(5, 22);
            this._cmbChannel.Name = "_cmbChannel";
            this._cmbChannel.Size = new System.Drawing.Size(140, 24);
            this._cmbChannel.TabIndex = 0;
            // 
            // _lblDescription
            // 
            this._lblDescription.AutoSize = true;
            this._lblDescription.Location = new System.Drawing.Point(5, 48);
            this._lblDescription.Name = "_lblDescription";
            this._lblDescription.Size = new System.Drawing.Size(66, 16);
            this._lblDescription.TabIndex = 2;
            this._lblDescription.Text = "Description";
            // 
            // _txtDescription
            // 
            this._txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtDescription.Location = new System.Drawing.Point(5, 64);
            this._txtDescription.Multiline = true;
            this._txtDescription.Name = "_txtDescription";
            this._txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtDescription.Size = new System.Drawing.Size(214, 73);
            this._txtDescription.TabIndex = 19;
            this._txtDescription.Text = "Channel 1 Capture:";
            // 
            // _groupEntire
            // 
            this._groupEntire.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupEntire.Controls.Add(this._btnQuickZoomBigger);
            this._groupEntire.Controls.Add(this._zoomEntire);
            this._groupEntire.Controls.Add(this._btnQuickZoomSmaller);
            this._groupEntire.Location = new System.Drawing.Point(10, 173);
            this._groupEntire.Name = "_groupEntire";
            this._groupEntire.Size = new System.Drawing.Size(483, 78);
            this._groupEntire.TabIndex = 33;
            this._groupEntire.TabStop = false;
            this._groupEntire.Text = "Complete Capture";
            // 
            // _lblTimestamp
            // 
            this._lblTimestamp.AutoSize = true;
            this._lblTimestamp.Location = new System.Drawing.Point(5, 25);
            this._lblTimestamp.Name = "_lblTimestamp";
            this._lblTimestamp.Size = new System.Drawing.Size(61, 16);
            this._lblTimestamp.TabIndex = 18;
            this._lblTimestamp.Text = "Timestamp";
            // 
            // _btnSendtoMonitor
            // 
            this._btnSendtoMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSendtoMonitor.Image = global::ForceView.Properties.Resources.transmit_blue;
            this._btnSendtoMonitor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSendtoMonitor.Location = new System.Drawing.Point(6, 113);
            this._btnSendtoMonitor.Name = "_btnSendtoMonitor";
            this._btnSendtoMonitor.Size = new System.Drawing.Size(129, 24);
            this._btnSendtoMonitor.TabIndex = 21;
            this._btnSendtoMonitor.Text = "Send to Monitor";
            this._btnSendtoMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSendtoMonitor.UseVisualStyleBackColor = true;
            // 
            // _groupRealtimeInfo
            // 
            this._groupRealtimeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupRealtimeInfo.Controls.Add(this._lblTimestamp);
            this._groupRealtimeInfo.Controls.Add(this._txtTimestamp);
            this._groupRealtimeInfo.Controls.Add(this._lblDescription);
            this._groupRealtimeInfo.Controls.Add(this._txtDescription);
            this._groupRealtimeInfo.Location = new System.Drawing.Point(420, 26);
            this._groupRealtimeInfo.Name = "_groupRealtimeInfo";
            this._groupRealtimeInfo.Size = new System.Drawing.Size(225, 142);
            this._groupRealtimeInfo.TabIndex = 34;
            this._groupRealtimeInfo.TabStop = false;
            this._groupRealtimeInfo.Text = "Realtime Info";
            // 
            // _txtTimestamp
            // 
            this._txtTimestamp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtTimestamp.Location = new System.Drawing.Point(74, 22);
            this._txtTimestamp.Name = "_txtTimestamp";
            this._txtTimestamp.ReadOnly = true;
            this._txtTimestamp.Size = new System.Drawing.Size(147, 20);
            this._txtTimestamp.TabIndex = 21;
            // 
            // _groupInfo
            // 
            this._groupInfo.Controls.Add(this._btnSendtoMonitor);
            this._groupInfo.Controls.Add(this._lblTimeout);
            this._groupInfo.Controls.Add(this._txtDuration);
            this._groupInfo.Controls.Add(this._lblDuration);
            this._groupInfo.Controls.Add(this._txtPretrigger);
            this._groupInfo.Controls.Add(this._lblPretrigger);
            this._groupInfo.Controls.Add(this._txtTriggerLevel2);
            this._groupInfo.Controls.Add(this._lblTriggerLevel2);
            this._groupInfo.Controls.Add(this._txtTimeout);
            this._groupInfo.Location = new System.Drawing.Point(168, 26);
            this._groupInfo.Name = "_groupInfo";
            this._groupInfo.Size = new System.Drawing.Size(145, 142);
            this._groupInfo.TabIndex = 32;
            this._groupInfo.TabStop = false;
            this._groupInfo.Text = "Signature Info";
            // 
            // _lblTimeout
            // 
            this._lblTimeout.AutoSize = true;
            this._lblTimeout.Location = new System.Drawing.Point(5, 91);
            this._lblTimeout.Name = "_lblTimeout";
            this._lblTimeout.Size = new System.Drawing.Size(72, 16);
            this._lblTimeout.TabIndex = 20;
            this._lblTimeout.Text = "Timeout (ms)";
            // 
            // _txtDuration
            // 
            this._txtDuration.Location = new System.Drawing.Point(99, 67);
            this._txtDuration.Name = "_txtDuration";
            this._txtDuration.ReadOnly = true;
            this._txtDuration.Size = new System.Drawing.Size(39, 20);
            this._txtDuration.TabIndex = 17;
            // 
            // _lblDuration
            // 
            this._lblDuration.AutoSize = true;
            this._lblDuration.Location = new System.Drawing.Point(5, 68);
            this._lblDuration.Name = "_lblDuration";
            this._lblDuration.Size = new System.Drawing.Size(76, 16);
            this._lblDuration.TabIndex = 16;
            this._lblDuration.Text = "Duration (ms)";
            // 
            // _txtPretrigger
            // 
            this._txtPretrigger.Location = new System.Drawing.Point(99, 44);
            this._txtPretrigger.Name = "_txtPretrigger";
            this._txtPretrigger.ReadOnly = true;
            this._txtPretrigger.Size = new System.Drawing.Size(39, 20);
            this._txtPretrigger.TabIndex = 15;
            // 
            // _lblPretrigger
            // 
            this._lblPretrigger.AutoSize = true;
            this._lblPretrigger.Location = new System.Drawing.Point(5, 47);
            this._lblPretrigger.Name = "_lblPretrigger";
            this._lblPretrigger.Size = new System.Drawing.Size(88, 16);
            this._lblPretrigger.TabIndex = 14;
            this._lblPretrigger.Text = "Pre-trigger (ms)";
            // 
            // _txtTriggerLevel2
            // 
            this._txtTriggerLevel2.Location = new System.Drawing.Point(99, 22);
            this._txtTriggerLevel2.Name = "_txtTriggerLevel2";
            this._txtTriggerLevel2.ReadOnly = true;
            this._txtTriggerLevel2.Size = new System.Drawing.Size(39, 20);
            this._txtTriggerLevel2.TabIndex = 13;
            // 
            // _lblTriggerLevel2
            // 
            this._lblTriggerLevel2.AutoSize = true;
            this._lblTriggerLevel2.Location = new System.Drawing.Point(5, 25);
            this._lblTriggerLevel2.Name = "_lblTriggerLevel2";
            this._lblTriggerLevel2.Size = new System.Drawing.Size(91, 16);
            this._lblTriggerLevel2.TabIndex = 12;
            this._lblTriggerLevel2.Text = "Trigger Level (%)";
            // 
            // _txtTimeout
            // 
            this._txtTimeout.Location = new System.Drawing.Point(99, 89);
            this._txtTimeout.Name = "_txtTimeout";
            this._txtTimeout.ReadOnly = true;
            this._txtTimeout.Size = new System.Drawing.Size(39, 20);
            this._txtTimeout.TabIndex = 11;
            // 
            // _menuStrip
            // 
            this._menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mSystem});
            this._menuStrip.Location = new System.Drawing.Point(0, 0);
            this._menuStrip.Name = "_menuStrip";
            this._menuStrip.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this._menuStrip.Size = new System.Drawing.Size(655, 24);
            this._menuStrip.TabIndex = 39;
            this._menuStrip.Text = "menuStrip1";
            // 
            // _panelPreview
            // 
            this._panelPreview.Controls.Add(this._preview);
            this._panelPreview.Controls.Add(this._progress);
            this._panelPreview.Location = new System.Drawing.Point(494, 331);
            this._panelPreview.Name = "_panelPreview";
            this._panelPreview.Size = new System.Drawing.Size(145, 100);
            this._panelPreview.TabIndex = 42;
            // 
            // _preview
            // 
            this._preview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._preview.BackColor = System.Drawing.Color.Black;
            this._preview.Location = new System.Drawing.Point(3, 3);
            this._preview.MaxValue = ((uint)(1u));
            this._preview.Name = "_preview";
            this._preview.Size = new System.Drawing.Size(139, 72);
            this._preview.TabIndex = 0;
            // 
            // _zoomPulse
            // 
            this._zoomPulse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._zoomPulse.BackColor = System.Drawing.Color.Black;
            this._zoomPulse.Count = 0;
            this._zoomPulse.Index = 0;
            this._zoomPulse.Location = new System.Drawing.Point(5, 180);
            this._zoomPulse.Name = "_zoomPulse";
            this._zoomPulse.Size = new System.Drawing.Size(474, 30);
            this._zoomPulse.TabIndex = 1;
            this._zoomPulse.Text = "zoomPulsePreviewArea1";
            // 
            // _zoomSpecific
            // 
            this._zoomSpecific.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._zoomSpecific.BackColor = System.Drawing.Color.Black;
            this._zoomSpecific.Count = 0;
            this._zoomSpecific.Freeze = false;
            this._zoomSpecific.Index = 0;
            this._zoomSpecific.Location = new System.Drawing.Point(5, 22);
            this._zoomSpecific.Name = "_zoomSpecific";
            this._zoomSpecific.Size = new System.Drawing.Size(474, 158);
            this._zoomSpecific.TabIndex = 0;
            this._zoomSpecific.Text = "zoomSpecificPreviewArea1";
            this._zoomSpecific.ToolIndex = 0;
            this._zoomSpecific.TriggerLines = Talrenix.Cfm.Imaging.TriggerLine.None;
            // 
            // _zoomEntire
            // 
            this._zoomEntire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._zoomEntire.BackColor = System.Drawing.Color.Black;
            this._zoomEntire.Count = 0;
            this._zoomEntire.Freeze = false;
            this._zoomEntire.Index = 0;
            this._zoomEntire.Location = new System.Drawing.Point(5, 22);
            this._zoomEntire.Name = "_zoomEntire";
            this._zoomEntire.Size = new System.Drawing.Size(434, 51);
            this._zoomEntire.TabIndex = 0;
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Image = global::ForceView.Properties.Resources.door_open;
            this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClose.Location = new System.Drawing.Point(575, 449);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(70, 24);
            this._btnClose.TabIndex = 43;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.UseVisualStyleBackColor = true;
            // 
            // _groupOptions
            // 
            this._groupOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._groupOptions.Controls.Add(this._chkScaleHeight);
            this._groupOptions.Location = new System.Drawing.Point(500, 312);
            this._groupOptions.Name = "_groupOptions";
            this._groupOptions.Size = new System.Drawing.Size(145, 46);
            this._groupOptions.TabIndex = 44;
            this._groupOptions.TabStop = false;
            this._groupOptions.Text = "Options";
            // 
            // _chkScaleHeight
            // 
            this._chkScaleHeight.AutoSize = true;
            this._chkScaleHeight.Checked = true;
            this._chkScaleHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkScaleHeight.Location = new System.Drawing.Point(6, 19);
            this._chkScaleHeight.Name = "_chkScaleHeight";
            this._chkScaleHeight.Size = new System.Drawing.Size(88, 20);
            this._chkScaleHeight.TabIndex = 0;
            this._chkScaleHeight.Text = "Scale Height";
            this._chkScaleHeight.UseVisualStyleBackColor = true;
            // 
            // _btnAutoCalculate
            // 
            this._btnAutoCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnAutoCalculate.Image = global::ForceView.Properties.Resources.chart_curve;
            this._btnAutoCalculate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAutoCalculate.Location = new System.Drawing.Point(499, 361);
            this._btnAutoCalculate.Name = "_btnAutoCalculate";
            this._btnAutoCalculate.Size = new System.Drawing.Size(146, 24);
            this._btnAutoCalculate.TabIndex = 45;
            this._btnAutoCalculate.Text = "Auto-Calculate";
            this._btnAutoCalculate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAutoCalculate.UseVisualStyleBackColor = true;
            // 
            // _lblInput2
            // 
            this._lblInput2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput2.AutoSize = true;
            this._lblInput2.Location = new System.Drawing.Point(499, 453);
            this._lblInput2.Name = "_lblInput2";
            this._lblInput2.Size = new System.Drawing.Size(44, 16);
            this._lblInput2.TabIndex = 46;
            this._lblInput2.Text = "Input 2";
            // 
            // _lblInput1
            // 
            this._lblInput1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput1.AutoSize = true;
            this._lblInput1.Location = new System.Drawing.Point(499, 437);
            this._lblInput1.Name = "_lblInput1";
            this._lblInput1.Size = new System.Drawing.Size(44, 16);
            this._lblInput1.TabIndex = 47;
            this._lblInput1.Text = "Input 1";
            // 
            // RealtimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(655, 484);
            this.Controls.Add(this._lblInput1);
            this.Controls.Add(this._lblInput2);
            this.Controls.Add(this._btnAutoCalculate);
            this.Controls.Add(this._groupOptions);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._panelPreview);
            this.Controls.Add(this._groupParams);
            this.Controls.Add(this._groupConfigs);
            this.Controls.Add(this._groupZoom);
            this.Controls.Add(this._groupMode);
            this.Controls.Add(this._groupInit);
            this.Controls.Add(this._groupEntire);
            this.Controls.Add(this._groupRealtimeInfo);
            this.Controls.Add(this._groupInfo);
            this.Controls.Add(this._menuStrip);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RealtimeForm";
            this.Text = "RealtimeForm";
            this._groupParams.ResumeLayout(false);
            this._groupParams.PerformLayout();
            this._groupConfigs.ResumeLayout(false);
            this._groupZoom.ResumeLayout(false);
            this._groupMode.ResumeLayout(false);
            this._groupMode.PerformLayout();
            this._groupInit.ResumeLayout(false);
            this._groupInit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numTriggerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSampleTime)).EndInit();
            this._groupEntire.ResumeLayout(false);
            this._groupRealtimeInfo.ResumeLayout(false);
            this._groupRealtimeInfo.PerformLayout();
            this._groupInfo.ResumeLayout(false);
            this._groupInfo.PerformLayout();
            this._menuStrip.ResumeLayout(false);
            this._menuStrip.PerformLayout();
            this._panelPreview.ResumeLayout(false);
            this._groupOptions.ResumeLayout(false);
            this._groupOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Zoom view shown in the "Zoom" group; it starts with no trigger lines and Freeze off.
        /// </summary>
        private Talrenix.Cfm.Imaging.ZoomSpecificPreviewArea _zoomSpecific;
        private System.Windows.Forms.ToolStripMenuItem _mSystemMonitorAll;
        private System.Windows.Forms.ToolStripMenuItem _mSystemLoad;
        private System.Windows.Forms.ToolStripMenuItem _mSystem;
        private System.Windows.Forms.ToolStripMenuItem _mSystemSave;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem _mSystemMonitor;
        private System.Windows.Forms.ToolStripMenuItem _mSystemMonitorSelected;
        private System.Windows.Forms.Button _btnStop;
        private System.Windows.Forms.Button _btnClear;
        private System.Windows.Forms.RadioButton _rdoToolTrigger;
        private System.Windows.Forms.RadioButton _rdoToolEnd;
        private System.Windows.Forms.ComboBox _cmbConfigs;
        private System.Windows.Forms.Button _btnConfigAdd;
        private System.Windows.Forms.GroupBox _groupParams;
        /// <summary>
        /// Checked by default, so "Start" is the selected tool when the form opens.
        /// </summary>
        private System.Windows.Forms.RadioButton _rdoToolStart;
        private System.Windows.Forms.RadioButton _rdoToolPulse;
        private System.Windows.Forms.GroupBox _groupConfigs;
        private System.Windows.Forms.Button _btnConfigRemove;
        private System.Windows.Forms.Button _btnQuickZoomSmaller;
        private Talrenix.Cfm.Imaging.ZoomPulsePreviewArea _zoomPulse;
        private System.Windows.Forms.GroupBox _groupZoom;
        private System.Windows.Forms.Button _btnQuickZoomBigger;
        private System.Windows.Forms.GroupBox _groupMode;
        private System.Windows.Forms.Button _btnStart;
        private System.Windows.Forms.Label _unitTriggerLevel;
        private System.Windows.Forms.ProgressBar _progress;
        private Talrenix.Cfm.Imaging.RealtimePreview _preview;
        private System.Windows.Forms.GroupBox _groupInit;
        private System.Windows.Forms.Label _unitSampleTime;
        private System.Windows.Forms.Label _lblTriggerLevel1;
        private System.Windows.Forms.Label _lblSampleTime;
        private System.Windows.Forms.ComboBox _cmbGain;
        private System.Windows.Forms.Label _lblGain;
        private System.Windows.Forms.ComboBox _cmbChannel;
        private System.Windows.Forms.Label _lblDescription;
        private System.Windows.Forms.TextBox _txtDescription;
        private Talrenix.Cfm.Imaging.ZoomEntirePreviewArea _zoomEntire;
        private System.Windows.Forms.GroupBox _groupEntire;
        private System.Windows.Forms.Label _lblTimestamp;
        /// <summary>
        /// Sits inside "Signature Info" with the read-only trigger, pre-trigger, duration and
        /// timeout boxes.
        /// </summary>
        private System.Windows.Forms.Button _btnSendtoMonitor;
        private System.Windows.Forms.GroupBox _groupRealtimeInfo;
        private System.Windows.Forms.TextBox _txtTimestamp;
        private System.Windows.Forms.GroupBox _groupInfo;
        private System.Windows.Forms.Label _lblTimeout;
        private System.Windows.Forms.TextBox _txtDuration;
        private System.Windows.Forms.Label _lblDuration;
        private System.Windows.Forms.TextBox _txtPretrigger;
        private System.Windows.Forms.Label _lblPretrigger;
        private System.Windows.Forms.TextBox _txtTriggerLevel2;
        private System.Windows.Forms.Label _lblTriggerLevel2;
        private System.Windows.Forms.TextBox _txtTimeout;
        private System.Windows.Forms.MenuStrip _menuStrip;
        private System.Windows.Forms.NumericUpDown _numSampleTime;
        /// <summary>
        /// The designer's Increment of decimal {1,0,0,65536} carries a scale of 1 (bits 16–23 of
        /// the flags word), so it equals 0.1. Together with DecimalPlaces = 1, the trigger level
        /// therefore steps in tenths of a percent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _numTriggerLevel;
        private System.Windows.Forms.Panel _panelPreview;
        /// <summary>
        /// Registered as the form's CancelButton with DialogResult.Cancel, so pressing Esc triggers
        /// it as well as clicking it.
        /// </summary>
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.GroupBox _groupOptions;
        /// <summary>
        /// Starts checked in the Options group.
        /// </summary>
        private System.Windows.Forms.CheckBox _chkScaleHeight;
        private System.Windows.Forms.Button _btnAutoCalculate;
        private System.Windows.Forms.Label _lblInput2;
        private System.Windows.Forms.Label _lblInput1;
    }
}
