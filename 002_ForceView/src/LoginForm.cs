using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace ForceView
{
    /// <summary>
    /// Asks for a user name and a password (or, without a user name row, for a password alone).
    /// OK hands the entries to the check; the dialog closes with OK only when the check accepts,
    /// otherwise it says so and asks again.
    /// </summary>
    public class LoginForm : Form
    {
        private readonly System.Func<string, string, bool> _check;
        private readonly ResourceManager _rm;
        private readonly CultureInfo _culture;
        private readonly TextBox _txtUser;
        private readonly TextBox _txtPassword;

        /// <summary>
        /// askUser: show the user name row; password: the text the password box starts with.
        /// </summary>
        public LoginForm(System.Func<string, string, bool> check, ResourceManager rm, CultureInfo culture, bool askUser = true, string password = "")
        {
            _check = check;
            _rm = rm;
            _culture = culture;

            Text = rm.GetString(askUser ? "MDI_SecuritySignIn" : "login_Password", culture).Trim();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            int top = 12;
            if (askUser)
            {
                _txtUser = AddRow(rm.GetString("login_Username", culture), top);
                top += 32;
            }
            _txtPassword = AddRow(rm.GetString("login_Password", culture), top);
            _txtPassword.UseSystemPasswordChar = true;
            _txtPassword.Text = password;

            Button ok = new Button();
            ok.Text = rm.GetString("RD_OK", culture);
            ok.SetBounds(128, top + 36, 80, 28);
            ok.Click += OnOK;

            Button cancel = new Button();
            cancel.Text = rm.GetString("CP_Cancel", culture);
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(212, top + 36, 80, 28);

            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(304, top + 76);
        }

        private TextBox AddRow(string caption, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(12, top + 3, 100, 20);

            TextBox box = new TextBox();
            box.SetBounds(116, top, 176, 22);

            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_check(_txtUser == null ? "" : _txtUser.Text, _txtPassword.Text))
            {
                DialogResult = DialogResult.OK;
                return;
            }

            MessageBox.Show(this, _rm.GetString("msg_LoginFailed", _culture), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _txtPassword.Clear();
            _txtPassword.Focus();
        }
    }
}
