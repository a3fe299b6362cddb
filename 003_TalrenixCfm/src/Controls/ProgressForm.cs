using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Cfm.Controls
{
    /// <summary>
    /// A small modeless dialog showing the progress of a background job, with a status line and a
    /// cancel button whose Click the job's owner handles.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly ProgressBar _progress;
        private readonly Label _lblStatus;
        private readonly Button _btnCancel;

        public ProgressForm()
        {
            Text = Library.CfmOps.RM.GetString("EX_Progress");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 96);

            _lblStatus = new Label();
            _lblStatus.SetBounds(12, 8, 296, 20);

            _progress = new ProgressBar();
            _progress.SetBounds(12, 32, 296, 20);

            _btnCancel = new Button();
            _btnCancel.Text = Library.CfmOps.RM.GetString("CP_Cancel");
            _btnCancel.SetBounds(228, 60, 80, 28);

            Controls.AddRange(new Control[] { _lblStatus, _progress, _btnCancel });
        }

        /// <summary>
        /// The cancel button; the owner of the job subscribes to its Click. It hides
        /// Form.CancelButton, which has no Click.
        /// </summary>
        public new Button CancelButton
        {
            get { return _btnCancel; }
        }

        /// <summary>
        /// The line of text above the bar.
        /// </summary>
        public string StatusMessage
        {
            get { return _lblStatus.Text; }
            set { _lblStatus.Text = value; }
        }

        /// <summary>
        /// Progress in percent, clamped to 0..100.
        /// </summary>
        public int Progress
        {
            get { return _progress.Value; }
            set { _progress.Value = System.Math.Max(0, System.Math.Min(100, value)); }
        }
    }
}
