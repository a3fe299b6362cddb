/*
 * Builds the learn settings panel: numeric fields for tolerance, minimum and maximum cycles,
 * target recalculation, recalculation limit and process deviation, plus a learn gain list. The
 * panel starts disabled. The constructor lays out the child controls and then creates a
 * LearnParametersController bound to this control, which the Controller property exposes through
 * IController.
 */
using System.Windows.Forms;
using Talrenix.Cfm.Controller;

namespace ForceView.Settings {
    public class LearnParametersControl : UserControl, IController {
        public LearnParametersController _c;

        public ControllerBase Controller {
            get { return _c; }
        }

        #region "Windows Code"

        /// <summary>
        /// InitializeComponent must run first so the child control fields are already set when the
        /// controller receives this control.
        /// </summary>
        public LearnParametersControl() : base() {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call
            _c = new LearnParametersController(this);
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.ComboBox _cbGain;
        private System.Windows.Forms.Label _lblGain;
        private System.Windows.Forms.Label _lblMaxCycles;
        private System.Windows.Forms.Label _lblMinCycles;
        private System.Windows.Forms.Label _lblTolerance;
        private System.Windows.Forms.NumericUpDown _numTolerance;
        private System.Windows.Forms.NumericUpDown _numMinCycles;
        private System.Windows.Forms.NumericUpDown _numMaxCycles;
        /// <summary>
        /// The Process Deviation field is in percent. Like the tolerance and recalculation limit
        /// fields, it steps by 0.1 with one decimal place. No numeric field here sets Minimum or
        /// Maximum, so each keeps the default range of 0 to 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _numMaxDev;
        private System.Windows.Forms.Label _lblProcDev;
        private System.Windows.Forms.Label _lblLearnTolUnits;
        private System.Windows.Forms.Label _lblProcDevUnits;
        private NumericUpDown _numRecalcLimit;
        private NumericUpDown _numTarRecalc;
        private Label _lblRecalcLimit;
        private Label _lblTarRecalc;
        private Label _lblRecalcLimitUnits;
        private Label _lblTarRecalcUnits;

        private void InitializeComponent() {
            this._cbGain = new System.Windows.Forms.ComboBox();
            this._lblGain = new System.Windows.Forms.Label();
            this._lblMaxCycles = new System.Windows.Forms.Label();
            this._lblMinCycles = new System.Windows.Forms.Label();
            this._lblTolerance = new System.Windows.Forms.Label();
            this._numTolerance = new System.Windows.Forms.NumericUpDown();
            this._numMinCycles = new System.Windows.Forms.NumericUpDown();
            this._numMaxCycles = new System.Windows.Forms.NumericUpDown();
            this._numMaxDev = new System.Windows.Forms.NumericUpDown();
            this._lblProcDev = new System.Windows.Forms.Label();
            this._lblLearnTolUnits = new System.Windows.Forms.Label();
            this._lblProcDevUnits = new System.Windows.Forms.Label();
            this._numRecalcLimit = new System.Windows.Forms.NumericUpDown();
            this._numTarRecalc = new System.Windows.Forms.NumericUpDown();
            this._lblRecalcLimit = new System.Windows.Forms.Label();
            this._lblTarRecalc = new System.Windows.Forms.Label();
            this._lblRecalcLimitUnits = new System.Windows.Forms.Label();
            this._lblTarRecalcUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMinCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMaxCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMaxDev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numRecalcLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numTarRecalc)).BeginInit();
            this.SuspendLayout();
            // 
            // _cbGain
            // 
            this._cbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbGain.FormattingEnabled = true;
            this._cbGain.Location = new System.Drawing.Point(341, 31);
            this._cbGain.Margin = new System.Windows.Forms.Padding(0);
            this._cbGain.Name = "_cbGain";
            this._cbGain.Size = new System.Drawing.Size(118, 26);
            this._cbGain.TabIndex = 17;
            // 
            // _lblGain
            // 
            this._lblGain.AutoSize = true;
            this._lblGain.BackColor = System.Drawing.SystemColors.Control;
            this._lblGain.Location = new System.Drawing.Point(338, 13);
            this._lblGain.Margin = new System.Windows.Forms.Padding(0);
            this._lblGain.Name = "_lblGain";
            this._lblGain.Size = new System.Drawing.Size(75, 18);
            this._lblGain.TabIndex = 16;
            this._lblGain.Text = "Learn gain:";
            // 
            // _lblMaxCycles
            // 
            this._lblMaxCycles.AutoSize = true;
            this._lblMaxCycles.BackColor = System.Drawing.SystemColors.Control;
            this._lblMaxCycles.Location = new System.Drawing.Point(10, 66);
            this._lblMaxCycles.Margin = new System.Windows.Forms.Padding(0);
            this._lblMaxCycles.Name = "_lblMaxCycles";
            this._lblMaxCycles.Size = new System.Drawing.Size(108, 18);
            this._lblMaxCycles.TabIndex = 5;
            this._lblMaxCycles.Text = "Maximum cycles:";
            // 
            // _lblMinCycles
            // 
            this._lblMinCycles.AutoSize = true;
            this._lblMinCycles.BackColor = System.Drawing.SystemColors.Control;
            this._lblMinCycles.Location = new System.Drawing.Point(10, 39);
            this._lblMinCycles.Margin = new System.Windows.Forms.Padding(0);
            this._lblMinCycles.Name = "_lblMinCycles";
            this._lblMinCycles.Size = new System.Drawing.Size(105, 18);
            this._lblMinCycles.TabIndex = 3;
            this._lblMinCycles.Text = "Minimum cycles:";
            // 
            // _lblTolerance
            // 
            this._lblTolerance.AutoSize = true;
            this._lblTolerance.BackColor = System.Drawing.SystemColors.Control;
            this._lblTolerance.Location = new System.Drawing.Point(10, 13);
            this._lblTolerance.Margin = new System.Windows.Forms.Padding(0);
            this._lblTolerance.Name = "_lblTolerance";
            this._lblTolerance.Size = new System.Drawing.Size(104, 18);
            this._lblTolerance.TabIndex = 0;
            this._lblTolerance.Text = "Learn tolerance:";
            // 
            // _numTolerance
            // 
            this._numTolerance.DecimalPlaces = 1;
            this._numTolerance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numTolerance.Location = new System.Drawing.Point(194, 11);
            this._numTolerance.Margin = new System.Windows.Forms.Padding(0);
            this._numTolerance.Name = "_numTolerance";
            this._numTolerance.Size = new System.Drawing.Size(63, 23);
            this._numTolerance.TabIndex = 1;
            this._numTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numMinCycles
            // 
            this._numMinCycles.Location = new System.Drawing.Point(194, 37);
            this._numMinCycles.Margin = new System.Windows.Forms.Padding(0);
            this._numMinCycles.Name = "_numMinCycles";
            this._numMinCycles.Size = new System.Drawing.Size(63, 23);
            this._numMinCycles.TabIndex = 4;
            this._numMinCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numMaxCycles
            // 
            this._numMaxCycles.Location = new System.Drawing.Point(194, 64);
            this._numMaxCycles.Margin = new System.Windows.Forms.Padding(0);
            this._numMaxCycles.Name = "_numMaxCycles";
            this._numMaxCycles.Size = new System.Drawing.Size(63, 23);
            this._numMaxCycles.TabIndex = 6;
            this._numMaxCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numMaxDev
            // 
            this._numMaxDev.DecimalPlaces = 1;
            this._numMaxDev.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numMaxDev.Location = new System.Drawing.Point(194, 146);
            this._numMaxDev.Margin = new System.Windows.Forms.Padding(2);
            this._numMaxDev.Name = "_numMaxDev";
            this._numMaxDev.Size = new System.Drawing.Size(63, 23);
            this._numMaxDev.TabIndex = 14;
            this._numMaxDev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblProcDev
            // 
            this._lblProcDev.AutoSize = true;
            this._lblProcDev.BackColor = System.Drawing.SystemColors.Control;
            this._lblProcDev.Location = new System.Drawing.Point(12, 148);
            this._lblProcDev.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblProcDev.Name = "_lblProcDev";
            this._lblProcDev.Size = new System.Drawing.Size(116, 18);
            this._lblProcDev.TabIndex = 13;
            this._lblProcDev.Text = "Process Deviation:";
            // 
            // _lblLearnTolUnits
            // 
            this._lblLearnTolUnits.AutoSize = true;
            this._lblLearnTolUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblLearnTolUnits.Location = new System.Drawing.Point(259, 13);
            this._lblLearnTolUnits.Margin = new System.Windows.Forms.Padding(0);
            this._lblLearnTolUnits.Name = "_lblLearnTolUnits";
            this._lblLearnTolUnits.Size = new System.Drawing.Size(16, 18);
            this._lblLearnTolUnits.TabIndex = 2;
            this._lblLearnTolUnits.Text = "%";
            // 
            // _lblProcDevUnits
            // 
            this._lblProcDevUnits.AutoSize = true;
            this._lblProcDevUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblProcDevUnits.Location = new System.Drawing.Point(259, 148);
            this._lblProcDevUnits.Margin = new System.Windows.Forms.Padding(0);
            this._lblProcDevUnits.Name = "_lblProcDevUnits";
            this._lblProcDevUnits.Size = new System.Drawing.Size(16, 18);
            this._lblProcDevUnits.TabIndex = 15;
            this._lblProcDevUnits.Text = "%";
            // 
            // _numRecalcLimit
            // 
            this._numRecalcLimit.DecimalPlaces = 1;
            this._numRecalcLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numRecalcLimit.Location = new System.Drawing.Point(194, 119);
            this._numRecalcLimit.Margin = new System.Windows.Forms.Padding(0);
            this._numRecalcLimit.Name = "_numRecalcLimit";
            this._numRecalcLimit.Size = new System.Drawing.Size(63, 23);
            this._numRecalcLimit.TabIndex = 11;
            this._numRecalcLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numTarRecalc
            // 
            this._numTarRecalc.Location = new System.Drawing.Point(194, 92);
            this._numTarRecalc.Margin = new System.Windows.Forms.Padding(0);
            this._numTarRecalc.Name = "_numTarRecalc";
            this._numTarRecalc.Size = new System.Drawing.Size(63, 23);
            this._numTarRecalc.TabIndex = 8;
            this._numTarRecalc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblRecalcLimit
            // 
            this._lblRecalcLimit.AutoSize = true;
            this._lblRecalcLimit.BackColor = System.Drawing.SystemColors.Control;
            this._lblRecalcLimit.Location = new System.Drawing.Point(10, 121);
            this._lblRecalcLimit.Margin = new System.Windows.Forms.Padding(0);
            this._lblRecalcLimit.Name = "_lblRecalcLimit";
            this._lblRecalcLimit.Size = new System.Drawing.Size(124, 18);
            this._lblRecalcLimit.TabIndex = 10;
            this._lblRecalcLimit.Text = "Recalculation Limit:";
            // 
            // _lblTarRecalc
            // 
            this._lblTarRecalc.AutoSize = true;
            this._lblTarRecalc.BackColor = System.Drawing.SystemColors.Control;
            this._lblTarRecalc.Location = new System.Drawing.Point(10, 94);
            this._lblTarRecalc.Margin = new System.Windows.Forms.Padding(0);
            this._lblTarRecalc.Name = "_lblTarRecalc";
            this._lblTarRecalc.Size = new System.Drawing.Size(130, 18);
            this._lblTarRecalc.TabIndex = 7;
            this._lblTarRecalc.Text = "Target Recalculation:";
            // 
            // _lblRecalcLimitUnits
            // 
            this._lblRecalcLimitUnits.AutoSize = true;
            this._lblRecalcLimitUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblRecalcLimitUnits.Location = new System.Drawing.Point(259, 121);
            this._lblRecalcLimitUnits.Margin = new System.Windows.Forms.Padding(0);
            this._lblRecalcLimitUnits.Name = "_lblRecalcLimitUnits";
            this._lblRecalcLimitUnits.Size = new System.Drawing.Size(16, 18);
            this._lblRecalcLimitUnits.TabIndex = 12;
            this._lblRecalcLimitUnits.Text = "%";
            // 
            // _lblTarRecalcUnits
            // 
            this._lblTarRecalcUnits.AutoSize = true;
            this._lblTarRecalcUnits.BackColor = System.Drawing.SystemColors.Control;
            this._lblTarRecalcUnits.Location = new System.Drawing.Point(259, 94);
            this._lblTarRecalcUnits.Margin = new System.Windows.Forms.Padding(0);
            this._lblTarRecalcUnits.Name = "_lblTarRecalcUnits";
            this._lblTarRecalcUnits.Size = new System.Drawing.Size(42, 18);
            this._lblTarRecalcUnits.TabIndex = 9;
            this._lblTarRecalcUnits.Text = "cycles";
            // 
            // LearnParametersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0F, 18.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblTarRecalcUnits);
            this.Controls.Add(this._lblRecalcLimitUnits);
            this.Controls.Add(this._numRecalcLimit);
            this.Controls.Add(this._numTarRecalc);
            this.Controls.Add(this._lblRecalcLimit);
            this.Controls.Add(this._lblTarRecalc);
            this.Controls.Add(this._lblProcDevUnits);
            this.Controls.Add(this._numMaxDev);
            this.Controls.Add(this._lblProcDev);
            this.Controls.Add(this._numMaxCycles);
            this.Controls.Add(this._numMinCycles);
            this.Controls.Add(this._numTolerance);
            this.Controls.Add(this._lblLearnTolUnits);
            this.Controls.Add(this._cbGain);
            this.Controls.Add(this._lblGain);
            this.Controls.Add(this._lblMaxCycles);
            this.Controls.Add(this._lblMinCycles);
            this.Controls.Add(this._lblTolerance);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LearnParametersControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(489, 189);
            ((System.ComponentModel.ISupportInitialize)(this._numTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMinCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMaxCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMaxDev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numRecalcLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numTarRecalc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
