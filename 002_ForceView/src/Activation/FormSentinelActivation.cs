/*
 * Runs a two-file license activation exchange. The user first exports a C2V file holding license
 * info read from the shared activation object's Sentinel key. The user then picks a V2C file,
 * which the Activate button feeds back into that key. Both chosen paths are stored on the instance
 * returned by TalrenixActivation.GetInst, so the text boxes only show shortened copies, recomputed
 * whenever the form resizes. Activation needs a V2C path chosen first, since only the import box's
 * TextChanged event enables the Activate button.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ForceView.Properties;
using TalrenixMsgBox = System.Windows.Forms.MessageBox;


namespace ForceView.Activation
{
    /// <summary>
    /// Dialog form for license activation.
    /// </summary>
    public partial class FormSentinelActivation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared instance whose ProductFile and ActivationFile hold the full, uncompacted paths
        /// chosen in this dialog.
        /// </summary>
        TalrenixActivation _crypto;

        /// <summary>
        /// Constructor
        /// </summary>
        public FormSentinelActivation()
        {
            InitializeComponent();
            // The first call anywhere creates the instance, which also subscribes to key status
            // changes and starts the key's timer.
            _crypto = TalrenixActivation.GetInst();   
        }

        #region Form events

        /// <summary>
        /// Event method for Verification
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnExportC2V(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = "FV3ProductCode";
                dlg.Filter = "C2V | *.c2v";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    using (StreamWriter wrtr = File.CreateText(dlg.FileName))
                    {
                        // The key's license info text becomes the C2V contents; ProductFile is
                        // only updated after the file is created and written, so a failure there
                        // leaves the stored path unchanged.
                        wrtr.WriteLine(_crypto.SentinelKey.GetLicenseInfo());
                        _crypto.ProductFile = dlg.FileName;
                        // The box gets a version of the path fitted to its current font and width,
                        // while the full path stays on _crypto.
                        this._txtExportFile.Text = Program.GetCompactedString(_crypto.ProductFile, _txtExportFile.Font, _txtExportFile.Width);
                    }
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Event method for signature
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnImportV2C(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileName = "FV3ProductCode";
                dlg.Filter = "V2C | *.v2c";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _crypto.ActivationFile = dlg.FileName;
                    // Setting this text raises OnTextChanged, which enables the Activate button.
                    this._txtImportFile.Text = Program.GetCompactedString(_crypto.ActivationFile, _txtImportFile.Font, _txtImportFile.Width);
                }
            }
        }

        /// <summary>
        /// Event method to handle activation..
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnActivate(object sender, EventArgs e)
        {
            // Returns silently when no V2C file was chosen or the chosen file no longer exists;
            // File.Exists yields false for a null path.
            if (File.Exists(_crypto.ActivationFile) == false)
                return;

            using (FileStream inFile = File.OpenRead(_crypto.ActivationFile))
            {
                TextReader rdr = new StreamReader(inFile);
                string error;

                // The whole V2C text goes to the key in one call; on failure, error carries the
                // code shown in the message.
                if (_crypto.SentinelKey.SetLicenseInfo(rdr.ReadToEnd(), out error))
                {
                    TalrenixMsgBox.Show("Thank you for activating your Terminal Validation module! Please restart " + Application.ProductName,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    TalrenixMsgBox.Show("Sorry, failed to activate your Terminal Validation module!" + Environment.NewLine + "HASP error code: " + error,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Event method for dialog resize
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnResize(object sender, EventArgs e)
        {
            // Recomputes from the stored full paths rather than the box text, because the
            // displayed text is already shortened and would lose characters again.
            _txtExportFile.Text = Program.GetCompactedString(_crypto.ProductFile, _txtExportFile.Font, _txtExportFile.Width);
            _txtImportFile.Text = Program.GetCompactedString(_crypto.ActivationFile, _txtImportFile.Font, _txtImportFile.Width);
        }

        /// <summary>
        /// Event method called when the text changed, then update the enabled state of the button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnTextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box != null)
            {
                // Only the import box is wired to this handler, so Activate is enabled whenever a
                // V2C path is displayed and disabled when its text is empty.
                this._cmdActivate.Enabled =  (box.Text.Length > 0);
            }
        }

        #endregion
    }
}
