/*
 * A modal dialog that asks for an Ethernet device address and is built in code, with no designer
 * file. OK runs OnOK, which parses the text with TryParse and refuses addresses already used by
 * other devices. On success it stores a ConnectEventArgs and sets DialogResult, which closes the
 * form. Cancel closes the form and leaves ConnectionArgs null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace Talrenix.Communications
{
    /// <summary>
    /// Asks for the IP address of an Ethernet device, with an optional ":port" (DefaultPort when none).
    /// </summary>
    public class TcpIPControl : Form
    {
        /// <summary>
        /// The device's TCP port when the address names none.
        /// </summary>
        public const int DefaultPort = 2101;

        private readonly string[] _usedIps;
        private readonly TextBox _txtAddress;

        public TcpIPControl()
            : this(null)
        {
        }

        /// <summary>
        /// usedIps: addresses other devices already use; they are refused.
        /// </summary>
        public TcpIPControl(IEnumerable<string> usedIps)
        {
            // A null list becomes an empty array, so OnOK can call Contains without a null check.
            _usedIps = usedIps == null ? new string[0] : usedIps.ToArray();

            Text = CfmOps.RM.GetString("SC_Connect");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);

            Label lbl = new Label { Text = CfmOps.RM.GetString("TCP_IPAddress"), Location = new Point(12, 15), AutoSize = true };
            _txtAddress = new TextBox { Location = new Point(12, 35), Width = 276 };
            Button ok = new Button { Text = CfmOps.RM.GetString("RD_OK"), Location = new Point(132, 65) };
            // Only the cancel button carries a DialogResult. The OK button closes the form only
            // when OnOK sets one, so invalid input keeps the dialog open.
            Button cancel = new Button { Text = CfmOps.RM.GetString("Color_Cancel"), Location = new Point(213, 65), DialogResult = DialogResult.Cancel };
            ok.Click += OnOK;
            Controls.AddRange(new Control[] { lbl, _txtAddress, ok, cancel });
            // Enter clicks OK and Escape clicks cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The Ethernet connection chosen, set when the dialog closes with OK.
        /// </summary>
        public ConnectEventArgs ConnectionArgs { get; private set; }

        private void OnOK(object sender, EventArgs e)
        {
            IPAddress ip;
            int port;
            if (!TryParse(_txtAddress.Text.Trim(), out ip, out port))
            {
                MessageBox.Show(this, CfmOps.RM.GetString("msg_ConnectionInvalid"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The check compares the parsed address's ToString with the entries, so these must be
            // in the same dotted form. The port plays no part, so the same address with another
            // port is still refused.
            if (_usedIps.Contains(ip.ToString()))
            {
                MessageBox.Show(this, CfmOps.RM.GetString("msg_AlreadyInUse"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ConnectionArgs = new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(ip, port, null), true);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// "a.b.c.d" or "a.b.c.d:port" with a port from 1 to 65535.
        /// </summary>
        public static bool TryParse(string text, out IPAddress ip, out int port)
        {
            port = DefaultPort;
            int colon = text.LastIndexOf(':');
            if (colon >= 0)
            {
                // int.TryParse overwrites port, so on false the caller sees 0 or the out-of-range
                // number, such as 70000, rather than DefaultPort.
                if (!int.TryParse(text.Substring(colon + 1), out port) || port < 1 || port > 65535)
                {
                    ip = null;
                    return false;
                }
                text = text.Substring(0, colon);
            }
            // IPAddress.TryParse also accepts short forms such as "10.1". Requiring exactly three
            // dots refuses these, so only full a.b.c.d text passes.
            return IPAddress.TryParse(text, out ip) && text.Count(c => c == '.') == 3;
        }
    }
}
