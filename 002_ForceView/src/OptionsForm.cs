/*
 * Runs the program options dialog: the constructor copies each value from Program.Settings into
 * its control, clamping or scaling where the control's range differs, and OnApply writes every
 * control back, saves, and updates the idle timer. The three folder paths live in private fields,
 * not in their read-only text boxes, which only show a compacted form recomputed on resize and
 * after each browse, with the full path as a hover tooltip. Two check boxes drive other controls
 * while the form is open. Translate replaces the designer captions with resource strings once,
 * from the constructor.
 */
using Talrenix.Utilities;
using System;
using System.Windows.Forms;

using System.Data;
using System.Text;

namespace ForceView
{
    public partial class OptionsForm : Form, ITranslatable
    {
        /// <summary>
        /// One tooltip instance is shared by all three path text boxes; each hover handler sets the
        /// text for its own box.
        /// </summary>
        private ToolTip _pathTip = new ToolTip();
        /// <summary>
        /// Multi-channel state as it was when the dialog opened, kept so OnApply can tell whether
        /// the user changed it and a restart is needed.
        /// </summary>
        private bool _initialMultiChannel;
        /// <summary>
        /// Full folder paths; the text boxes hold only a display form, so these fields are what
        /// OnApply saves and what the browse dialogs start from.
        /// </summary>
        private String _pathProfile;
        private String _pathLogFile;
        private String _pathAutoLogFile;
        
        public OptionsForm()
        {
            InitializeComponent();
            // The path boxes are anchored left and right, so their width changes with the form;
            // the Resize handler recomputes their shortened text for the new width.
            this.Resize += new EventHandler(OptionsForm_Resize);

            // The range must be set before Value is assigned below, because NumericUpDown rejects
            // a Value outside Minimum and Maximum with an exception.
            _numGrossChgLimits.Minimum = 5;
            _numGrossChgLimits.Maximum = 60;
        
            // keep the stored value within the allowed limits
            if (Program.Settings.UserGrossChgLimits < _numGrossChgLimits.Minimum)
            {
                // Clamping also rewrites the stored setting, so an out-of-range value such as 3
                // becomes 5 in Program.Settings even if the dialog is cancelled.
                Program.Settings.UserGrossChgLimits = (Int32)_numGrossChgLimits.Minimum;
            }
            else if (Program.Settings.UserGrossChgLimits > _numGrossChgLimits.Maximum)
            {
                Program.Settings.UserGrossChgLimits = (Int32)_numGrossChgLimits.Maximum;
            }

            _numGrossChgLimits.Value = Program.Settings.UserGrossChgLimits;
            _numDaysDelete.Value = Program.Settings.BackgroundLogHistorDays;

            _txtDefaultUnitName.Text = Program.Settings.DefaultUnitName;
            _initialMultiChannel = Program.Settings.MultiChannel;
            _chkSinglePopup.Checked = Program.Settings.SinglePopupWindow;
            _chkDisablePopup.Checked = Program.Settings.IsPopupDisabled;
            // The setting is held in milliseconds and the spinner shows seconds: 120000 ms
            // displays as 120. A stored value outside the spinner's 60–600 range would make this
            // assignment throw.
            _numAutoSignOut.Value = Program.Settings.AutoSignOutInterval / 1000;
            // The CheckedChanged handler is already attached by InitializeComponent, so setting
            // this to true here also disables the interval spinner.
            _chkDisableAutoSignOut.Checked = Program.Settings.IsAutoSignOutDisabled;
            _chkAutoPopup.Checked = Program.Settings.AutoStartupPopupMode;
            _chkHidePopupBorder.Checked = Program.Settings.HidePopupBorder;
            _chkHidePopupTol.Checked = Program.Settings.HidePopupTolerances;
            _chkMinimizeToTray.Checked = Program.Settings.MinimizeToSystemTray;
            // This runs after the minimize box is loaded on the line above; if it turns the box
            // on, its handler forces minimize-to-tray checked and disabled, overriding the stored
            // value.
            _chkStartInSystemTray.Checked = Program.Settings.StartInSystemTray;
            _chkPermissionToRestoreSysTray.Checked = Program.Settings.PermissionToRestoreSystemTray;

            _txtPopupHeight.Text = Program.Settings.SinglePopupWindowSize.Height.ToString();
            _txtPopupWidth.Text = Program.Settings.SinglePopupWindowSize.Width.ToString();
            _txtPopupLeft.Text = Program.Settings.SinglePopupWindowLocation.X.ToString();
            _txtPopupTop.Text = Program.Settings.SinglePopupWindowLocation.Y.ToString();
            // The spinner allows 25 to 100 and defaults to 100.
            _numOpacity.Value = (decimal)Program.Settings.PopupOpacity;

            // The multi-channel box is hidden, but its state still round-trips so OnApply writes
            // back the value it was loaded with unless code elsewhere changes it.
            _chkMultiChannel.Checked = _initialMultiChannel;

            // Called after all values are loaded; it only touches captions, not values.
            this.Translate(Program.RM, ResourceManager.CultureInfo);

            // set pathname tooltip features
            _pathTip.AutoPopDelay = 15000;
            _pathTip.InitialDelay = 500;
            _pathTip.ReshowDelay = 500;

            // construct profile path textbox
            _pathProfile = Program.Settings.ProfileFolder;
            // The box shows what GetCompactedString returns for the full path, the box's font and
            // its current width; the full path stays in _pathProfile.
            _txtProfDir.Text = Program.GetCompactedString(_pathProfile, _txtProfDir.Font, _txtProfDir.Width);
            _txtProfDir.MouseHover += new EventHandler(
                delegate(object a, EventArgs b)
                {
                    // The handler reads the field at hover time, so the tooltip shows a folder
                    // chosen later with Browse rather than the one loaded here.
                    _pathTip.SetToolTip(_txtProfDir, _pathProfile);
                });

            // construct log path textbox
            _pathLogFile = Program.Settings.LogFolderPath;
            _txtLogDir.Text = Program.GetCompactedString(_pathLogFile, _txtLogDir.Font, _txtLogDir.Width);
            _txtLogDir.MouseHover += new EventHandler(
                delegate(object a, EventArgs b)
                {
                    _pathTip.SetToolTip(_txtLogDir, _pathLogFile);
                });

            // construct Auto-Log path textbox
            _chkDisableAutoLog.Checked = Program.Settings.DisableAutoLog;
            _pathAutoLogFile = Program.Settings.AutoLogFolderPath;
            _txtAutoLogDir.Text = Program.GetCompactedString(_pathAutoLogFile, _txtAutoLogDir.Font, _txtAutoLogDir.Width);
            _txtAutoLogDir.MouseHover += new EventHandler(
                delegate(object a, EventArgs b)
                {
                    _pathTip.SetToolTip(_txtAutoLogDir, _pathAutoLogFile);
                });

        }

        /// <summary>
        /// Keeps the three displayed paths in step with the box widths; the stored full paths are
        /// not changed.
        /// </summary>
        private void OptionsForm_Resize(object sender, EventArgs e)
        {
            _txtProfDir.Text = Program.GetCompactedString(_pathProfile, _txtProfDir.Font, _txtProfDir.Width);
            _txtLogDir.Text = Program.GetCompactedString(_pathLogFile, _txtLogDir.Font, _txtLogDir.Width);
            _txtAutoLogDir.Text = Program.GetCompactedString(_pathAutoLogFile, _txtAutoLogDir.Font, _txtAutoLogDir.Width);
        }

        /// <summary>
        /// Apply is a DialogResult.OK button, so when the form is shown modally it closes after
        /// this handler runs; Cancel writes nothing back.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            // main menu mode options
            Program.Settings.DefaultUnitName = _txtDefaultUnitName.Text;
            Program.Settings.IsAutoSignOutDisabled = _chkDisableAutoSignOut.Checked;
            // Converts the spinner's seconds back to milliseconds: 90 becomes 90000.
            Program.Settings.AutoSignOutInterval = (int)(_numAutoSignOut.Value * 1000);
            Program.Settings.UserGrossChgLimits = (int)_numGrossChgLimits.Value;

            // retroactive deletion of background log files
            Program.Settings.BackgroundLogHistorDays = (int)_numDaysDelete.Value;

            // popup mode options
            Program.Settings.AutoStartupPopupMode = _chkAutoPopup.Checked;
            Program.Settings.MultiChannel = _chkMultiChannel.Checked;
            Program.Settings.SinglePopupWindow = _chkSinglePopup.Checked;
            Program.Settings.IsPopupDisabled = _chkDisablePopup.Checked;
            Program.Settings.HidePopupBorder = _chkHidePopupBorder.Checked;
            Program.Settings.HidePopupTolerances = _chkHidePopupTol.Checked;
            Program.Settings.PopupOpacity = (Double)_numOpacity.Value;

            // set all directory paths
            Program.Settings.ProfileFolder = _pathProfile;
            Program.Settings.LogFolderPath = _pathLogFile;
            Program.Settings.AutoLogFolderPath = _pathAutoLogFile;
            Program.Settings.DisableAutoLog = _chkDisableAutoLog.Checked;
            Program.Settings.MinimizeToSystemTray = _chkMinimizeToTray.Checked;
            Program.Settings.StartInSystemTray = _chkStartInSystemTray.Checked;
            Program.Settings.PermissionToRestoreSystemTray = _chkPermissionToRestoreSysTray.Checked;

            // popup mode window manager:
            Int32 h, w, t = 0, l = 0;
            // Size is updated only when both height and width parse as integers; if either fails,
            // for example width "abc", the previously stored size is kept unchanged.
            if (Int32.TryParse(_txtPopupHeight.Text, out h) && Int32.TryParse(_txtPopupWidth.Text, out w))
            {
                Program.Settings.SinglePopupWindowSize = new System.Drawing.Size(w, h);
            }
            // Location follows the same rule as size: both fields must parse or the stored
            // location is kept.
            if (Int32.TryParse(_txtPopupLeft.Text, out l) && Int32.TryParse(_txtPopupTop.Text, out t))
            {
                Program.Settings.SinglePopupWindowLocation = new System.Drawing.Point(l, t);
            }
            
            // save and reset timer to changed value:
            Program.Settings.Save();
            // The idle timer is given the new interval in milliseconds straight away, after the
            // settings have been saved.
            Program.IdleTimer.Interval = Program.Settings.AutoSignOutInterval;

            // check if multi-channel mode was changed
            if (_initialMultiChannel != Program.Settings.MultiChannel)
            {
                // let user know they need restart:
                System.Windows.Forms.MessageBox.Show("You must restart the application for this setting to take effect.", "ForceView 3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Implements ITranslatable: looks up each caption by key, appending punctuation such as
        /// ":" or " (%)" to some looked-up strings; only the form title and Apply caption pass the
        /// culture argument.
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this.Text = resources.GetString("UM_ProgramOptions", culture);

            _btnApply.Text = resources.GetString("PO_Apply", culture);
            _btnCancel.Text = resources.GetString("CP_Cancel");

            // main menu mode controls:
            _lblAutoSignout.Text = resources.GetString("PO_AutoSignOut");
            _lblDefaultUnitName.Text = resources.GetString("PO_DefaultUnitName");
            _lblAutoDelete.Text = resources.GetString("PO_DeleteAfterDays") + ":";
            _lblDays.Text = resources.GetString("PO_Days") + ".";
            
            // popup mode controls:
            _chkAutoPopup.Text = resources.GetString("PO_StartPopup");
            _chkMultiChannel.Text = resources.GetString("MDI_MultiChannel");
            _chkSinglePopup.Text = resources.GetString("PO_SinglePopup");
            _chkDisablePopup.Text = resources.GetString("PO_DisablePopup");
            _chkHidePopupBorder.Text = resources.GetString("PO_HidePopupBorder");
            _chkHidePopupTol.Text = resources.GetString("PO_HidePopupTolerances");
            _chkMinimizeToTray.Text = resources.GetString("PO_MinimizeSystemTray");
            _chkStartInSystemTray.Text = resources.GetString("PO_StartInSystemTray");
            _chkPermissionToRestoreSysTray.Text = resources.GetString("PO_PermRestoreSysTray");

            // auto sign out
            _chkDisableAutoSignOut.Text = resources.GetString("OP_DisableAutoSignOut");

            // popup size and position groupbox controls:
            _grpPopup.Text = resources.GetString("PO_PopSizePosition");
            _lblHeight.Text = resources.GetString("set_SA_Height");
            _lblWidth.Text = resources.GetString("PO_Width");
            _lblTop.Text = resources.GetString("PO_Top");
            _lblLeft.Text = resources.GetString("PO_Left");

            // additional options
            _lblGrossChgLimit.Text = resources.GetString("PO_GrossChgLimit");

            // persistence controls:
            _lblProfileLocation.Text = resources.GetString("PO_FolderLocation");
            _lblLogFileLocation.Text = resources.GetString("PO_LogFolderLocation");
            _btnBrowseProfPath.Text = resources.GetString("EX_Browse");
            _btnBrowseLogPath.Text = resources.GetString("EX_Browse");
            _btnBrowseAutoLogPath.Text = resources.GetString("EX_Browse");
            _lblPopupOpac.Text = resources.GetString("PO_PopupOpacity") + " (%)";
        }

        /// <summary>
        /// Acts only when the sender is a TextBox, putting the chosen folder straight into that
        /// box's text; a cancelled dialog leaves it unchanged.
        /// </summary>
        private void OnBrowseFolder(object sender, EventArgs e)
        {
            TextBox txtPath = sender as TextBox;
            if (txtPath != null)
            {
                using (FolderBrowserDialog dlgBrowse = new FolderBrowserDialog())
                {
                    if (dlgBrowse.ShowDialog() == DialogResult.OK)
                    {
                        txtPath.Text = dlgBrowse.SelectedPath;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Opens the folder dialog at the current profile path; on OK the field and the compacted
        /// display are both updated, but nothing is saved until OnApply.
        /// </summary>
        private void OnBrowseProfPath(object sender, EventArgs e)
        {
            Button bProf = sender as Button;
            if (bProf != null)
            {
                using (FolderBrowserDialog dlgBrowse = new FolderBrowserDialog())
                {
                    dlgBrowse.SelectedPath = _pathProfile;
                    if (dlgBrowse.ShowDialog() == DialogResult.OK)
                    {
                        _pathProfile = dlgBrowse.SelectedPath;
                        _txtProfDir.Text = Program.GetCompactedString(_pathProfile, _txtProfDir.Font, _txtProfDir.Width);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Same pattern as the profile browse, for the log folder field.
        /// </summary>
        private void OnBrowseLogPath(object sender, EventArgs e)
        {
            Button bLog = sender as Button;
            if (bLog != null)
            {
                using (FolderBrowserDialog dlgBrowse = new FolderBrowserDialog())
                {
                    dlgBrowse.SelectedPath = _pathLogFile;
                    if (dlgBrowse.ShowDialog() == DialogResult.OK)
                    {
                        _pathLogFile = dlgBrowse.SelectedPath;
                        _txtLogDir.Text = Program.GetCompactedString(_pathLogFile, _txtLogDir.Font, _txtLogDir.Width);    
                    }
                }
        }
            return;
    }

        /// <summary>
        /// While start-in-tray is checked, minimize-to-tray is forced on and locked; unchecking
        /// only unlocks it and leaves it checked.
        /// </summary>
        private void _chkStartInSystemTray_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (sender as CheckBox);
            if (c.Checked)
            {
                _chkMinimizeToTray.Checked = true;
                _chkMinimizeToTray.Enabled = false;
            }
            else
            {
                _chkMinimizeToTray.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Same pattern as the profile browse, for the auto-log folder field.
        /// </summary>
        private void OnBrowseAutoLogPath(object sender, EventArgs e)
        {
            Button bAuto = sender as Button;
            if (bAuto != null)
            {
                using (FolderBrowserDialog dlgBrowse = new FolderBrowserDialog())
                {
                    dlgBrowse.SelectedPath = _pathAutoLogFile;
                    if (dlgBrowse.ShowDialog() == DialogResult.OK)
                    {
                        _pathAutoLogFile = dlgBrowse.SelectedPath;
                        _txtAutoLogDir.Text = Program.GetCompactedString(_pathAutoLogFile, _txtAutoLogDir.Font, _txtAutoLogDir.Width);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Greys out the interval spinner while auto sign-out is disabled; the spinner's value is
        /// still saved by OnApply.
        /// </summary>
        private void OnAutoSignOutChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            if (box != null)
            {
                _numAutoSignOut.Enabled = !box.Checked;
            }
            return;
        }
    }
}
