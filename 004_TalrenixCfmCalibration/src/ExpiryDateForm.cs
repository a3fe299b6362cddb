/*
 * A fixed-size modal dialog that lets the user pick how many days a calibration stays valid, from
 * 0 up to MAX_DAYS with DEFAULT_DAYS preselected. Its title, prompt and button captions are looked
 * up from CfmOps.RM when it is built. The caller reads the choice from DaysToExpire after the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Calibration
{
    /// <summary>
    /// Asks how many days the new calibration stays valid; 0 means it never expires.
    /// </summary>
    public class ExpiryDateForm : Form
    {
        /// <summary>
        /// The device keeps the days to expiry in four hex digits.
        /// </summary>
        private const int MAX_DAYS = 0xFFFF;
        /// <summary>
        /// Value the spinner shows when the dialog opens.
        /// </summary>
        private const int DEFAULT_DAYS = 365;

        private readonly Label _lblPrompt = new Label();
        private readonly NumericUpDown _numDays = new NumericUpDown();
        private readonly Label _lblDays = new Label();
        private readonly Button _cmdOk = new Button();
        private readonly Button _cmdCancel = new Button();

        /// <summary>
        /// Days until the calibration expires, as chosen; 0 for no expiry.
        /// </summary>
        public int DaysToExpire
        {
            // The cast cannot overflow, because the spinner's Maximum is MAX_DAYS.
            get { return (int)_numDays.Value; }
        }

        /// <summary>
        /// Initializes a new instance of the ExpiryDateForm class.
        /// </summary>
        public ExpiryDateForm()
        {
            // Sets the layout first; the captions below are filled in afterwards from resources.
            InitializeComponent();

            // Only the title lookup passes ResourceManager.CultureInfo explicitly; the other
            // lookups pass no culture.
            Text = CfmOps.RM.GetString("Cal_ExpireDate", ResourceManager.CultureInfo);
            _lblPrompt.Text = CfmOps.RM.GetString("Cal_ExpiryPrompt");
            _lblDays.Text = CfmOps.RM.GetString("PO_Days");
            _cmdOk.Text = CfmOps.RM.GetString("RD_OK");
            _cmdCancel.Text = CfmOps.RM.GetString("CP_Cancel");
        }

        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult, and Enter and Escape reach
        /// them through AcceptButton and CancelButton, so no click handlers are needed.
        /// </summary>
        private void InitializeComponent()
        {
            _lblPrompt.Location = new Point(12, 12);
            _lblPrompt.Size = new Size(300, 20);

            _numDays.Location = new Point(15, 38);
            _numDays.Size = new Size(100, 23);
            _numDays.Minimum = 0;
            _numDays.Maximum = MAX_DAYS;
            _numDays.Value = DEFAULT_DAYS;

            _lblDays.Location = new Point(121, 40);
            _lblDays.Size = new Size(100, 20);

            _cmdOk.DialogResult = DialogResult.OK;
            _cmdOk.Location = new Point(128, 74);
            _cmdOk.Size = new Size(87, 30);

            _cmdCancel.DialogResult = DialogResult.Cancel;
            _cmdCancel.Location = new Point(222, 74);
            _cmdCancel.Size = new Size(87, 30);

            AcceptButton = _cmdOk;
            CancelButton = _cmdCancel;
            ClientSize = new Size(324, 116);
            Controls.Add(_lblPrompt);
            Controls.Add(_numDays);
            Controls.Add(_lblDays);
            Controls.Add(_cmdOk);
            Controls.Add(_cmdCancel);
            Font = new Font("Trebuchet MS", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
