/*
 * Lets the user pick a batch size and start or stop logging on the device model of the active MDI
 * child, for automatic tolerance calculation. The constructor binds four fixed BatchItem choices
 * to the combo box, and Load enables Start or Stop from the model's current log state. Start picks
 * or asks for a profile folder, builds a timestamped .fvdb path, pushes the batch value to the
 * model, starts logging and closes with OK. Stop clears the batch value to 0 and stops logging,
 * leaving the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace ForceView
{
    public class FormATC : Form
    {
        private BatchItem _atcBatchItem;
        private CfmDeviceModel _model;
        private IContainer components;
        private ComboBox _cboBatchSize;
        private Label _lblBatchSize;
        private Button _cmdStart;
        private Button _cmdCancel;
        private Button _cmdStop;
        private Label _lblLogger;
        private GroupBox _grpName;
        /// <summary>
        /// Fixed choices 100, 250, 500 and 1000; the combo box selects these same instances, so
        /// Load matches by BatchValue rather than by reference.
        /// </summary>
        private readonly List<BatchItem> _listBatches = new List<BatchItem>();
        /// <summary>
        /// Batch value of a running session; 0 means none, so Load skips preselecting.
        /// </summary>
        public int BatchValue { get; set; }
        public bool IsStarted { get; set; }

        public FormATC()
        {
            InitializeComponent();
            // Requires the active MDI child to be a DeviceForm, or the cast throws; _model must be
            // set before Translate, which reads it.
            _model = ((DeviceForm)(Program.MdiParent.ActiveMdiChild)).CurrentModel;
            _listBatches.Add(new BatchItem("100", 100));
            _listBatches.Add(new BatchItem("250", 250));
            _listBatches.Add(new BatchItem("500", 500));
            _listBatches.Add(new BatchItem("1000", 1000));
            _cboBatchSize.DataSource = _listBatches;
            _cboBatchSize.DisplayMember = "BatchSize";
            _cboBatchSize.ValueMember = null;
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        private void FormATC_Load(object sender, EventArgs e)
        {
            // Start is usable only while the log is stopped, and Stop and the batch choice follow
            // from that.
            _cmdStart.Enabled = _model.State.LogState == CfmLogState.Stopped;
            _cmdStop.Enabled = !_cmdStart.Enabled;
            _cboBatchSize.Enabled = _cmdStart.Enabled;
            if (BatchValue != 0)
            {
                foreach (var b in _listBatches)
                {
                    if (b.BatchValue == BatchValue)
                        _cboBatchSize.SelectedItem = b;
                }
            }
        }

        private void _cmdStart_Click(object sender, EventArgs e)
        {
            var tdfFolder = Program.Settings.ProfileFolder;
            StringBuilder name;
            string path;
            // Asks for a folder only when none is saved, and remembers the chosen one in the
            // settings.
            if (string.IsNullOrEmpty(tdfFolder))
            {
                using (var dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        tdfFolder = dlg.SelectedPath;
                        Program.Settings.ProfileFolder = tdfFolder;
                    }
                }
            }
            // A cancelled folder dialog leaves the folder empty, so nothing starts.
            if (string.IsNullOrEmpty(tdfFolder))
                return;
            name = new StringBuilder();
            name.Append("ATC_");
            name.Append(_model.ToString());
            // The format gives names like "Mar0524_031522PM": month, day, two-digit year, then
            // 12-hour time with AM/PM.
            name.Append(DateTime.Now.ToString("MMMddyy_hhmmsstt"));
            name.Append(".fvdb");

            path = name.ToString();
            // Replaces colons in the file name only, before it is joined to the folder, so a drive
            // colon in the folder survives.
            path = path.Replace(":", ".");
            path = Path.Combine(tdfFolder, path);
            _atcBatchItem = (BatchItem)_cboBatchSize.SelectedItem;
            _cboBatchSize.Enabled = false;
            _cmdStart.Enabled = false;
            _cmdStop.Enabled = !_cmdStart.Enabled;
            BatchValue = _atcBatchItem.BatchValue;
            // The batch value is set on the model before LogStart so the new session uses it.
            _model.BatchValue = _atcBatchItem.BatchValue;
            _model.LogStart(path);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void _cmdStop_Click(object sender, EventArgs e)
        {
            _cboBatchSize.Enabled = true;
            _cmdStart.Enabled = true;
            _cmdStop.Enabled = !_cmdStart.Enabled;
            // Resets both copies to 0 so the next Load does not preselect a size.
            BatchValue = 0;
            _model.BatchValue = BatchValue;
            _model.LogStop(true, false);
        }

        private void _cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _grpName.Text = resources.GetString("DF_Device ") + _model.ToString();
            _lblBatchSize.Text = resources.GetString("ATC_BatchSize");
            _lblLogger.Text = resources.GetString("ATC_Logger");
            _cmdStart.Text = resources.GetString("ATC_Start");
            _cmdStop.Text = resources.GetString("ATC_Stop");
            _cmdCancel.Text = resources.GetString("CP_Cancel");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CancelButton makes Escape trigger the Close button.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormATC));
            this._cboBatchSize = new ComboBox();
            this._lblBatchSize = new Label();
            this._cmdStart = new Button();
            this._cmdCancel = new Button();
            this._cmdStop = new Button();
            this._lblLogger = new Label();
            this._grpName = new GroupBox();
            this._grpName.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cboBatchSize
            // 
            this._cboBatchSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cboBatchSize.FormattingEnabled = true;
            this._cboBatchSize.Location = new Point(169, 47);
            this._cboBatchSize.Name = "_cboBatchSize";
            this._cboBatchSize.Size = new Size(78, 26);
            this._cboBatchSize.TabIndex = 3;
            // 
            // _lblBatchSize
            // 
            this._lblBatchSize.AutoSize = true;
            this._lblBatchSize.Location = new Point(25, 50);
            this._lblBatchSize.Name = "_lblBatchSize";
            this._lblBatchSize.Size = new Size(68, 18);
            this._lblBatchSize.TabIndex = 2;
            this._lblBatchSize.Text = "Batch Size";
            // 
            // _cmdStart
            // 
            this._cmdStart.Image = ForceView.Properties.Resources.control_play_blue;
            this._cmdStart.Location = new Point(169, 92);
            this._cmdStart.Name = "_cmdStart";
            this._cmdStart.Size = new Size(78, 25);
            this._cmdStart.TabIndex = 4;
            this._cmdStart.Text = "Start";
            this._cmdStart.TextAlign = ContentAlignment.MiddleRight;
            this._cmdStart.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._cmdStart.UseVisualStyleBackColor = true;
            this._cmdStart.Click += new EventHandler(this._cmdStart_Click);
            // 
            // _cmdCancel
            // 
            this._cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdCancel.Location = new Point(235, 223);
            this._cmdCancel.Name = "_cmdCancel";
            this._cmdCancel.Size = new Size(75, 25);
            this._cmdCancel.TabIndex = 5;
            this._cmdCancel.Text = "Close";
            this._cmdCancel.UseVisualStyleBackColor = true;
            this._cmdCancel.Click += new EventHandler(this._cmdCancel_Click);
            // 
            // _cmdStop
            // 
            this._cmdStop.Image = ForceView.Properties.Resources.control_stop_blue;
            this._cmdStop.Location = new Point(169, 123);
            this._cmdStop.Name = "_cmdStop";
            this._cmdStop.Size = new Size(78, 25);
            this._cmdStop.TabIndex = 7;
            this._cmdStop.Text = "Stop";
            this._cmdStop.TextAlign = ContentAlignment.MiddleRight;
            this._cmdStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._cmdStop.UseVisualStyleBackColor = true;
            this._cmdStop.Click += new EventHandler(this._cmdStop_Click);
            // 
            // _lblLogger
            // 
            this._lblLogger.AutoSize = true;
            this._lblLogger.Location = new Point(25, 95);
            this._lblLogger.Name = "_lblLogger";
            this._lblLogger.Size = new Size(48, 18);
            this._lblLogger.TabIndex = 8;
            this._lblLogger.Text = "Logger";
            // 
            // _grpName
            // 
            this._grpName.Controls.Add(this._lblLogger);
            this._grpName.Controls.Add(this._cmdStop);
            this._grpName.Controls.Add(this._cmdStart);
            this._grpName.Controls.Add(this._cboBatchSize);
            this._grpName.Controls.Add(this._lblBatchSize);
            this._grpName.Location = new Point(16, 23);
            this._grpName.Name = "_grpName";
            this._grpName.Size = new Size(294, 160);
            this._grpName.TabIndex = 9;
            this._grpName.TabStop = false;
            this._grpName.Text = "Unit Name";
            // 
            // FormATC
            // 
            this.AutoScaleDimensions = new SizeF(7F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._cmdCancel;
            this.ClientSize = new Size(335, 260);
            this.Controls.Add(this._grpName);
            this.Controls.Add(this._cmdCancel);
            this.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormATC";
            this.Text = "Automatic Tolerance Calculation";
            this.Load += new EventHandler(this.FormATC_Load);
            this._grpName.ResumeLayout(false);
            this._grpName.PerformLayout();
            this.ResumeLayout(false);
        }
    }
    public class BatchItem
    {
        public string BatchSize = "100";
        public int BatchValue = 100;
        public BatchItem(string size, int value)
        {
            BatchSize = size;
            BatchValue = value;
        }
        /// <summary>
        /// Returns the label so the combo box shows "100" and not the type name.
        /// </summary>
        public override string ToString()
        {
            return BatchSize;
        }
    }
}
