using System;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace ForceView
{
    public class LogGotoForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button _btnOK;
        private DateTimePicker _dtTimeSelect;
        private DateTimePicker _dtDateSelect;
        private RadioButton _radByDate;
        private RadioButton _radByRecID;
        private TextBox _txtRecID;

        /// <summary>
        /// Whether search by date is selected with its value.
        /// </summary>
        public bool SearchByDate { get; set; }
        /// <summary>
        /// Selected date in search-by-date.
        /// </summary>
        public DateTime DateSelected { get; set; }
        /// <summary>
        /// Selected time (hour) in search-by-date.
        /// </summary>
        public DateTime TimeSelected { get; set; }
        /// <summary>
        /// Selected Record ID in search-by-id.
        /// </summary>
        public int RecIDSelected { get; set; }
        #region Form Events

        public LogGotoForm(DateTime curDate, string lastHour, int lastRecID)
        {
            InitializeComponent();
            var cancelButton = new Button();
            cancelButton.Click += (a, b) => { this.Close(); };
            this.CancelButton = cancelButton;
            #region Binding Events

            _dtDateSelect.KeyDown += OnKeyDown;
            _dtTimeSelect.KeyDown += OnKeyDown;
            _txtRecID.KeyDown += OnKeyDown;

            _radByDate.CheckedChanged += OnByDate_CheckedChanged;
            _radByRecID.CheckedChanged += OnByRecId_CheckedChanged;
            #endregion

            _dtDateSelect.MaxDate = DateTime.Now.AddDays(1);
            if (curDate.Year < _dtDateSelect.MinDate.Year)
            {
                _radByDate.Enabled = false;
                _radByRecID.Checked = true;
            }
            else
                _dtDateSelect.Value = curDate;
            _dtTimeSelect.Value = new DateTime(2000, 1, 1, 0, 0, 0);
            DateTime parsedDate;
            if (!string.IsNullOrWhiteSpace(lastHour) && DateTime.TryParse(lastHour, out parsedDate))
                _dtTimeSelect.Value = parsedDate;
            _txtRecID.Text = lastRecID.ToString();

            Text = Program.RM.GetString("log_Search");
            _radByDate.Text = Program.RM.GetString("log_SearchDate");
            _radByRecID.Text = Program.RM.GetString("log_SearchRecID");
            _btnOK.Text = Program.RM.GetString("RD_OK");
        }

        private void OnByDate_CheckedChanged(object sender, EventArgs e)
        {
            var btn = sender as RadioButton;
            if (btn != null)
            {
                _radByRecID.Checked = !btn.Checked;

                _dtDateSelect.Enabled = btn.Checked;
                _dtTimeSelect.Enabled = btn.Checked;
            }
        }

        private void OnByRecId_CheckedChanged(object sender, EventArgs e)
        {
            var btn = sender as RadioButton;
            if (btn != null)
            {
                _radByDate.Checked = !btn.Checked;
                _txtRecID.Enabled = btn.Checked;
                _txtRecID.Focus();
                _txtRecID.SelectAll();
            }
        }

        /// <summary>
        /// Pushes the caller to go back to the specific time in the log.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOK(object sender, EventArgs e)
        {
            SearchByDate = _radByDate.Checked;
            DateSelected = _dtDateSelect.Value;
            TimeSelected = _dtTimeSelect.Value;
            if (_radByRecID.Checked)
            {
                int rec;
                if (!Int32.TryParse(_txtRecID.Text, out rec))
                {
                    CfmMessages.InvalidNumber();
                    _txtRecID.Focus();
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                RecIDSelected = rec;
            }
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                _btnOK.PerformClick();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnOK = new System.Windows.Forms.Button();
            this._dtTimeSelect = new System.Windows.Forms.DateTimePicker();
            this._dtDateSelect = new System.Windows.Forms.DateTimePicker();
            this._radByDate = new System.Windows.Forms.RadioButton();
            this._radByRecID = new System.Windows.Forms.RadioButton();
            this._txtRecID = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Image = global::ForceView.Properties.Resources.arrow_right;
            this._btnOK.Location = new System.Drawing.Point(216, 94);
            this._btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(140, 36);
            this._btnOK.TabIndex = 5;
            this._btnOK.Text = "OK";
            this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // _dtTimeSelect
            // 
            this._dtTimeSelect.CustomFormat = "h tt";
            this._dtTimeSelect.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtTimeSelect.Location = new System.Drawing.Point(285, 40);
            this._dtTimeSelect.Name = "_dtTimeSelect";
            this._dtTimeSelect.ShowUpDown = true;
            this._dtTimeSelect.Size = new System.Drawing.Size(71, 23);
            this._dtTimeSelect.TabIndex = 2;
            this._dtTimeSelect.Value = new System.DateTime(2018, 1, 12, 0, 0, 0, 0);
            // 
            // _dtDateSelect
            // 
            this._dtDateSelect.Location = new System.Drawing.Point(35, 40);
            this._dtDateSelect.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this._dtDateSelect.Name = "_dtDateSelect";
            this._dtDateSelect.Size = new System.Drawing.Size(244, 23);
            this._dtDateSelect.TabIndex = 1;
            // 
            // _radByDate
            // 
            this._radByDate.AutoSize = true;
            this._radByDate.Checked = true;
            this._radByDate.Location = new System.Drawing.Point(12, 12);
            this._radByDate.Name = "_radByDate";
            this._radByDate.Size = new System.Drawing.Size(168, 22);
            this._radByDate.TabIndex = 0;
            this._radByDate.TabStop = true;
            this._radByDate.Text = "Search by date and time";
            this._radByDate.UseVisualStyleBackColor = true;
            // 
            // _radByRecID
            // 
            this._radByRecID.AutoSize = true;
            this._radByRecID.Location = new System.Drawing.Point(12, 79);
            this._radByRecID.Name = "_radByRecID";
            this._radByRecID.Size = new System.Drawing.Size(139, 22);
            this._radByRecID.TabIndex = 3;
            this._radByRecID.Text = "Search by record ID";
            this._radByRecID.UseVisualStyleBackColor = true;
            // 
            // _txtRecID
            // 
            this._txtRecID.Enabled = false;
            this._txtRecID.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtRecID.Location = new System.Drawing.Point(35, 104);
            this._txtRecID.Name = "_txtRecID";
            this._txtRecID.Size = new System.Drawing.Size(112, 26);
            this._txtRecID.TabIndex = 4;
            this._txtRecID.Text = "0";
            this._txtRecID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LogGotoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(383, 150);
            this.Controls.Add(this._txtRecID);
            this.Controls.Add(this._radByRecID);
            this.Controls.Add(this._radByDate);
            this.Controls.Add(this._dtDateSelect);
            this.Controls.Add(this._dtTimeSelect);
            this.Controls.Add(this._btnOK);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LogGotoForm";
            this.Text = "Goto";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
