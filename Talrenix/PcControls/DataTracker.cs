using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talrenix.Communications;

namespace Talrenix.Cfm.PcControls
{
    /// <summary>
    /// A raw byte terminal: every chunk a connection receives (RX) or sends (TX) becomes one line
    /// of hex and printable text. The newest MaxLines lines are kept.
    /// </summary>
    public class DataTracker : UserControl
    {
        private const int MaxLines = 1000;

        private readonly Connection _connection;
        private readonly ListBox _list;

        public DataTracker(Connection connection)
        {
            _connection = connection;

            _list = new ListBox();
            _list.Dock = DockStyle.Fill;
            _list.Font = new Font(FontFamily.GenericMonospace, 9f);
            _list.HorizontalScrollbar = true;
            _list.IntegralHeight = false;
            Controls.Add(_list);

            // A channel without a connection has nothing to show.
            if (_connection != null)
            {
                _connection.RawDataReceived += OnReceived;
                _connection.RawDataSent += OnSent;
            }
        }

        private void OnReceived(object sender, BufferEventArgs e)
        {
            Post("RX", e);
        }

        private void OnSent(object sender, BufferEventArgs e)
        {
            Post("TX", e);
        }

        /// <summary>
        /// Formats on the connection's thread and adds the line on the UI thread.
        /// </summary>
        private void Post(string direction, BufferEventArgs e)
        {
            string line = Format(direction, e.Bytes, e.Offset, e.Count);
            try
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke((MethodInvoker)delegate { AddLine(line); });
            }
            catch (InvalidOperationException)
            {
                // The window closed between the check and the call.
            }
        }

        private void AddLine(string line)
        {
            if (IsDisposed)
                return;

            _list.BeginUpdate();
            _list.Items.Add(line);
            while (_list.Items.Count > MaxLines)
                _list.Items.RemoveAt(0);
            _list.TopIndex = _list.Items.Count - 1;
            _list.EndUpdate();
        }

        /// <summary>
        /// "hh:mm:ss.fff RX 02 41 42 |.AB|": the time, the direction, each byte in hex and the bytes
        /// as text with non-printable ones shown as '.'.
        /// </summary>
        private static string Format(string direction, byte[] bytes, int offset, int count)
        {
            StringBuilder hex = new StringBuilder(count * 3);
            StringBuilder text = new StringBuilder(count);
            for (int i = offset; i < offset + count; i++)
            {
                hex.Append(bytes[i].ToString("X2")).Append(' ');
                text.Append(bytes[i] >= 0x20 && bytes[i] < 0x7F ? (char)bytes[i] : '.');
            }
            return string.Format("{0:HH:mm:ss.fff} {1} {2}|{3}|", DateTime.Now, direction, hex, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _connection != null)
            {
                _connection.RawDataReceived -= OnReceived;
                _connection.RawDataSent -= OnSent;
            }
            base.Dispose(disposing);
        }
    }
}
