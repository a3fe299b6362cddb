/*
 * Builds a Windows Forms panel of numeric inputs for CDA regions, compensation, curve mismatch,
 * priority and VR4 settings, and hands their logic to a SignatureAdvancedController created with
 * this control. Callers load channel settings through LoadSigAdvValues and change the VR4 minimum
 * through UpdateVR4Minimum; both only forward to the controller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Protocol;

namespace ForceView.Settings
{
    public class SignatureAdvancedControl : UserControl, IController
    {
        private SignatureAdvancedController _c;
        private IContainer components;
        private Button _btnBasic;
        private GroupBox grpCDA;
        private Label _lblComp3;
        private Label _lblER3;
        private Label label6;
        private NumericUpDown _numComp3;
        private Label _lblComp2;
        private NumericUpDown _numER3;
        private Label _lblER2;
        private NumericUpDown _numComp2;
        private Label label4;
        private Label _lblComp1;
        private NumericUpDown _numER2;
        private Label _lblER1;
        private NumericUpDown _numComp1;
        private Label label1;
        private NumericUpDown _numER1;
        private GroupBox _grpCMM;
        private CheckBox _chkCMMEnable;
        private NumericUpDown _numCMMr1;
        private Label _lblCMMr3;
        private Label label13;
        private Label _lblCMMr1;
        private Label label17;
        private NumericUpDown _numCMMr2;
        private Label label15;
        private Label _lblCMMr2;
        private NumericUpDown _numCMMr3;
        private NumericUpDown _numPriLim;
        private Label label2;
        private Label _lblPriorityLim;
        private NumericUpDown _numPriVal;
        private Label label5;
        private Label _lblPriorityVal;
        private Panel _pnlPriority;
        private Label _lblVR5;
        private Label label7;
        private NumericUpDown _numVR4;

        public ControllerBase Controller
        {
            get { return _c; }
        }

        public SignatureAdvancedControl()
        {
            InitializeComponent();
            // Created after InitializeComponent, so every control field already exists when the
            // controller receives this instance.
            _c = new SignatureAdvancedController(this);
        }

        public void LoadSigAdvValues(IChannelSettings cs, bool showPriorities = false)
        {
            // The flag is set before LoadValues so the load sees this call's choice; it defaults
            // to false.
            _c.ShowPriorities = showPriorities;
            _c.LoadValues(cs);
        }

        /// <summary>
        /// Assumes the grandparent is a SettingsForm; if it is any other type, the cast throws.
        /// </summary>
        private void _btnBasic_Click(object sender, EventArgs e)
        {
            ((SettingsForm)Parent.Parent).ReturnToBasicSettings();
        }

        public void UpdateVR4Minimum(int value)
        {
            _c.UpdateVR4MinimumValue(value);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the container; the finalizer path leaves
            // managed objects alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Everything starts locked: the whole control is disabled, the curve-mismatch inputs are
        /// disabled, and the priority panel and Basic button are hidden. The compensation inputs
        /// step by 0.1 and show one decimal place.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnBasic = new Button();
            this.grpCDA = new GroupBox();
            this._pnlPriority = new Panel();
            this._numPriVal = new NumericUpDown();
            this._numPriLim = new NumericUpDown();
            this._lblPriorityVal = new Label();
            this.label2 = new Label();
            this.label5 = new Label();
            this._lblPriorityLim = new Label();
            this._lblComp3 = new Label();
            this._lblER3 = new Label();
            this.label6 = new Label();
            this._numComp3 = new NumericUpDown();
            this._lblComp2 = new Label();
            this._numER3 = new NumericUpDown();
            this._lblER2 = new Label();
            this._numComp2 = new NumericUpDown();
            this.label4 = new Label();
            this._lblComp1 = new Label();
            this._numER2 = new NumericUpDown();
            this._lblER1 = new Label();
            this._numComp1 = new NumericUpDown();
            this.label1 = new Label();
            this._numER1 = new NumericUpDown();
            this._grpCMM = new GroupBox();
            this._chkCMMEnable = new CheckBox();
            this._numCMMr1 = new NumericUpDown();
            this._lblCMMr3 = new Label();
            this.label13 = new Label();
            this._lblCMMr1 = new Label();
            this.label17 = new Label();
            this._numCMMr2 = new NumericUpDown();
            this.label15 = new Label();
            this._lblCMMr2 = new Label();
            this._numCMMr3 = new NumericUpDown();
            this._lblVR5 = new Label();
            this.label7 = new Label();
            this._numVR4 = new NumericUpDown();
            this.grpCDA.SuspendLayout();
            this._pnlPriority.SuspendLayout();
            ((ISupportInitialize)(this._numPriVal)).BeginInit();
            ((ISupportInitialize)(this._numPriLim)).BeginInit();
            ((ISupportInitialize)(this._numComp3)).BeginInit();
            ((ISupportInitialize)(this._numER3)).BeginInit();
            ((ISupportInitialize)(this._numComp2)).BeginInit();
            ((ISupportInitialize)(this._numER2)).BeginInit();
            ((ISupportInitialize)(this._numComp1)).BeginInit();
            ((ISupportInitialize)(this._numER1)).BeginInit();
            this._grpCMM.SuspendLayout();
            ((ISupportInitialize)(this._numCMMr1)).BeginInit();
            ((ISupportInitialize)(this._numCMMr2)).BeginInit();
            ((ISupportInitialize)(this._numCMMr3)).BeginInit();
            ((ISupportInitialize)(this._numVR4)).BeginInit();
            this.SuspendLayout();
            //
            // _btnBasic
            //
            this._btnBasic.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnBasic.Location = new Point(381, 266);
            this._btnBasic.Name = "_btnBasic";
            this._btnBasic.Size = new Size(112, 33);
            this._btnBasic.TabIndex = 5;
            this._btnBasic.Text = "Basic";
            this._btnBasic.UseVisualStyleBackColor = true;
            this._btnBasic.Visible = false;
            this._btnBasic.Click += new EventHandler(this._btnBasic_Click);
            //
            // grpCDA
            //
            this.grpCDA.Controls.Add(this._pnlPriority);
            this.grpCDA.Controls.Add(this._lblComp3);
            this.grpCDA.Controls.Add(this._lblER3);
            this.grpCDA.Controls.Add(this.label6);
            this.grpCDA.Controls.Add(this._numComp3);
            this.grpCDA.Controls.Add(this._lblComp2);
            this.grpCDA.Controls.Add(this._numER3);
            this.grpCDA.Controls.Add(this._lblER2);
            this.grpCDA.Controls.Add(this._numComp2);
            this.grpCDA.Controls.Add(this.label4);
            this.grpCDA.Controls.Add(this._lblComp1);
            this.grpCDA.Controls.Add(this._numER2);
            this.grpCDA.Controls.Add(this._lblER1);
            this.grpCDA.Controls.Add(this._numComp1);
            this.grpCDA.Controls.Add(this.label1);
            this.grpCDA.Controls.Add(this._numER1);
            this.grpCDA.Location = new Point(3, 3);
            this.grpCDA.Name = "grpCDA";
            this.grpCDA.Size = new Size(268, 294);
            this.grpCDA.TabIndex = 0;
            this.grpCDA.TabStop = false;
            this.grpCDA.Text = "CDA";
            //
            // _pnlPriority
            //
            this._pnlPriority.Controls.Add(this._numPriVal);
            this._pnlPriority.Controls.Add(this._numPriLim);
            this._pnlPriority.Controls.Add(this._lblPriorityVal);
            this._pnlPriority.Controls.Add(this.label2);
            this._pnlPriority.Controls.Add(this.label5);
            this._pnlPriority.Controls.Add(this._lblPriorityLim);
            this._pnlPriority.Location = new Point(6, 226);
            this._pnlPriority.Name = "_pnlPriority";
            this._pnlPriority.Size = new Size(256, 60);
            this._pnlPriority.TabIndex = 15;
            this._pnlPriority.Visible = false;
            //
            // _numPriVal
            //
            this._numPriVal.Location = new Point(171, 32);
            this._numPriVal.Name = "_numPriVal";
            this._numPriVal.Size = new Size(59, 23);
            this._numPriVal.TabIndex = 4;
            this._numPriVal.TextAlign = HorizontalAlignment.Right;
            //
            // _numPriLim
            //
            this._numPriLim.Location = new Point(171, 3);
            this._numPriLim.Name = "_numPriLim";
            this._numPriLim.Size = new Size(59, 23);
            this._numPriLim.TabIndex = 1;
            this._numPriLim.TextAlign = HorizontalAlignment.Right;
            //
            // _lblPriorityVal
            //
            this._lblPriorityVal.AutoSize = true;
            this._lblPriorityVal.Location = new Point(10, 34);
            this._lblPriorityVal.Name = "_lblPriorityVal";
            this._lblPriorityVal.Size = new Size(92, 18);
            this._lblPriorityVal.TabIndex = 3;
            this._lblPriorityVal.Text = "Priority Value";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(230, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(16, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "%";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new Point(230, 34);
            this.label5.Name = "label5";
            this.label5.Size = new Size(16, 18);
            this.label5.TabIndex = 5;
            this.label5.Text = "%";
            //
            // _lblPriorityLim
            //
            this._lblPriorityLim.AutoSize = true;
            this._lblPriorityLim.Location = new Point(10, 5);
            this._lblPriorityLim.Name = "_lblPriorityLim";
            this._lblPriorityLim.Size = new Size(90, 18);
            this._lblPriorityLim.TabIndex = 0;
            this._lblPriorityLim.Text = "Priority Limit";
            //
            // _lblComp3
            //
            this._lblComp3.AutoSize = true;
            this._lblComp3.Location = new Point(16, 194);
            this._lblComp3.Name = "_lblComp3";
            this._lblComp3.Size = new Size(124, 18);
            this._lblComp3.TabIndex = 13;
            this._lblComp3.Text = "Compensation R3L";
            //
            // _lblER3
            //
            this._lblER3.AutoSize = true;
            this._lblER3.Location = new Point(60, 97);
            this._lblER3.Name = "_lblER3";
            this._lblER3.Size = new Size(78, 18);
            this._lblER3.TabIndex = 6;
            this._lblER3.Text = "E Region 3:";
            this._lblER3.TextAlign = ContentAlignment.TopRight;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(236, 97);
            this.label6.Name = "label6";
            this.label6.Size = new Size(16, 18);
            this.label6.TabIndex = 8;
            this.label6.Text = "%";
            //
            // _numComp3
            //
            this._numComp3.DecimalPlaces = 1;
            this._numComp3.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this._numComp3.Location = new Point(177, 190);
            this._numComp3.Name = "_numComp3";
            this._numComp3.Size = new Size(59, 23);
            this._numComp3.TabIndex = 14;
            this._numComp3.TextAlign = HorizontalAlignment.Right;
            //
            // _lblComp2
            //
            this._lblComp2.AutoSize = true;
            this._lblComp2.Location = new Point(16, 165);
            this._lblComp2.Name = "_lblComp2";
            this._lblComp2.Size = new Size(124, 18);
            this._lblComp2.TabIndex = 11;
            this._lblComp2.Text = "Compensation R2L";
            //
            // _numER3
            //
            this._numER3.Location = new Point(177, 95);
            this._numER3.Name = "_numER3";
            this._numER3.Size = new Size(59, 23);
            this._numER3.TabIndex = 7;
            this._numER3.TextAlign = HorizontalAlignment.Right;
            //
            // _lblER2
            //
            this._lblER2.AutoSize = true;
            this._lblER2.Location = new Point(60, 68);
            this._lblER2.Name = "_lblER2";
            this._lblER2.Size = new Size(78, 18);
            this._lblER2.TabIndex = 3;
            this._lblER2.Text = "E Region 2:";
            this._lblER2.TextAlign = ContentAlignment.TopRight;
            //
            // _numComp2
            //
            this._numComp2.DecimalPlaces = 1;
            this._numComp2.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this._numComp2.Location = new Point(177, 161);
            this._numComp2.Name = "_numComp2";
            this._numComp2.Size = new Size(59, 23);
            this._numComp2.TabIndex = 12;
            this._numComp2.TextAlign = HorizontalAlignment.Right;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(236, 68);
            this.label4.Name = "label4";
            this.label4.Size = new Size(16, 18);
            this.label4.TabIndex = 5;
            this.label4.Text = "%";
            //
            // _lblComp1
            //
            this._lblComp1.AutoSize = true;
            this._lblComp1.Location = new Point(16, 136);
            this._lblComp1.Name = "_lblComp1";
            this._lblComp1.Size = new Size(124, 18);
            this._lblComp1.TabIndex = 9;
            this._lblComp1.Text = "Compensation R1L";
            //
            // _numER2
            //
            this._numER2.Location = new Point(177, 66);
            this._numER2.Name = "_numER2";
            this._numER2.Size = new Size(59, 23);
            this._numER2.TabIndex = 4;
            this._numER2.TextAlign = HorizontalAlignment.Right;
            //
            // _lblER1
            //
            this._lblER1.AutoSize = true;
            this._lblER1.Location = new Point(60, 39);
            this._lblER1.Name = "_lblER1";
            this._lblER1.Size = new Size(78, 18);
            this._lblER1.TabIndex = 0;
            this._lblER1.Text = "E Region 1:";
            this._lblER1.TextAlign = ContentAlignment.TopRight;
            //
            // _numComp1
            //
            this._numComp1.DecimalPlaces = 1;
            this._numComp1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this._numComp1.Location = new Point(177, 132);
            this._numComp1.Name = "_numComp1";
            this._numComp1.Size = new Size(59, 23);
            this._numComp1.TabIndex = 10;
            this._numComp1.TextAlign = HorizontalAlignment.Right;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(236, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "%";
            //
            // _numER1
            //
            this._numER1.Location = new Point(177, 37);
            this._numER1.Name = "_numER1";
            this._numER1.Size = new Size(59, 23);
            this._numER1.TabIndex = 1;
            this._numER1.TextAlign = HorizontalAlignment.Right;
            //
            // _grpCMM
            //
            this._grpCMM.Controls.Add(this._chkCMMEnable);
            this._grpCMM.Controls.Add(this._numCMMr1);
            this._grpCMM.Controls.Add(this._lblCMMr3);
            this._grpCMM.Controls.Add(this.label13);
            this._grpCMM.Controls.Add(this._lblCMMr1);
            this._grpCMM.Controls.Add(this.label17);
            this._grpCMM.Controls.Add(this._numCMMr2);
            this._grpCMM.Controls.Add(this.label15);
            this._grpCMM.Controls.Add(this._lblCMMr2);
            this._grpCMM.Controls.Add(this._numCMMr3);
            this._grpCMM.Location = new Point(277, 3);
            this._grpCMM.Name = "_grpCMM";
            this._grpCMM.Size = new Size(219, 177);
            this._grpCMM.TabIndex = 1;
            this._grpCMM.TabStop = false;
            this._grpCMM.Text = "Curve Mismatch";
            //
            // _chkCMMEnable
            //
            this._chkCMMEnable.AutoSize = true;
            this._chkCMMEnable.Location = new Point(14, 41);
            this._chkCMMEnable.Name = "_chkCMMEnable";
            this._chkCMMEnable.Size = new Size(77, 22);
            this._chkCMMEnable.TabIndex = 0;
            this._chkCMMEnable.Text = "Enabled";
            this._chkCMMEnable.UseVisualStyleBackColor = true;
            //
            // _numCMMr1
            //
            this._numCMMr1.Enabled = false;
            this._numCMMr1.Location = new Point(138, 70);
            this._numCMMr1.Name = "_numCMMr1";
            this._numCMMr1.Size = new Size(59, 23);
            this._numCMMr1.TabIndex = 2;
            this._numCMMr1.TextAlign = HorizontalAlignment.Right;
            //
            // _lblCMMr3
            //
            this._lblCMMr3.AutoSize = true;
            this._lblCMMr3.Location = new Point(24, 130);
            this._lblCMMr3.Name = "_lblCMMr3";
            this._lblCMMr3.Size = new Size(78, 18);
            this._lblCMMr3.TabIndex = 7;
            this._lblCMMr3.Text = "E Region 3:";
            this._lblCMMr3.TextAlign = ContentAlignment.TopRight;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new Point(197, 72);
            this.label13.Name = "label13";
            this.label13.Size = new Size(16, 18);
            this.label13.TabIndex = 3;
            this.label13.Text = "%";
            //
            // _lblCMMr1
            //
            this._lblCMMr1.AutoSize = true;
            this._lblCMMr1.Location = new Point(24, 72);
            this._lblCMMr1.Name = "_lblCMMr1";
            this._lblCMMr1.Size = new Size(78, 18);
            this._lblCMMr1.TabIndex = 1;
            this._lblCMMr1.Text = "E Region 1:";
            this._lblCMMr1.TextAlign = ContentAlignment.TopRight;
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new Point(197, 130);
            this.label17.Name = "label17";
            this.label17.Size = new Size(16, 18);
            this.label17.TabIndex = 9;
            this.label17.Text = "%";
            //
            // _numCMMr2
            //
            this._numCMMr2.Enabled = false;
            this._numCMMr2.Location = new Point(138, 99);
            this._numCMMr2.Name = "_numCMMr2";
            this._numCMMr2.Size = new Size(59, 23);
            this._numCMMr2.TabIndex = 5;
            this._numCMMr2.TextAlign = HorizontalAlignment.Right;
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new Point(197, 101);
            this.label15.Name = "label15";
            this.label15.Size = new Size(16, 18);
            this.label15.TabIndex = 6;
            this.label15.Text = "%";
            //
            // _lblCMMr2
            //
            this._lblCMMr2.AutoSize = true;
            this._lblCMMr2.Location = new Point(24, 101);
            this._lblCMMr2.Name = "_lblCMMr2";
            this._lblCMMr2.Size = new Size(78, 18);
            this._lblCMMr2.TabIndex = 4;
            this._lblCMMr2.Text = "E Region 2:";
            this._lblCMMr2.TextAlign = ContentAlignment.TopRight;
            //
            // _numCMMr3
            //
            this._numCMMr3.Enabled = false;
            this._numCMMr3.Location = new Point(138, 128);
            this._numCMMr3.Name = "_numCMMr3";
            this._numCMMr3.Size = new Size(59, 23);
            this._numCMMr3.TabIndex = 8;
            this._numCMMr3.TextAlign = HorizontalAlignment.Right;
            //
            // _lblVR5
            //
            this._lblVR5.AutoSize = true;
            this._lblVR5.Location = new Point(331, 215);
            this._lblVR5.Name = "_lblVR5";
            this._lblVR5.Size = new Size(32, 18);
            this._lblVR5.TabIndex = 2;
            this._lblVR5.Text = "VR4";
            this._lblVR5.TextAlign = ContentAlignment.TopRight;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new Point(428, 215);
            this.label7.Name = "label7";
            this.label7.Size = new Size(16, 18);
            this.label7.TabIndex = 4;
            this.label7.Text = "%";
            //
            // _numVR4
            //
            this._numVR4.Location = new Point(369, 213);
            this._numVR4.Name = "_numVR4";
            this._numVR4.Size = new Size(59, 23);
            this._numVR4.TabIndex = 3;
            this._numVR4.TextAlign = HorizontalAlignment.Right;
            //
            // SignatureAdvancedControl
            //
            this.AutoScaleDimensions = new SizeF(7F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._lblVR5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._numVR4);
            this.Controls.Add(this._grpCMM);
            this.Controls.Add(this.grpCDA);
            this.Controls.Add(this._btnBasic);
            this.Enabled = false;
            this.Font = new Font("Trebuchet MS", 10F);
            this.Margin = new Padding(2);
            this.Name = "SignatureAdvancedControl";
            this.Size = new Size(504, 302);
            this.grpCDA.ResumeLayout(false);
            this.grpCDA.PerformLayout();
            this._pnlPriority.ResumeLayout(false);
            this._pnlPriority.PerformLayout();
            ((ISupportInitialize)(this._numPriVal)).EndInit();
            ((ISupportInitialize)(this._numPriLim)).EndInit();
            ((ISupportInitialize)(this._numComp3)).EndInit();
            ((ISupportInitialize)(this._numER3)).EndInit();
            ((ISupportInitialize)(this._numComp2)).EndInit();
            ((ISupportInitialize)(this._numER2)).EndInit();
            ((ISupportInitialize)(this._numComp1)).EndInit();
            ((ISupportInitialize)(this._numER1)).EndInit();
            this._grpCMM.ResumeLayout(false);
            this._grpCMM.PerformLayout();
            ((ISupportInitialize)(this._numCMMr1)).EndInit();
            ((ISupportInitialize)(this._numCMMr2)).EndInit();
            ((ISupportInitialize)(this._numCMMr3)).EndInit();
            ((ISupportInitialize)(this._numVR4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
