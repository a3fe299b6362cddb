/*
 * Builds a window with a curve-extraction group, a values group with three text boxes and two
 * buttons, an overlapped-curve plot, and a Close button. The constructor lays out the controls
 * first. It then sets the icon and passes the finished form, the given points and the realtime
 * info to a new EasyRealtimeController, which callers reach through Controller. When the form is
 * shown modally, Send to Monitor closes it with OK and Close closes it with Cancel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Imaging;

namespace ForceView {
    public class EasyRealtimeForm: Form {

        #region private member variable declarations

        private EasyRealtimeController _c;

        #endregion

        #region public properties
        /// <summary>
        /// Returns the controller built in the constructor, which is assigned on every successful
        /// construction.
        /// </summary>
        public EasyRealtimeController Controller { get { return _c; } }
        #endregion

        public EasyRealtimeForm(IList<ushort> points, RealtimeInfoResponse info) 
        {
            InitializeComponent();
            Program.SetIcon(this, Properties.Resources.camera);
            // Created last, so the controller receives a form whose controls already exist.
            _c = new EasyRealtimeController(this, points, info);
        }

        /// <summary>
        /// The components container is disposed only on explicit disposal, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._btnSendToMonitor = new System.Windows.Forms.Button();
            this._txtTriggerLevel = new System.Windows.Forms.TextBox();
            this._txtPreTrigger = new System.Windows.Forms.TextBox();
            this._txtDuration = new System.Windows.Forms.TextBox();
            this._lblPreTrigger = new System.Windows.Forms.Label();
            this._lblDuration = new System.Windows.Forms.Label();
            this._lblTriggerLevel = new System.Windows.Forms.Label();
            this._grpValues = new System.Windows.Forms.GroupBox();
            this._btnAutoCalc = new System.Windows.Forms.Button();
            this._grpCurveExtract = new System.Windows.Forms.GroupBox();
            this._numMinSamples = new System.Windows.Forms.NumericUpDown();
            this._lblExtractMinSamples = new System.Windows.Forms.Label();
            this._numEndWrap = new System.Windows.Forms.NumericUpDown();
            this._numStartWrap = new System.Windows.Forms.NumericUpDown();
            this._numTrigger = new System.Windows.Forms.NumericUpDown();
            this._btnFindCurves = new System.Windows.Forms.Button();
            this._lblExtractEnd = new System.Windows.Forms.Label();
            this._lblExtractTrigger = new System.Windows.Forms.Label();
            this._lblExtractStart = new System.Windows.Forms.Label();
            this._btnClose = new System.Windows.Forms.Button();
            this._ovcurve = new Talrenix.Cfm.Imaging.OverlappedCurve();
            this._grpValues.SuspendLayout();
            this._grpCurveExtract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numMinSamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEndWrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStartWrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numTrigger)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnSendToMonitor
            // 
            this._btnSendToMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSendToMonitor.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnSendToMonitor.Image = global::ForceView.Properties.Resources.transmit_blue;
            this._btnSendToMonitor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSendToMonitor.Location = new System.Drawing.Point(9, 136);
            this._btnSendToMonitor.Name = "_btnSendToMonitor";
            this._btnSendToMonitor.Size = new System.Drawing.Size(177, 30);
            this._btnSendToMonitor.TabIndex = 3;
            this._btnSendToMonitor.Text = "Send to Monitor";
            this._btnSendToMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSendToMonitor.UseVisualStyleBackColor = true;
            // 
            // _txtTriggerLevel
            // 
            this._txtTriggerLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._txtTriggerLevel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtTriggerLevel.Location = new System.Drawing.Point(136, 23);
            this._txtTriggerLevel.Name = "_txtTriggerLevel";
            this._txtTriggerLevel.Size = new System.Drawing.Size(50, 20);
            this._txtTriggerLevel.TabIndex = 4;
            // 
            // _txtPreTrigger
            // 
            this._txtPreTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._txtPreTrigger.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtPreTrigger.Location = new System.Drawing.Point(136, 49);
            this._txtPreTrigger.Name = "_txtPreTrigger";
            this._txtPreTrigger.Size = new System.Drawing.Size(50, 20);
            this._txtPreTrigger.TabIndex = 5;
            // 
            // _txtDuration
            // 
            this._txtDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._txtDuration.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtDuration.Location = new System.Drawing.Point(136, 75);
            this._txtDuration.Name = "_txtDuration";
            this._txtDuration.Size = new System.Drawing.Size(50, 20);
            this._txtDuration.TabIndex = 6;
            // 
            // _lblPreTrigger
            // 
            this._lblPreTrigger.AutoSize = true;
            this._lblPreTrigger.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPreTrigger.Location = new System.Drawing.Point(6, 52);
            this._lblPreTrigger.Name = "_lblPreTrigger";
            this._lblPreTrigger.Size = new System.Drawing.Size(68, 16);
            this._lblPreTrigger.TabIndex = 7;
            this._lblPreTrigger.Text = "Pre-trigger:";
            // 
            // _lblDuration
            // 
            this._lblDuration.AutoSize = true;
            this._lblDuration.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDuration.Location = new System.Drawing.Point(6, 78);
            this._lblDuration.Name = "_lblDuration";
            this._lblDuration.Size = new System.Drawing.Size(56, 16);
            this._lblDuration.TabIndex = 8;
            this._lblDuration.Text = "Duration:";
            // 
            // _lblTriggerLevel
            // 
            this._lblTriggerLevel.AutoSize = true;
            this._lblTriggerLevel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTriggerLevel.Location = new System.Drawing.Point(6, 26);
            this._lblTriggerLevel.Name = "_lblTriggerLevel";
            this._lblTriggerLevel.Size = new System.Drawing.Size(77, 16);
            this._lblTriggerLevel.TabIndex = 9;
            this._lblTriggerLevel.Text = "Trigger Level:";
            // 
            // _grpValues
            // 
            this._grpValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._grpValues.Controls.Add(this._btnAutoCalc);
            this._grpValues.Controls.Add(this._btnSendToMonitor);
            this._grpValues.Controls.Add(this._txtDuration);
            this._grpValues.Controls.Add(this._lblDuration);
            this._grpValues.Controls.Add(this._txtPreTrigger);
            this._grpValues.Controls.Add(this._lblTriggerLevel);
            this._grpValues.Controls.Add(this._txtTriggerLevel);
            this._grpValues.Controls.Add(this._lblPreTrigger);
            this._grpValues.Location = new System.Drawing.Point(693, 13);
            this._grpValues.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._grpValues.Name = "_grpValues";
            this._grpValues.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._grpValues.Size = new System.Drawing.Size(192, 173);
            this._grpValues.TabIndex = 3;
            this._grpValues.TabStop = false;
            this._grpValues.Text = "Values";
            // 
            // _btnAutoCalc
            // 
            this._btnAutoCalc.Image = global::ForceView.Properties.Resources.chart_curve_edit;
            this._btnAutoCalc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAutoCalc.Location = new System.Drawing.Point(9, 101);
            this._btnAutoCalc.Name = "_btnAutoCalc";
            this._btnAutoCalc.Size = new System.Drawing.Size(177, 30);
            this._btnAutoCalc.TabIndex = 0;
            this._btnAutoCalc.Text = "Auto Calculate";
            this._btnAutoCalc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAutoCalc.UseVisualStyleBackColor = true;
            // 
            // _grpCurveExtract
            // 
            this._grpCurveExtract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpCurveExtract.Controls.Add(this._numMinSamples);
            this._grpCurveExtract.Controls.Add(this._lblExtractMinSamples);
            this._grpCurveExtract.Controls.Add(this._numEndWrap);
            this._grpCurveExtract.Controls.Add(this._numStartWrap);
            this._grpCurveExtract.Controls.Add(this._numTrigger);
            this._grpCurveExtract.Controls.Add(this._btnFindCurves);
            this._grpCurveExtract.Controls.Add(this._lblExtractEnd);
            this._grpCurveExtract.Controls.Add(this._lblExtractTrigger);
            this._grpCurveExtract.Controls.Add(this._lblExtractStart);
            this._grpCurveExtract.Location = new System.Drawing.Point(12, 13);
            this._grpCurveExtract.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._grpCurveExtract.Name = "_grpCurveExtract";
            this._grpCurveExtract.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._grpCurveExtract.Size = new System.Drawing.Size(675, 82);
            this._grpCurveExtract.TabIndex = 7;
            this._grpCurveExtract.TabStop = false;
            this._grpCurveExtract.Text = "Curve Extraction";
            // 
            // _numMinSamples
            // 
            this._numMinSamples.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numMinSamples.Location = new System.Drawing.Point(148, 50);
            this._numMinSamples.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._numMinSamples.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numMinSamples.Name = "_numMinSamples";
            this._numMinSamples.Size = new System.Drawing.Size(61, 20);
            this._numMinSamples.TabIndex = 14;
            this._numMinSamples.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // _lblExtractMinSamples
            // 
            this._lblExtractMinSamples.AutoSize = true;
            this._lblExtractMinSamples.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblExtractMinSamples.Location = new System.Drawing.Point(6, 52);
            this._lblExtractMinSamples.Name = "_lblExtractMinSamples";
            this._lblExtractMinSamples.Size = new System.Drawing.Size(123, 16);
            this._lblExtractMinSamples.TabIndex = 13;
            this._lblExtractMinSamples.Text = "Minimum Sample Count:";
            // 
            // _numEndWrap
            // 
            this._numEndWrap.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numEndWrap.Location = new System.Drawing.Point(326, 50);
            this._numEndWrap.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._numEndWrap.Name = "_numEndWrap";
            this._numEndWrap.Size = new System.Drawing.Size(61, 20);
            this._numEndWrap.TabIndex = 12;
            this._numEndWrap.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // _numStartWrap
            // 
            this._numStartWrap.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numStartWrap.Location = new System.Drawing.Point(326, 24);
            this._numStartWrap.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._numStartWrap.Name = "_numStartWrap";
            this._numStartWrap.Size = new System.Drawing.Size(61, 20);
            this._numStartWrap.TabIndex = 11;
            this._numStartWrap.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // _numTrigger
            // 
            this._numTrigger.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numTrigger.Location = new System.Drawing.Point(148, 24);
            this._numTrigger.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this._numTrigger.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numTrigger.Name = "_numTrigger";
            this._numTrigger.Size = new System.Drawing.Size(61, 20);
            this._numTrigger.TabIndex = 10;
            this._numTrigger.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // _btnFindCurves
            // 
            this._btnFindCurves.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFindCurves.Image = global::ForceView.Properties.Resources.chart_curve;
            this._btnFindCurves.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnFindCurves.Location = new System.Drawing.Point(528, 23);
            this._btnFindCurves.Name = "_btnFindCurves";
            this._btnFindCurves.Size = new System.Drawing.Size(141, 30);
            this._btnFindCurves.TabIndex = 3;
            this._btnFindCurves.Text = "Find Curves";
            this._btnFindCurves.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnFindCurves.UseVisualStyleBackColor = true;
            // 
            // _lblExtractEnd
            // 
            this._lblExtractEnd.AutoSize = true;
            this._lblExtractEnd.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblExtractEnd.Location = new System.Drawing.Point(243, 52);
            this._lblExtractEnd.Name = "_lblExtractEnd";
            this._lblExtractEnd.Size = new System.Drawing.Size(58, 16);
            this._lblExtractEnd.TabIndex = 8;
            this._lblExtractEnd.Text = "End wrap:";
            // 
            // _lblExtractTrigger
            // 
            this._lblExtractTrigger.AutoSize = true;
            this._lblExtractTrigger.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblExtractTrigger.Location = new System.Drawing.Point(6, 26);
            this._lblExtractTrigger.Name = "_lblExtractTrigger";
            this._lblExtractTrigger.Size = new System.Drawing.Size(77, 16);
            this._lblExtractTrigger.TabIndex = 9;
            this._lblExtractTrigger.Text = "Trigger Level:";
            // 
            // _lblExtractStart
            // 
            this._lblExtractStart.AutoSize = true;
            this._lblExtractStart.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblExtractStart.Location = new System.Drawing.Point(243, 26);
            this._lblExtractStart.Name = "_lblExtractStart";
            this._lblExtractStart.Size = new System.Drawing.Size(66, 16);
            this._lblExtractStart.TabIndex = 7;
            this._lblExtractStart.Text = "Start wrap:";
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Image = global::ForceView.Properties.Resources.tick;
            this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClose.Location = new System.Drawing.Point(744, 522);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(141, 30);
            this._btnClose.TabIndex = 8;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.UseVisualStyleBackColor = true;
            // 
            // _ovcurve
            // 
            this._ovcurve.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ovcurve.HighlightEnabled = false;
            this._ovcurve.Location = new System.Drawing.Point(14, 103);
            this._ovcurve.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ovcurve.Name = "_ovcurve";
            this._ovcurve.Size = new System.Drawing.Size(673, 445);
            this._ovcurve.TabIndex = 0;
            this._ovcurve.Text = "overlappedCurve1";
            // 
            // EasyRealtimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 564);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._grpCurveExtract);
            this.Controls.Add(this._grpValues);
            this.Controls.Add(this._ovcurve);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "EasyRealtimeForm";
            this.Text = "Quick Realtime";
            this._grpValues.ResumeLayout(false);
            this._grpValues.PerformLayout();
            this._grpCurveExtract.ResumeLayout(false);
            this._grpCurveExtract.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numMinSamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEndWrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStartWrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numTrigger)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private OverlappedCurve _ovcurve;
        private System.Windows.Forms.Button _btnSendToMonitor;
        private System.Windows.Forms.TextBox _txtTriggerLevel;
        private System.Windows.Forms.TextBox _txtPreTrigger;
        private System.Windows.Forms.TextBox _txtDuration;
        private System.Windows.Forms.Label _lblPreTrigger;
        private System.Windows.Forms.Label _lblDuration;
        private System.Windows.Forms.Label _lblTriggerLevel;
        private System.Windows.Forms.GroupBox _grpValues;
        private System.Windows.Forms.Button _btnAutoCalc;
        private System.Windows.Forms.GroupBox _grpCurveExtract;
        private System.Windows.Forms.Button _btnFindCurves;
        private System.Windows.Forms.Label _lblExtractEnd;
        private System.Windows.Forms.Label _lblExtractTrigger;
        private System.Windows.Forms.Label _lblExtractStart;
        /// <summary>
        /// Designer limits: both wraps run from 0 to 1000 and start at 10, the trigger runs from 1
        /// to 90 and starts at 5, and the minimum sample count runs from 10 to 1000 and starts at
        /// 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _numEndWrap;
        private System.Windows.Forms.NumericUpDown _numStartWrap;
        private System.Windows.Forms.NumericUpDown _numTrigger;
        private System.Windows.Forms.NumericUpDown _numMinSamples;
        private System.Windows.Forms.Label _lblExtractMinSamples;
        private System.Windows.Forms.Button _btnClose;
    }
}
