using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Calibration
{
    /// <summary>
    /// Asks for the peak force the reference (calibration) device read for the crimp just made.
    /// Every edit is reported through NewDataEntryChanged so the caller can preview the target
    /// range; OK is possible only while the text is a number.
    /// </summary>
    public class PromptDevCalForm : Form
    {
        private readonly Label _lblPrompt = new Label();
        private readonly TextBox _txtDevValue = new TextBox();
        private readonly Button _cmdOk = new Button();
        private readonly Button _cmdCancel = new Button();

        /// <summary>
        /// Raised with the text as typed, on every change.
        /// </summary>
        public event Action<string> NewDataEntryChanged;

        /// <summary>
        /// The reference device's peak, valid after OK.
        /// </summary>
        public float DeviceValue { get; private set; }

        /// <summary>
        /// Initializes a new instance of the PromptDevCalForm class.
        /// </summary>
        /// <param name="currentCount">Readings already taken; the title shows the number of this one.</param>
        public PromptDevCalForm(int currentCount)
        {
            InitializeComponent();

            Text = string.Format("{0} #{1}", CfmOps.RM.GetString("Cal_Calibration", ResourceManager.CultureInfo), currentCount + 1);
            _lblPrompt.Text = CfmOps.RM.GetString("Cal_DevPeakPrompt");
            _cmdOk.Text = CfmOps.RM.GetString("RD_OK");
            _cmdCancel.Text = CfmOps.RM.GetString("CP_Cancel");
        }

        private void InitializeComponent()
        {
            _lblPrompt.Location = new Point(12, 12);
            _lblPrompt.Size = new Size(300, 20);

            _txtDevValue.Location = new Point(15, 38);
            _txtDevValue.Size = new Size(294, 23);
            _txtDevValue.TextChanged += OnValueChanged;

            _cmdOk.Enabled = false;
            _cmdOk.Location = new Point(128, 74);
            _cmdOk.Size = new Size(87, 30);
            _cmdOk.Click += OnOk;

            _cmdCancel.DialogResult = DialogResult.Cancel;
            _cmdCancel.Location = new Point(222, 74);
            _cmdCancel.Size = new Size(87, 30);

            AcceptButton = _cmdOk;
            CancelButton = _cmdCancel;
            ClientSize = new Size(324, 116);
            Controls.Add(_lblPrompt);
            Controls.Add(_txtDevValue);
            Controls.Add(_cmdOk);
            Controls.Add(_cmdCancel);
            Font = new Font("Trebuchet MS", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            float value;
            _cmdOk.Enabled = float.TryParse(_txtDevValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);

            if (NewDataEntryChanged != null)
            {
                NewDataEntryChanged(_txtDevValue.Text);
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            float value;
            if (float.TryParse(_txtDevValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                DeviceValue = value;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
