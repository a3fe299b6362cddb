using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// One curve group in a legend: its colour as background, a check box with the title and an
    /// editable description. Without IsCheckBox it acts as a selector: a click checks it and
    /// cannot uncheck it.
    /// </summary>
    public class CurveTypeControl : Control
    {
        readonly CheckBox _check = new CheckBox { AutoSize = true, Location = new Point(4, 3), BackColor = Color.Transparent };
        readonly TextBox _description = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };

        public CurveTypeControl()
        {
            _check.Font = new Font(Font, FontStyle.Bold);
            _check.CheckedChanged += (sender, e) => CheckedChanged?.Invoke(this, e);
            _check.Click += (sender, e) =>
            {
                if (!IsCheckBox)
                {
                    _check.Checked = true;
                }
                OnClick(e);
            };
            _description.Click += (sender, e) => OnClick(e);
            Controls.Add(_check);
            Controls.Add(_description);
            IsCheckBox = true;
        }

        public event EventHandler CheckedChanged;

        public string Title
        {
            get { return _check.Text; }
            set { _check.Text = value; }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; }
        }

        public bool Checked
        {
            get { return _check.Checked; }
            set { _check.Checked = value; }
        }

        /// <summary>
        /// True: a normal check box; false: a selector that only checks.
        /// </summary>
        public bool IsCheckBox
        {
            get { return _check.AutoCheck; }
            set { _check.AutoCheck = value; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _description.Bounds = new Rectangle(4, Height - _description.Height - 4, Math.Max(10, Width - 8), _description.Height);
        }
    }
}
