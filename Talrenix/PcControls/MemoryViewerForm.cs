/*
 * The constructor fills the form with one monospaced label and samples at once. A WinForms timer
 * then resamples every 1000 ms on the UI thread until the form is disposed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
    /// <summary>
    /// A diagnostic window that shows the program's memory use once a second: working set,
    /// private bytes, managed heap and threads, with the peak working set seen.
    /// </summary>
    public class MemoryViewerForm : Form
    {
        private readonly Label _lblValues;
        private readonly Timer _timer;
        private long _peak;

        public MemoryViewerForm()
        {
            Text = "Realtime Memory Monitor";
            ClientSize = new Size(300, 112);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;

            _lblValues = new Label();
            _lblValues.Dock = DockStyle.Fill;
            _lblValues.Font = new Font(FontFamily.GenericMonospace, 9f);
            _lblValues.Padding = new Padding(8);
            Controls.Add(_lblValues);

            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Tick += delegate { Sample(); };
            _timer.Start();
            // Disposing the form also disposes the timer, so no later tick writes to the disposed
            // label.
            Disposed += delegate { _timer.Dispose(); };
            // The first sample runs now so the label is not blank for the first second.
            Sample();
        }

        private void Sample()
        {
            using (Process p = Process.GetCurrentProcess())
            {
                // The peak is the largest sampled value since this form was built; a rise and fall
                // between two ticks is missed.
                _peak = Math.Max(_peak, p.WorkingSet64);

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Line("Working set", p.WorkingSet64));
                sb.AppendLine(Line("Peak seen", _peak));
                sb.AppendLine(Line("Private bytes", p.PrivateMemorySize64));
                sb.AppendLine(Line("Managed heap", GC.GetTotalMemory(false)));
                sb.Append(string.Format("{0,-14}{1,12}", "Threads", p.Threads.Count));
                _lblValues.Text = sb.ToString();
            }
        }

        private static string Line(string name, long bytes)
        {
            // Integer division truncates: 1,536,500 bytes gives 1500, shown as "1,500 KB" in a
            // comma-grouping culture. Names pad to 14 columns, numbers to 12.
            return string.Format("{0,-14}{1,12:N0} KB", name, bytes / 1024);
        }
    }
}
