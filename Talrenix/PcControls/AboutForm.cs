using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace Talrenix.PcControls
{
    /// <summary>
    /// The About box: program name and version, a detail line (such as the connected device and
    /// its firmware) and the interop mode the program runs in.
    /// </summary>
    public class AboutForm : Form
    {
        /// <summary>
        /// An About box with the shared string catalogue and no interop mode.
        /// </summary>
        public AboutForm(string appName, string detail)
            : this(appName, detail, ResourceManager.Singleton, ResourceManager.CultureInfo, false, false)
        {
        }

        public AboutForm(string appName, string detail, ResourceManager rm, CultureInfo culture, bool interop, bool interop2)
        {
            Text = rm.GetString("menu_HelpAbout", culture) + " " + appName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 170);
            Font = new Font("Trebuchet MS", 9.75f);

            string lines = rm.GetString("MDI_Version", culture) + ": " + Application.ProductVersion;
            if (!string.IsNullOrEmpty(detail))
            {
                lines += Environment.NewLine + detail;
            }
            if (interop || interop2)
            {
                lines += Environment.NewLine + (interop2 ? "Interop2" : "Interop");
            }

            Label name = new Label();
            name.Text = appName;
            name.Font = new Font("Trebuchet MS", 15.75f, FontStyle.Bold);
            name.SetBounds(12, 12, 336, 32);

            Label info = new Label();
            info.Text = lines;
            info.SetBounds(12, 50, 336, 70);

            Button ok = new Button();
            ok.Text = rm.GetString("RD_OK", culture);
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(268, 132, 80, 28);

            Controls.AddRange(new Control[] { name, info, ok });
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
