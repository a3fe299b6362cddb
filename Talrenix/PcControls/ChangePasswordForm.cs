/*
 * Shows a fixed-size dialog with three masked text rows and OK and Cancel buttons. The form does
 * no password checking itself: the handler receives the three box texts in the order old, new,
 * confirm.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace Talrenix.PcControls
{
    /// <summary>
    /// Asks for the old password and the new one twice. OK hands the three entries to the
    /// handler, which checks and stores them (and tells the user what is wrong); the dialog
    /// closes only when the handler accepts.
    /// </summary>
    public class ChangePasswordForm : Form
    {
        private readonly System.Func<string, string, string, bool> _handler;
        private readonly TextBox _txtOld;
        private readonly TextBox _txtNew;
        private readonly TextBox _txtConfirm;

        public ChangePasswordForm(System.Func<string, string, string, bool> handler, ResourceManager rm, CultureInfo culture)
        {
            _handler = handler;

            Text = rm.GetString("MDI_SecurityChangePassword", culture).TrimEnd('.', ' ');
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 150);

            // The rows are spaced 32 pixels apart (tops at 12, 44 and 76), which leaves the
            // buttons at 112 below the last box.
            _txtOld = AddRow(rm.GetString("PC_OldPassword", culture), 12);
            _txtNew = AddRow(rm.GetString("PC_NewPassword", culture), 44);
            _txtConfirm = AddRow(rm.GetString("PC_ConfirmPassword", culture), 76);

            Button ok = new Button();
            ok.Text = rm.GetString("RD_OK", culture);
            ok.SetBounds(168, 112, 80, 28);
            // OK has no DialogResult of its own, so neither a click nor Enter (through
            // AcceptButton) closes the form; OnOK decides.
            ok.Click += OnOK;

            Button cancel = new Button();
            cancel.Text = rm.GetString("Color_Cancel", culture);
            // Cancel closes the dialog without calling the handler, and Escape does the same
            // through CancelButton.
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(252, 112, 80, 28);

            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private TextBox AddRow(string caption, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(12, top + 3, 140, 20);

            TextBox box = new TextBox();
            box.UseSystemPasswordChar = true;
            box.SetBounds(156, top, 176, 22);

            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void OnOK(object sender, System.EventArgs e)
        {
            if (_handler(_txtOld.Text, _txtNew.Text, _txtConfirm.Text))
            {
                // Setting DialogResult on a modal form closes it; when the handler returns false,
                // the entries stay for correction.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
