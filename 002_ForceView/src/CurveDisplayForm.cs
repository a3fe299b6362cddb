/*
 * Holds the "Curve Display Settings" dialog: check boxes, radio-button groups for each axis and a
 * line-thickness spinner in a fixed-size window. The constructor builds the controls first and
 * only then creates a CurveSettingsController for this form, which callers reach through
 * Controller. Cancel is both the form's CancelButton and set to DialogResult.Cancel, so Escape or
 * clicking it closes the dialog with that result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Cfm.Controls;

namespace ForceView
{
    public partial class CurveDisplayForm : Form
    {
        private System.ComponentModel.IContainer components;
        private CurveSettingsController _c;
        public CurveSettingsController Controller { get { return _c; } }

        private CheckBox _chkXAxisGrid;
        private RadioButton _rdoXAxisSamples;
        private RadioButton _rdoXAxisOff;
        private RadioButton _rdoXAxisPercent;
        private RadioButton _rdoYeu;
        private RadioButton _rdoYOff;
        private RadioButton _rdoYPercent;
        private CheckBox _chkAlignmentHeight;
        private Button _btnSave;
        private Button _btnCancel;
        private CheckBox _chkYAxisGrid;
        private CheckBox _chkVRLines;
        private CheckBox _chkHRLines;
        private GroupBox _groupY;
        private GroupBox _groupX;
        private CheckBox _chkScaleHeight;
        private GroupBox _groupLines;
        private Label _lblThickness;
        private NumericUpDown _numThickness;

        public CurveDisplayForm()
        {
            InitializeComponent();

            // The controller is created after InitializeComponent, so every control field is
            // already assigned when the controller receives the form.
            _c = new CurveSettingsController(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the thickness spinner to a range of 1 to 5 with a default of 1, and starts the "X
        /// Axis %", H-R and V-R controls hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkXAxisGrid = new CheckBox();
            this._rdoXAxisSamples = new RadioButton();
            this._rdoXAxisOff = new RadioButton();
            this._rdoXAxisPercent = new RadioButton();
            this._rdoYeu = new RadioButton();
            this._rdoYOff = new RadioButton();
            this._rdoYPercent = new RadioButton();
            this._chkAlignmentHeight = new CheckBox();
            this._btnSave = new Button();
            this._btnCancel = new Button();
            this._chkYAxisGrid = new CheckBox();
            this._chkVRLines = new CheckBox();
            this._chkHRLines = new CheckBox();
            this._groupY = new GroupBox();
            this._groupX = new GroupBox();
            this._chkScaleHeight = new CheckBox();
            this._groupLines = new GroupBox();
            this._lblThickness = new Label();
            this._numThickness = new NumericUpDown();
            this._groupY.SuspendLayout();
            this._groupX.SuspendLayout();
            this._groupLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._numThickness).BeginInit();
            this.SuspendLayout();
            // 
            // _chkXAxisGrid
            // 
            this._chkXAxisGrid.AutoSize = true;
            this._chkXAxisGrid.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkXAxisGrid.Location = new Point(19, 303);
            this._chkXAxisGrid.Name = "_chkXAxisGrid";
            this._chkXAxisGrid.Size = new Size(98, 24);
            this._chkXAxisGrid.TabIndex = 29;
            this._chkXAxisGrid.Text = "X axis grid";
            // 
            // _rdoXAxisSamples
            // 
            this._rdoXAxisSamples.AutoSize = true;
            this._rdoXAxisSamples.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._rdoXAxisSamples.Location = new Point(151, 26);
            this._rdoXAxisSamples.Name = "_rdoXAxisSamples";
            this._rdoXAxisSamples.Size = new Size(124, 24);
            this._rdoXAxisSamples.TabIndex = 11;
            this._rdoXAxisSamples.Text = "X Axis Samples";
            // 
            // _rdoXAxisOff
            // 
            this._rdoXAxisOff.AutoSize = true;
            this._rdoXAxisOff.Checked = true;
            this._rdoXAxisOff.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._rdoXAxisOff.Location = new Point(8, 26);
            this._rdoXAxisOff.Name = "_rdoXAxisOff";
            this._rdoXAxisOff.Size = new Size(93, 24);
            this._rdoXAxisOff.TabIndex = 13;
            this._rdoXAxisOff.TabStop = true;
            this._rdoXAxisOff.Text = "X Axis Off";
            // 
            // _rdoXAxisPercent
            // 
            this._rdoXAxisPercent.AutoSize = true;
            this._rdoXAxisPercent.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._rdoXAxisPercent.Location = new Point(151, 56);
            this._rdoXAxisPercent.Name = "_rdoXAxisPercent";
            this._rdoXAxisPercent.Size = new Size(80, 24);
            this._rdoXAxisPercent.TabIndex = 12;
            this._rdoXAxisPercent.Text = "X Axis %";
            this._rdoXAxisPercent.Visible = false;
            // 
            // _rdoYeu
            // 
            this._rdoYeu.AutoSize = true;
            this._rdoYeu.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._rdoYeu.Location = new Point(151, 26);
            this._rdoYeu.Name = "_rdoYeu";
            this._rdoYeu.Size = new Size(135, 24);
            this._rdoYeu.TabIndex = 11;
            this._rdoYeu.Text = "Y Axis ADC units";
            // 
            // _rdoYOff
            // 
            this._rdoYOff.AutoSize = true;
            this._rdoYOff.Checked = true;
            this._rdoYOff.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._rdoYOff.Location = new Point(8, 26);
            this._rdoYOff.Name = "_rdoYOff";
            this._rdoYOff.Size = new Size(94, 24);
            this._rdoYOff.TabIndex = 13;
            this._rdoYOff.TabStop = true;
            this._rdoYOff.Text = "Y Axis Off";
            // 
            // _rdoYPercent
            // 
            this._rdoYPercent.AutoSize = true;
            this._rdoYPercent.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._rdoYPercent.Location = new Point(151, 56);
            this._rdoYPercent.Name = "_rdoYPercent";
            this._rdoYPercent.Size = new Size(81, 24);
            this._rdoYPercent.TabIndex = 12;
            this._rdoYPercent.Text = "Y Axis %";
            // 
            // _chkAlignmentHeight
            // 
            this._chkAlignmentHeight.AutoSize = true;
            this._chkAlignmentHeight.Checked = true;
            this._chkAlignmentHeight.CheckState = CheckState.Checked;
            this._chkAlignmentHeight.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkAlignmentHeight.Location = new Point(9, 26);
            this._chkAlignmentHeight.Name = "_chkAlignmentHeight";
            this._chkAlignmentHeight.Size = new Size(142, 24);
            this._chkAlignmentHeight.TabIndex = 28;
            this._chkAlignmentHeight.Text = "Alignment height";
            // 
            // _btnSave
            // 
            this._btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this._btnSave.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnSave.Image = global::ForceView.Properties.Resources.tick;
            this._btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this._btnSave.Location = new Point(72, 417);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new Size(126, 37);
            this._btnSave.TabIndex = 27;
            this._btnSave.Text = "Save";
            this._btnSave.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::ForceView.Properties.Resources.cross;
            this._btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new Point(204, 417);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(126, 37);
            this._btnCancel.TabIndex = 26;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _chkYAxisGrid
            // 
            this._chkYAxisGrid.AutoSize = true;
            this._chkYAxisGrid.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkYAxisGrid.Location = new Point(162, 303);
            this._chkYAxisGrid.Name = "_chkYAxisGrid";
            this._chkYAxisGrid.Size = new Size(99, 24);
            this._chkYAxisGrid.TabIndex = 25;
            this._chkYAxisGrid.Text = "Y axis grid";
            // 
            // _chkVRLines
            // 
            this._chkVRLines.AutoSize = true;
            this._chkVRLines.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkVRLines.Location = new Point(277, 47);
            this._chkVRLines.Name = "_chkVRLines";
            this._chkVRLines.Size = new Size(85, 24);
            this._chkVRLines.TabIndex = 23;
            this._chkVRLines.Text = "V-R lines";
            this._chkVRLines.Visible = false;
            // 
            // _chkHRLines
            // 
            this._chkHRLines.AutoSize = true;
            this._chkHRLines.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkHRLines.Location = new Point(275, 17);
            this._chkHRLines.Name = "_chkHRLines";
            this._chkHRLines.Size = new Size(87, 24);
            this._chkHRLines.TabIndex = 21;
            this._chkHRLines.Text = "H-R lines";
            this._chkHRLines.Visible = false;
            // 
            // _groupY
            // 
            this._groupY.Controls.Add(this._rdoYeu);
            this._groupY.Controls.Add(this._rdoYOff);
            this._groupY.Controls.Add(this._rdoYPercent);
            this._groupY.Location = new Point(11, 209);
            this._groupY.Name = "_groupY";
            this._groupY.Padding = new Padding(5);
            this._groupY.Size = new Size(319, 88);
            this._groupY.TabIndex = 32;
            this._groupY.TabStop = false;
            this._groupY.Text = "Y Axis";
            // 
            // _groupX
            // 
            this._groupX.Controls.Add(this._rdoXAxisSamples);
            this._groupX.Controls.Add(this._rdoXAxisOff);
            this._groupX.Controls.Add(this._rdoXAxisPercent);
            this._groupX.Location = new Point(11, 115);
            this._groupX.Name = "_groupX";
            this._groupX.Padding = new Padding(5);
            this._groupX.Size = new Size(319, 88);
            this._groupX.TabIndex = 33;
            this._groupX.TabStop = false;
            this._groupX.Text = "X Axis";
            // 
            // _chkScaleHeight
            // 
            this._chkScaleHeight.AutoSize = true;
            this._chkScaleHeight.Checked = true;
            this._chkScaleHeight.CheckState = CheckState.Checked;
            this._chkScaleHeight.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkScaleHeight.Location = new Point(19, 333);
            this._chkScaleHeight.Name = "_chkScaleHeight";
            this._chkScaleHeight.Size = new Size(146, 24);
            this._chkScaleHeight.TabIndex = 34;
            this._chkScaleHeight.Text = "Auto Scale Height";
            // 
            // _groupLines
            // 
            this._groupLines.Controls.Add(this._lblThickness);
            this._groupLines.Controls.Add(this._numThickness);
            this._groupLines.Controls.Add(this._chkHRLines);
            this._groupLines.Controls.Add(this._chkVRLines);
            this._groupLines.Controls.Add(this._chkAlignmentHeight);
            this._groupLines.Location = new Point(12, 12);
            this._groupLines.Name = "_groupLines";
            this._groupLines.Padding = new Padding(5);
            this._groupLines.Size = new Size(319, 97);
            this._groupLines.TabIndex = 35;
            this._groupLines.TabStop = false;
            this._groupLines.Text = "Lines";
            // 
            // _lblThickness
            // 
            this._lblThickness.AutoSize = true;
            this._lblThickness.Location = new Point(27, 53);
            this._lblThickness.Name = "_lblThickness";
            this._lblThickness.Size = new Size(73, 20);
            this._lblThickness.TabIndex = 25;
            this._lblThickness.Text = "Thickness";
            // 
            // _numThickness
            // 
            this._numThickness.Location = new Point(106, 51);
            this._numThickness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this._numThickness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numThickness.Name = "_numThickness";
            this._numThickness.Size = new Size(41, 25);
            this._numThickness.TabIndex = 24;
            this._numThickness.TextAlign = HorizontalAlignment.Center;
            this._numThickness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // CurveDisplayForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(342, 466);
            this.Controls.Add(this._groupLines);
            this.Controls.Add(this._chkScaleHeight);
            this.Controls.Add(this._groupX);
            this.Controls.Add(this._groupY);
            this.Controls.Add(this._chkXAxisGrid);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._chkYAxisGrid);
            this.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "CurveDisplayForm";
            this.Text = "Curve Display Settings";
            this._groupY.ResumeLayout(false);
            this._groupY.PerformLayout();
            this._groupX.ResumeLayout(false);
            this._groupX.PerformLayout();
            this._groupLines.ResumeLayout(false);
            this._groupLines.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this._numThickness).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
