/*
 * Shows one channel's production counters and the latest test readings in a Windows Forms control:
 * pass, fail, total and scrap-percentage counts, a CPK value, peak force with sensor units, actual
 * and limit CDA values, a face icon for the result and a sensor-connection indicator. Callers push
 * data in through UpdateSettings (units and CDA limit from channel settings), UpdateCounters (one
 * curve response) and UpdateStatus (a device sensor mask). Each of these three re-posts itself to
 * the UI thread with BeginInvoke when called from another thread, so it may return before any
 * label changes. UpdateSettings and UpdateCounters share SensorUnits and the stored last peak, so
 * whichever of them runs second redraws the peak label with the current units. The control's font
 * is rebuilt from its width on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.Properties;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Imaging {
   public class CounterGraphicsCtrl : UserControl {
      #region --------  Properties  --------
      /// <summary>
      /// the sensor units taken from the ChannelSettings
      /// </summary>
      public string SensorUnits { get; set; }

      /// <summary>
      /// the CDA_Limit * 10; i.e. if the CDA_Limit is 10, then the value will be 100
      /// </summary>
      public uint CDA_Limit { get; set; }
      #endregion
      #region --------  Fields  --------
      /// <summary>
      /// Peak from the most recent UpdateCounters call, kept so UpdateSettings can redraw the peak
      /// label in new units without waiting for another curve; it is zero until the first curve
      /// arrives.
      /// </summary>
      private ushort _lastPeak;
      #endregion
      #region --------  Constructor  --------
      public CounterGraphicsCtrl() {
         InitializeComponent();
         _lblSensor.ForeColor = Color.Red;
         // The CPK label has no font of its own yet, so this is a bold copy of the inherited
         // control font; once set explicitly, the warning's font no longer follows the width-based
         // changes made in OnResize.
         _lblSensor.Font = new Font(_lblCPK.Font, FontStyle.Bold);
         // Filling the panel lets the warning cover the CPK label when UpdateStatus brings it to
         // the front.
         _lblSensor.Dock = DockStyle.Fill;
         // Replaces the designer text with the translated no-sensor text, unless the resource
         // source is null.
         Translate(CfmOps.RM);
         Resize += OnResize;
      }

      private void OnResize (object sender, EventArgs e) {
         // Any exception while building the font is dropped and the previous font stays in place.
         try {
            // A zero width or height is skipped, because that would give a font size of zero,
            // which Font rejects.
            if ( Width > 0 && Height > 0 ) {
               // One point per 80 pixels of width: a width of 1132 gives 14.15, a width of 800
               // gives 10.
               var f = new Font("Trebuchet MS", this.Width / 80F, FontStyle.Bold);
               // Only the name and size are passed, so the resulting font has regular style; child
               // controls without a font of their own inherit it.
               Font = new Font(f.Name, f.Size);
            }
         } catch { }
      }
      #endregion
      #region --------  Public Methods  --------
      /// <summary>
      /// Updates the sensor settings
      /// </summary>
      /// <param name="cs">the channel settings</param>
      public void UpdateSettings (IChannelSettings cs) {
         // Null settings are ignored, leaving the units and the limit unchanged.
         if ( cs == null ) return;
         if ( InvokeRequired ) {
            // From a worker thread the call is queued on the UI thread and this call returns at
            // once; the queued call receives the same settings object.
            BeginInvoke(new MethodInvoker(() => { UpdateSettings(cs); }));
            return;
         }

         #region  Updated CTL values for the following controls need to be applied to the application so that limit checks are reflecting what's actually happening on the CTL.
         SensorUnits = cs.SensorUnits.ToString();
         // Redraws the stored peak so the label shows the new units before the next UpdateCounters
         // call.
         _lblPeakForce.Text = $"{_lastPeak} {SensorUnits}";

         // need to update the Label as well as the variable
         CDA_Limit = cs.TolGcdaLimit;
         // The limit is held in tenths: 125 becomes 12.5, shown as "CDA-L 12.5", and F1 keeps one
         // decimal, so 100 shows as "CDA-L 10.0".
         var cdaLimit = Math.Round(CDA_Limit / 10.0, 1);
         _lblCDALim.Text = $"CDA-L {cdaLimit:F1}";
         #endregion
      }

      public void UpdateCounters (ICurveResponse c) {
         // A null response leaves every label as it was.
         if ( c == null ) return;
         if ( InvokeRequired ) {
            BeginInvoke(new MethodInvoker(() => { UpdateCounters(c); }));
            return;
         }

         _lblPasses.Text = c.CtrPass.ToString();
         _lblFails.Text = c.CtrFailGross.ToString();
         // The total is computed here from passes plus gross fails rather than read from the
         // response.
         var tot = c.CtrPass + c.CtrFailGross;
         _lblTotal.Text = tot.ToString();
         var sc = 0F;
         // Scrap is fails over total: with 47 passes and 3 fails, 3 / 50 * 100 = 6.0, shown as
         // "6.0%". The guard keeps a zero total at 0.0% instead of the NaN a float 0/0 would
         // produce.
         if ( tot > 0 ) sc = (float)c.CtrFailGross / (float)tot * 100;
         _lblScap.Text = $"{sc:F1}%";
         // A CPK of zero shows a placeholder instead of a number; otherwise the value is in
         // tenths, so 13 displays as "CPK 1.3".
         if ( c.CPK == 0 ) {
            _lblCPK.Text = "CPK ...";
         } else {
            var cpk = Math.Round(c.CPK / 10.0, 1);
            _lblCPK.Text = $"CPK {cpk:F1}";
         }

         // Runs on the UI thread here, because the marshalling above has already happened.
         UpdateEmoticon(c);

         _lastPeak = c.ActPeak;
         // If UpdateSettings has not run yet, SensorUnits is null and the value shows with a
         // trailing space and no unit.
         _lblPeakForce.Text = $"{c.ActPeak} {SensorUnits}";

         // Actual CDA is also in tenths: 87 becomes "8.7A".
         var cda = Math.Round(c.ActCda / 10.0, 1);
         _lblActCDA.Text = $"{cda:F1}A";
      }

      /// <summary>
      /// Has no thread check and no null check, so it must be called on the UI thread with a
      /// response, as UpdateCounters does. A process-deviation or learn-fail mode shows sad on red
      /// whatever the test result.
      /// </summary>
      public void UpdateEmoticon (ICurveResponse c) {
         if ( c.Mode == Mode.ProcessDev || c.Mode == Mode.LearnFail ) {
            _picFace.Image = Resources.FaceSad;
            _picFace.BackColor = Color.Red;
            return;
         }

         // With no failing result the face is happy on lime; gross CMM gives sad on orange, and
         // every other result gives sad on red.
         switch ( c.TestResult ) {
         case TestResult.None:
            _picFace.Image = Resources.FaceHappy;
            _picFace.BackColor = Color.Lime;
            break;
         case TestResult.GrossCMM:
            _picFace.Image = Resources.FaceSad;
            _picFace.BackColor = Color.Orange;
            break;
         default:
            _picFace.Image = Resources.FaceSad;
            _picFace.BackColor = Color.Red;
            break;
         }
      }

      public void UpdateStatus (IDeviceSettings ds, int chanNum) {
         if ( InvokeRequired ) {
            BeginInvoke(new MethodInvoker(() => { UpdateStatus(ds, chanNum); }));
            return;
         }

         // this allows for any configuration
         var chanMask = 1 << (chanNum - 1);
         // Channels are numbered from 1, so channel 1 tests bit 0 of the sensor mask and channel 3
         // tests bit 2 (mask 4); a set bit shows the connected icon.
         if ( (chanMask & ds.StatusSensors) > 0 ) {
            _picConnStatus.Image = Resources.Connected;
            // Hiding the warning and sending it behind the CPK label lets the CPK value show
            // again.
            _lblSensor.Visible = false;
            _lblSensor.SendToBack();
         } else {
            _picConnStatus.Image = Resources.NotConnected;
            // Bringing the warning to the front before showing it makes it cover the CPK label in
            // the shared panel.
            _lblSensor.BringToFront();
            _lblSensor.Visible = true;
         }
      }

      public void Translate (ResourceManager resources) {
         if ( resources != null ) {
            // The text is shown upper-cased, however the resource stores it.
            _lblSensor.Text = resources.GetString("IO_NoSensor").ToUpper();
         }
      }

      /// <summary>
      /// With the default argument both the connection icon and the warning are hidden. Passing
      /// true shows both, including the warning when a sensor is connected, until the next
      /// UpdateStatus call sets them again.
      /// </summary>
      public void HideSensorStatus (bool show = false) {
         _picConnStatus.Visible = show;
         _lblSensor.Visible = show;
      }

      /// <summary>
      /// Resets only the counter, scrap and CPK labels; peak, CDA values, face, connection state
      /// and the stored peak keep their values until the next UpdateCounters or UpdateStatus call.
      /// </summary>
      public void ClearCounters () {
         _lblPasses.Text = "0";
         _lblFails.Text = "0";
         _lblTotal.Text = "0";
         _lblScap.Text = "0";
         _lblCPK.Text = "0";
      }
      #endregion
      #region --------  Control Override Methods  --------
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose (bool disposing) {
         // Only the designer container is disposed here; the base Control disposes the child
         // controls.
         if ( disposing && (components != null) ) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion
      #region --------  Component Designer generated code  --------
      private System.ComponentModel.IContainer components = null;
      private PictureBox _picPass;
      private PictureBox _picFail;
      private PictureBox _picTotal;
      private PictureBox _picScap;
      private Label _lblPasses;
      private Label _lblFails;
      private Label _lblTotal;
      private Label _lblScap;
      private TableLayoutPanel _tlpCounters;
      private SplitContainer splitContainer1;
      private PictureBox _picFace;
      private TableLayoutPanel tableLayoutPanel1;
      private Label _lblPeakForce;
      private Label _lblActCDA;
      private Label _lblCDALim;
      private Panel panel1;
      private PictureBox _picConnStatus;
      private Label _lblCPK;
      private Label _lblSensor;

      /// <summary>
      /// A split container keeps the face and three reading lines in its left panel and the counter
      /// table in its right. Layout is suspended on each container first and resumed at the end, so
      /// the many property changes lead to a single layout pass.
      /// </summary>
      private void InitializeComponent () {
         this._lblPasses = new Label();
         this._lblFails = new Label();
         this._lblTotal = new Label();
         this._lblScap = new Label();
         this._tlpCounters = new TableLayoutPanel();
         this._picPass = new PictureBox();
         this._picFail = new PictureBox();
         this._picScap = new PictureBox();
         this._picTotal = new PictureBox();
         this.panel1 = new Panel();
         this._lblSensor = new Label();
         this._picConnStatus = new PictureBox();
         this._lblCPK = new Label();
         this.splitContainer1 = new SplitContainer();
         this.tableLayoutPanel1 = new TableLayoutPanel();
         this._picFace = new PictureBox();
         this._lblPeakForce = new Label();
         this._lblActCDA = new Label();
         this._lblCDALim = new Label();
         this._tlpCounters.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._picPass)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._picFail)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._picScap)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._picTotal)).BeginInit();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._picConnStatus)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._picFace)).BeginInit();
         this.SuspendLayout();
         //
         // _lblPasses
         //
         this._lblPasses.Dock = DockStyle.Fill;
         this._lblPasses.Location = new Point(52, 0);
         this._lblPasses.Margin = new Padding(4, 0, 4, 0);
         this._lblPasses.Name = "_lblPasses";
         this._lblPasses.Size = new Size(114, 110);
         this._lblPasses.TabIndex = 4;
         this._lblPasses.Text = "0";
         this._lblPasses.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _lblFails
         //
         this._lblFails.Dock = DockStyle.Fill;
         this._lblFails.Location = new Point(222, 0);
         this._lblFails.Margin = new Padding(4, 0, 4, 0);
         this._lblFails.Name = "_lblFails";
         this._lblFails.Size = new Size(114, 110);
         this._lblFails.TabIndex = 4;
         this._lblFails.Text = "0";
         this._lblFails.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _lblTotal
         //
         this._lblTotal.Dock = DockStyle.Fill;
         this._lblTotal.Location = new Point(392, 0);
         this._lblTotal.Margin = new Padding(4, 0, 4, 0);
         this._lblTotal.Name = "_lblTotal";
         this._lblTotal.Size = new Size(114, 110);
         this._lblTotal.TabIndex = 4;
         this._lblTotal.Text = "0";
         this._lblTotal.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _lblScap
         //
         this._lblScap.Dock = DockStyle.Fill;
         this._lblScap.ForeColor = Color.Red;
         this._lblScap.Location = new Point(562, 0);
         this._lblScap.Margin = new Padding(4, 0, 4, 0);
         this._lblScap.Name = "_lblScap";
         this._lblScap.Size = new Size(83, 110);
         this._lblScap.TabIndex = 4;
         this._lblScap.Text = "0.0%";
         this._lblScap.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _tlpCounters
         //
         this._tlpCounters.ColumnCount = 9;
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle());
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle());
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle());
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle());
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
         this._tlpCounters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
         // Each control's cell comes from its column argument, not from the order of these Add
         // calls.
         this._tlpCounters.Controls.Add(this._picPass, 0, 0);
         this._tlpCounters.Controls.Add(this._lblPasses, 1, 0);
         this._tlpCounters.Controls.Add(this._lblScap, 7, 0);
         this._tlpCounters.Controls.Add(this._picFail, 2, 0);
         this._tlpCounters.Controls.Add(this._picScap, 6, 0);
         this._tlpCounters.Controls.Add(this._lblTotal, 5, 0);
         this._tlpCounters.Controls.Add(this._lblFails, 3, 0);
         this._tlpCounters.Controls.Add(this._picTotal, 4, 0);
         this._tlpCounters.Controls.Add(this.panel1, 8, 0);
         this._tlpCounters.Dock = DockStyle.Fill;
         this._tlpCounters.Location = new Point(0, 0);
         this._tlpCounters.Name = "_tlpCounters";
         this._tlpCounters.RowCount = 1;
         this._tlpCounters.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         this._tlpCounters.Size = new Size(804, 110);
         this._tlpCounters.TabIndex = 6;
         //
         // _picPass
         //
         this._picPass.Dock = DockStyle.Fill;
         this._picPass.Image = Resources.ProdPass;
         this._picPass.Location = new Point(4, 6);
         this._picPass.Margin = new Padding(4, 6, 4, 6);
         this._picPass.Name = "_picPass";
         this._picPass.Size = new Size(40, 98);
         this._picPass.SizeMode = PictureBoxSizeMode.Zoom;
         this._picPass.TabIndex = 0;
         this._picPass.TabStop = false;
         //
         // _picFail
         //
         this._picFail.Dock = DockStyle.Fill;
         this._picFail.Image = Resources.ProdFail;
         this._picFail.Location = new Point(174, 6);
         this._picFail.Margin = new Padding(4, 6, 4, 6);
         this._picFail.Name = "_picFail";
         this._picFail.Size = new Size(40, 98);
         this._picFail.SizeMode = PictureBoxSizeMode.Zoom;
         this._picFail.TabIndex = 1;
         this._picFail.TabStop = false;
         //
         // _picScap
         //
         this._picScap.Dock = DockStyle.Fill;
         this._picScap.Image = Resources.Scrap;
         this._picScap.Location = new Point(514, 6);
         this._picScap.Margin = new Padding(4, 6, 4, 6);
         this._picScap.Name = "_picScap";
         this._picScap.Size = new Size(40, 98);
         this._picScap.SizeMode = PictureBoxSizeMode.Zoom;
         this._picScap.TabIndex = 3;
         this._picScap.TabStop = false;
         //
         // _picTotal
         //
         this._picTotal.Dock = DockStyle.Fill;
         this._picTotal.Image = Resources.ProdTot;
         this._picTotal.Location = new Point(344, 6);
         this._picTotal.Margin = new Padding(4, 6, 4, 6);
         this._picTotal.Name = "_picTotal";
         this._picTotal.Size = new Size(40, 98);
         this._picTotal.SizeMode = PictureBoxSizeMode.Zoom;
         this._picTotal.TabIndex = 2;
         this._picTotal.TabStop = false;
         //
         // panel1
         //
         this.panel1.Controls.Add(this._lblSensor);
         this.panel1.Controls.Add(this._picConnStatus);
         this.panel1.Controls.Add(this._lblCPK);
         this.panel1.Dock = DockStyle.Fill;
         this.panel1.Location = new Point(652, 3);
         this.panel1.Name = "panel1";
         this.panel1.Size = new Size(149, 104);
         this.panel1.TabIndex = 5;
         //
         // _lblSensor
         //
         this._lblSensor.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this._lblSensor.Location = new Point(3, 11);
         this._lblSensor.Name = "_lblSensor";
         this._lblSensor.Size = new Size(107, 78);
         this._lblSensor.TabIndex = 8;
         this._lblSensor.Text = "NO SENSOR";
         this._lblSensor.TextAlign = ContentAlignment.MiddleCenter;
         //
         // _picConnStatus
         //
         this._picConnStatus.Dock = DockStyle.Right;
         this._picConnStatus.Image = Resources.NotConnected;
         this._picConnStatus.Location = new Point(116, 0);
         this._picConnStatus.Name = "_picConnStatus";
         this._picConnStatus.Size = new Size(33, 104);
         this._picConnStatus.SizeMode = PictureBoxSizeMode.Zoom;
         this._picConnStatus.TabIndex = 7;
         this._picConnStatus.TabStop = false;
         //
         // _lblCPK
         //
         this._lblCPK.Dock = DockStyle.Fill;
         this._lblCPK.Location = new Point(0, 0);
         this._lblCPK.Margin = new Padding(4, 0, 4, 0);
         this._lblCPK.Name = "_lblCPK";
         this._lblCPK.Size = new Size(149, 104);
         this._lblCPK.TabIndex = 6;
         this._lblCPK.Text = "CPK";
         this._lblCPK.TextAlign = ContentAlignment.MiddleLeft;
         //
         // splitContainer1
         //
         this.splitContainer1.Dock = DockStyle.Fill;
         // A fixed splitter keeps the left panel at 318 pixels wide; the user can't drag it.
         this.splitContainer1.IsSplitterFixed = true;
         this.splitContainer1.Location = new Point(0, 0);
         this.splitContainer1.MinimumSize = new Size(10, 10);
         this.splitContainer1.Name = "splitContainer1";
         this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
         this.splitContainer1.Panel2.Controls.Add(this._tlpCounters);
         this.splitContainer1.Size = new Size(1132, 110);
         this.splitContainer1.SplitterDistance = 318;
         this.splitContainer1.SplitterWidth = 10;
         this.splitContainer1.TabIndex = 7;
         this.splitContainer1.TabStop = false;
         //
         // tableLayoutPanel1
         //
         this.tableLayoutPanel1.ColumnCount = 2;
         this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.96855F));
         this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55.03145F));
         this.tableLayoutPanel1.Controls.Add(this._picFace, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this._lblPeakForce, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this._lblActCDA, 1, 1);
         this.tableLayoutPanel1.Controls.Add(this._lblCDALim, 1, 2);
         this.tableLayoutPanel1.Dock = DockStyle.Fill;
         this.tableLayoutPanel1.Location = new Point(0, 0);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this.tableLayoutPanel1.RowCount = 3;
         this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
         this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
         this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
         this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
         this.tableLayoutPanel1.Size = new Size(318, 110);
         this.tableLayoutPanel1.TabIndex = 1;
         //
         // _picFace
         //
         this._picFace.BackColor = Color.Lime;
         this._picFace.Dock = DockStyle.Fill;
         this._picFace.Image = Resources.FaceHappy;
         this._picFace.Location = new Point(10, 3);
         this._picFace.Margin = new Padding(10, 3, 3, 3);
         this._picFace.Name = "_picFace";
         this._picFace.Padding = new Padding(10, 0, 0, 0);
         // The face spans all three rows of the left column, beside peak force, actual CDA and CDA
         // limit.
         this.tableLayoutPanel1.SetRowSpan(this._picFace, 3);
         this._picFace.Size = new Size(129, 104);
         this._picFace.SizeMode = PictureBoxSizeMode.Zoom;
         this._picFace.TabIndex = 0;
         this._picFace.TabStop = false;
         //
         // _lblPeakForce
         //
         this._lblPeakForce.AutoSize = true;
         this._lblPeakForce.Dock = DockStyle.Fill;
         this._lblPeakForce.Location = new Point(152, 0);
         this._lblPeakForce.Margin = new Padding(10, 0, 3, 0);
         this._lblPeakForce.Name = "_lblPeakForce";
         this._lblPeakForce.Size = new Size(163, 36);
         this._lblPeakForce.TabIndex = 0;
         this._lblPeakForce.Text = "0.00 LBS";
         this._lblPeakForce.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _lblActCDA
         //
         this._lblActCDA.AutoSize = true;
         this._lblActCDA.Dock = DockStyle.Fill;
         this._lblActCDA.Location = new Point(152, 36);
         this._lblActCDA.Margin = new Padding(10, 0, 3, 0);
         this._lblActCDA.Name = "_lblActCDA";
         this._lblActCDA.Size = new Size(163, 36);
         this._lblActCDA.TabIndex = 0;
         this._lblActCDA.Text = "0.0A";
         this._lblActCDA.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _lblCDALim
         //
         this._lblCDALim.AutoSize = true;
         this._lblCDALim.Dock = DockStyle.Fill;
         this._lblCDALim.Location = new Point(152, 72);
         this._lblCDALim.Margin = new Padding(10, 0, 3, 0);
         this._lblCDALim.Name = "_lblCDALim";
         this._lblCDALim.Size = new Size(163, 38);
         this._lblCDALim.TabIndex = 0;
         this._lblCDALim.Text = "CDA-L 0.0";
         this._lblCDALim.TextAlign = ContentAlignment.MiddleLeft;
         //
         // CounterGraphicsCtrl
         //
         this.AutoScaleDimensions = new SizeF(9F, 22F);
         this.AutoScaleMode = AutoScaleMode.None; // the font follows the width (OnResize); scaling by font would feed back
         this.Controls.Add(this.splitContainer1);
         // This bold 12-point font is only the starting point; OnResize replaces it whenever the
         // control is resized to a non-zero size.
         this.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.Margin = new Padding(4, 6, 4, 6);
         this.Name = "CounterGraphicsCtrl";
         this.Size = new Size(1132, 110);
         this._tlpCounters.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this._picPass)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._picFail)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._picScap)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._picTotal)).EndInit();
         this.panel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this._picConnStatus)).EndInit();
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this._picFace)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
