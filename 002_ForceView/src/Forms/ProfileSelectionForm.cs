/*
 * Runs one dialog for a folder of profile files, shown in one of four modes (Load, Modify, Save,
 * Advanced). The ProfileMode chosen in the constructor decides which buttons show, how the list
 * can be selected and what Apply does. The local list is a BindingList bound to the ListBox, so
 * filling or appending to it updates the list on screen. In Advanced mode a second pane holds a
 * file explorer, and Export and Import copy files between the two folders, renaming on clashes.
 * The caller reads ProfilePath and DialogResult after the form closes: OK means save and apply (or
 * a profile already applied), Yes means save only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using ForceView.Properties;
using Microsoft.VisualBasic.FileIO;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace ForceView.Forms
{
    public partial class ProfileSelectionForm : Form, ITranslatable
    {
        #region Private fields

        private ProfileMode _profileMode;
        private string _defaultPath;
        private string _extFilter;
        private DeviceForm _parent;
        /// <summary>
        /// Scratch list used only inside OnImport; it is cleared and refilled on each import.
        /// </summary>
        private List<FileList> _remoteFileArray;
        /// <summary>
        /// Backing store of _lstProfileList; add or remove files here, not through the ListBox's
        /// Items.
        /// </summary>
        private BindingList<FileList> _localFileArray;
        /// <summary>
        /// Shows the full default path on hover, because _lblDefaultPath shows only a compacted
        /// version of it.
        /// </summary>
        private ToolTip _pathTip = new ToolTip();

        #endregion

        #region Public methods

        public string ProfileSeleced { get; set; }
        /// <summary>
        /// Set just before a successful close by OnApply or OnApplyProfile, so the caller can read
        /// it afterwards.
        /// </summary>
        public string ProfilePath { get; set; }

        public ProfileSelectionForm(Form parent, string extFilter, ProfileMode profileMode = ProfileMode.Load)
        {
            InitializeComponent();
            // Must run before PopulateLocalFileList, which adds to _localFileArray and would fail
            // on a null list.
            InitializeCustomComponents();
            
            _profileMode = profileMode;
            _parent      = parent as DeviceForm;
            StartPosition = FormStartPosition.CenterParent;

            if (Screen.PrimaryScreen.Bounds.Width > 1024) Font = new Font("Trebuchet MS", 11);

            // Passes extFilter straight in because _extFilter and _defaultPath are not yet
            // assigned at this point.
            PopulateLocalFileList(Program.Settings.ProfileFolder, extFilter);

            // Runs after PopulateLocalFileList on purpose: in Load mode this overrides the
            // count-based Enabled state, so Apply depends on whether the device is connected.
            if ((_parent != null) && (profileMode == ProfileMode.Load))
                _cmdApply.Enabled = _parent.CurrentModel.Connected;

            _cmdSave.Visible = profileMode == ProfileMode.Save;
            _txtProfileName.Visible = (profileMode == ProfileMode.Save);

            // Outside Save mode the name box is hidden, so the list grows into its space plus a
            // 7-pixel gap.
            if (profileMode != ProfileMode.Save) _lstProfileList.Height += _txtProfileName.Height + 7;
            
            _defaultPath = Program.Settings.ProfileFolder;
            _lblDefaultPath.Text = Program.GetCompactedString(_defaultPath, _lblDefaultPath.Font, _lblDefaultPath.Width);

            _extFilter = extFilter;

            _fileExplorer.ExtensionFilter = extFilter;
            _fileExplorer.FileSelected += OnExplorerFileSelected;

            // Needs _extFilter already set, because Translate calls _extFilter.ToLower() to choose
            // the window title. It also resets the name box to its "..." placeholder.
            Translate(Program.RM, ResourceManager.CultureInfo);

            _pathTip.AutoPopDelay = 15000;
            _pathTip.InitialDelay = 500;
            _pathTip.ReshowDelay = 500;

            _lblDefaultPath.MouseHover += (a, b) => _pathTip.SetToolTip(_lblDefaultPath, _defaultPath);
        }

        /// <summary>
        /// Handler for the explorer's FileSelected event; Delete and Import on the remote side are
        /// usable only while it reports a selection.
        /// </summary>
        private void OnExplorerFileSelected(object sender, Boolean isSelected)
        {
            _cmdDeleteRemote.Enabled = isSelected;
            _cmdImport.Enabled = isSelected;
        }

        private void InitializeCustomComponents()
        {
            InitializeBindingList();
            InitializeListBox();
        }

        private void InitializeBindingList()
        {
            _localFileArray = new BindingList<FileList>();
        }

        private void InitializeListBox()
        {
            _lstProfileList.DataSource = _localFileArray;
            _lstProfileList.DisplayMember = "ProfileName";
            _lstProfileList.Sorted = true;

            _remoteFileArray = new List<FileList>();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs after the constructor, so the mode-based Width and SelectionMode set here replace
        /// the designer values.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Advanced (the file manager) shows the folder tree its Import and Export work with.
            if (_profileMode == ProfileMode.Advanced)
            {
                _lstProfileList.SelectionMode = SelectionMode.MultiExtended;
                _spltContainer.Panel2Collapsed = false;
                Width = 950;
            }
            else
            {
                Width = 450;
                _lstProfileList.SelectionMode = SelectionMode.One;
                _spltContainer.Panel2Collapsed = true;
                _lblDefaultPath.Width = _lstProfileList.Width;
            }

            // Export and both Delete buttons appear only in Advanced mode, where Apply, having no
            // device window to load into, is hidden.
            _cmdExport.Visible = (_profileMode == ProfileMode.Advanced);
            _cmdDeleteLocal.Visible = (_profileMode == ProfileMode.Advanced);
            _cmdDeleteRemote.Visible = (_profileMode == ProfileMode.Advanced);
            _cmdApply.Visible = (_profileMode != ProfileMode.Advanced);

            if (_profileMode == ProfileMode.Save)
            {
                // In Save mode the caret starts in the name box with the placeholder selected, so
                // typing replaces it at once.
                ActiveControl = _txtProfileName;
                _txtProfileName.SelectAll();
            }

            // On screens 768 pixels high or less the dialog is maximized instead of using the
            // fixed widths above.
            if (Screen.PrimaryScreen.Bounds.Height <= 768)
                WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Rebuilds the local list from disk. It creates the folder if it is missing, so a new
        /// profile folder shows as an empty list. With extFilter ".settings" the search pattern is
        /// "*.settings".
        /// </summary>
        private void PopulateLocalFileList(string filePath, string extFilter)
        {
            if (String.IsNullOrEmpty(filePath)) return;

            _localFileArray.Clear();

            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);

            if (Directory.Exists(filePath))
            {
                foreach (var file in Directory.GetFiles(filePath, "*" + extFilter))
                {
                    var fileIndex = new FileList(file);
                    _localFileArray.Add(fileIndex);
                }

                // In Save mode Apply depends on the typed name, not on how many files exist, so
                // the count is ignored there.
                if (_profileMode != ProfileMode.Save)
                    _cmdApply.Enabled = _localFileArray.Count > 0;

                _cmdDeleteLocal.Enabled = _localFileArray.Count > 0;
            }
            else
            {
                CfmMessages.FileNotFound(filePath);
            }
        }

        /// <summary>
        /// Copies each selected local file into the explorer's current folder without overwriting.
        /// If Alpha.settings is already there, the copy becomes Alpha - Copy (1).settings, then
        /// (2), and so on. The name base comes from item.ProfileName. Any exception ends the loop
        /// silently, and the cursor is reset either way.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                int ii = 0;
                var localFiles = new String[_lstProfileList.SelectedItems.Count];

                foreach (FileList item in _lstProfileList.SelectedItems)
                {
                    string fileName = Path.GetFileName(item.ProfilePath);
                    string saveFilePath = Path.Combine(_fileExplorer.SelectedPath, fileName);
                   
                    int dupNameCtr = 0;
                    while (File.Exists(saveFilePath))
                    {
                        dupNameCtr++;

                        string dupName = item.ProfileName;
                        dupName += " - Copy (" + dupNameCtr.ToString() + ")" + Path.GetExtension(fileName);
                        saveFilePath = Path.Combine(_fileExplorer.SelectedPath, dupName);
                    }
                    
                    File.Copy(item.ProfilePath, saveFilePath, true);
                    // Names without extension are collected so the explorer can highlight the new
                    // copies after its refresh.
                    localFiles[ii++] = Path.GetFileNameWithoutExtension(saveFilePath);
                }

                _fileExplorer.RefreshSelFolder();
                _fileExplorer.HighlightSelectedFile(localFiles);
            }
            catch { }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies the explorer's selected files into _defaultPath, using the same " - Copy (n)"
        /// renaming as export. Only files whose extension matches _extFilter, ignoring case, are
        /// copied. Each copy is appended to the bound list and then selected, and exceptions are
        /// swallowed.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                _lstProfileList.SelectedIndex = -1;
                _lstProfileList.ClearSelected();

                _remoteFileArray.Clear();

                String srcFilePath;

                foreach (var fileName in _fileExplorer.GetSelectedFiles())
                {
                    var fileIndex = new FileList(fileName);
                    _remoteFileArray.Add(fileIndex);
                }

                int ii = 0;
                // Sized for every selected remote file, though files skipped by the extension test
                // fill no slot.
                var localFiles = new FileList[_remoteFileArray.Count];

                foreach (var fileName in _remoteFileArray)
                {
                    var srcFileName = fileName.ProfileFile;
                    var srcFileExt  = Path.GetExtension(srcFileName);
                    
                    if (_extFilter.ToLower() == srcFileExt.ToLower())
                    {
                        // The source is rebuilt from the explorer's SelectedPath plus ProfileFile
                        // rather than taken from the selected entry directly.
                        srcFilePath = Path.Combine(_fileExplorer.SelectedPath, srcFileName);
                        
                        var destFilePath = Path.Combine(_defaultPath, srcFileName);
                        
                        int dupNameCtr = 0;
                        while (File.Exists(destFilePath))
                        {
                            dupNameCtr++;

                            var dupName = Path.GetFileNameWithoutExtension(srcFileName);
                            dupName += " - Copy (" + dupNameCtr.ToString() + ")" + srcFileExt;
                            destFilePath = Path.Combine(_defaultPath, dupName);
                        }

                        File.Copy(srcFilePath, destFilePath, true);
                        var index = new FileList(destFilePath);

                        _localFileArray.Add(index);
                        localFiles[ii++] = index;
                    }
                }

                HighlightSelectedFile(localFiles);
            }
            catch { }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the list selection, then selects the first list item whose ProfileFile equals
        /// each given entry's ProfileFile, in array order.
        /// </summary>
        internal void HighlightSelectedFile(FileList[] localFiles)
        {
            _lstProfileList.Focus();
            _lstProfileList.ClearSelected();

            for (int ii = 0; ii < localFiles.Length; ii++)
            {
                foreach (FileList item in _lstProfileList.Items)
                {
                    if (localFiles[ii].ProfileFile.Equals(item.ProfileFile))
                    {
                        _lstProfileList.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Modify and Save go through the Apply button, so its enabled state and OnApply's checks
        /// still apply. PerformClick does nothing on a disabled or hidden button. Other modes
        /// except Load apply the selected profile directly, and in Load mode a double-click does
        /// nothing.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((_profileMode == ProfileMode.Modify) || (_profileMode == ProfileMode.Save))
                _cmdApply.PerformClick();
            else if (_profileMode != ProfileMode.Load)
                OnApplyProfile(sender, null);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))
            {
                if ((_profileMode == ProfileMode.Modify) || (_profileMode == ProfileMode.Save))
                    _cmdApply.PerformClick();
                else if (_profileMode != ProfileMode.Load)
                    OnApplyProfile(sender, null);
            }
        }

        /// <summary>
        /// Loads the selected profile into the parent device window. Nothing happens unless a
        /// DeviceForm parent exists and its model is connected. Users without the Profiler right
        /// get an unauthorized message. The form closes with OK only when _parent.OnSettingsSave
        /// reports success; otherwise it stays open.
        /// </summary>
        private void OnApplyProfile(object sender, EventArgs e)
        {
            if (_parent == null || !_parent.CurrentModel.Connected) return;

            if (!Program.User.Profiler)
            {
                CfmMessages.Unauthorized(false);
                return;
            }
            
            // Set before the selection and file checks, so it stays true even when nothing is then
            // applied.
            Program.User.Learn = true;
            ListBox listBox = sender as ListBox;

            if (listBox != null)
            {
                var listItem = listBox.SelectedItem as FileList;

                if ((listItem != null) && File.Exists(listItem.ProfilePath))
                {
                    ProfilePath = listItem.ProfilePath;

                    if (_parent.OnSettingsSave(listItem.ProfilePath, false))
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else if (listItem != null)
                {
                    CfmMessages.FileNotFound(listItem.ProfilePath);
                }
            }
        }

        /// <summary>
        /// Handles both the Save and the Save and Apply buttons, which are told apart by their Tag.
        /// In Modify mode the selected profile's name is copied into the name box first, and
        /// without a selection nothing happens. The path is _defaultPath + name + _extFilter, so
        /// "Alpha" with ".settings" gives &lt;folder&gt;\Alpha.settings. Load and Advanced modes go
        /// to OnApplyProfile instead.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            var control = sender as Button;

            if (control == null) return;

            if (_profileMode == ProfileMode.Modify || _profileMode == ProfileMode.Save)
            {
                if (_profileMode == ProfileMode.Modify)
                {
                    var name = _lstProfileList.SelectedItem as FileList;

                    if (name != null)
                        _txtProfileName.Text = name.ProfileName;
                    else
                        return;
                }

                // Save-mode names are limited to 19 characters; a 20-character name shows the
                // message and keeps the form open.
                if ((_profileMode == ProfileMode.Save) && (_txtProfileName.Text.Length > 19))
                {
                    MessageBox.Show(Program.RM.GetString("msg_NameLengthExceeded") + " " + 19.ToString(), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The Save button's designer DialogResult is Cancel, and a button sets the
                    // form's DialogResult before its Click handlers run. Resetting it to None here
                    // keeps the dialog open.
                    DialogResult = DialogResult.None;
                    Cursor = Cursors.Default;
                    _txtProfileName.Focus();
                    _txtProfileName.SelectAll();
                    return;
                }

                var fileName = Path.Combine(_defaultPath, _txtProfileName.Text + _extFilter);

                ProfilePath = fileName;

                // The Tag decides the result: "SaveApply" gives OK, the Save button's "Save" gives
                // Yes, and that is how the caller tells save-and-apply from save-only.
                if ((string)control.Tag == "SaveApply")
                    DialogResult = DialogResult.OK;
                else
                    DialogResult = DialogResult.Yes;
               
                Close();
                Cursor = Cursors.Default;
            }
            else
            {
                OnApplyProfile(_lstProfileList, null);
            }
        }

        /// <summary>
        /// After confirmation, sends each selected file that still exists to the Recycle Bin. The
        /// first failure shows its message and stops the loop. The list is rebuilt from disk only
        /// after the loop, so SelectedItems is not changed while it is being enumerated.
        /// </summary>
        private void OnDeleteLocal(object sender, EventArgs e)
        {
            if (CfmMessages.DeleteFiles() == DialogResult.No)
                return;
            
            foreach (FileList item in _lstProfileList.SelectedItems)
            {
                if ((item != null) && File.Exists(item.ProfilePath))
                {
                    try
                    {
                        FileSystem.DeleteFile(item.ProfilePath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                    }
                    catch (Exception ex)
                    {
                        CfmMessages.CustomMessageBox(ex.Message, "OnDeleteRemote", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
            }

            PopulateLocalFileList(_defaultPath, _extFilter);
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Only ".machine" and ".settings" pick a title; any other filter keeps the title
            // already set.
            if (_extFilter.ToLower() == ".machine")
                Text = resources.GetString("PM_ConfigManager");
            else if (_extFilter.ToLower() == ".settings")
                Text = resources.GetString("PM_ProfileManager");

            switch (_profileMode)
            {
                case ProfileMode.Load:
                    _cmdApply.Text = resources.GetString("PO_Apply");
                    _cmdClose.Text = resources.GetString("CP_Cancel");
                    break;
                case ProfileMode.Modify:
                    _cmdApply.Text = resources.GetString("command_Profile");
                    _cmdClose.Text = resources.GetString("CP_Cancel");
                    break;
                case ProfileMode.Save:
                    _cmdSave.Text = resources.GetString("set_SaveConfig");
                    _cmdApply.Text = resources.GetString("dialog_SaveApply");
                    _cmdClose.Text = resources.GetString("CP_Cancel");
                    break;
                default:
                    _cmdApply.Text = resources.GetString("PO_Apply");
                    _cmdClose.Text = resources.GetString("UM_Close");
                    break;
            }

            _cmdDeleteLocal.Text = resources.GetString("dialog_Delete");
            _cmdDeleteRemote.Text = resources.GetString("dialog_Delete");
            _cmdExport.Text = resources.GetString("EX_Export");
            _cmdImport.Text = resources.GetString("PM_Import");
            _lblExport.Text = resources.GetString("PM_LocalFiles");
            _lblImport.Text = resources.GetString("PM_RemoteFiles");
            _lblPath.Text = resources.GetString("PM_DefaultProfilePath");
            _lblRemoteFiles.Text = resources.GetString("PM_ImportInstr");
            // The "..." suffix marks the placeholder, which OnProfileNameEnter and
            // OnProfileNameTextChanged look for.
            _txtProfileName.Text = resources.GetString("PM_TextHere") + "...";
        }

        /// <summary>
        /// Delete and Export follow whether anything is selected, and Apply does too except in Save
        /// mode. In Load mode Apply follows the parent's connection instead. The selected name is
        /// copied into the name box, so in Save mode picking an entry reuses that name.
        /// </summary>
        private void OnListSelectionChanged(object sender, EventArgs e)
        {
            ListBox control = sender as ListBox;

            if (control != null)
            {
                _cmdDeleteLocal.Enabled = control.SelectedIndices.Count > 0;
                _cmdExport.Enabled = _cmdDeleteLocal.Enabled;

                if (_profileMode != ProfileMode.Save)
                    _cmdApply.Enabled = _cmdDeleteLocal.Enabled;

                if (_profileMode == ProfileMode.Load)
                    _cmdApply.Enabled = _parent.CurrentModel.Connected;

                var name = control.SelectedItem as FileList;

                if (name != null)
                {
                    _txtProfileName.Text = name.ProfileName;
                    _txtProfileName.Focus();
                }
            }
        }

        private void OnProfileNameEnter(object sender, EventArgs e)
        {
            var control = sender as TextBox;

            // Any text containing "..." counts as the placeholder and is cleared on entry, even a
            // real name containing it.
            if (control != null)
                if (control.Text.Contains("..."))
                    control.Text = "";
        }

        private void OnProfileNameTextChanged(object sender, EventArgs e)
        {
            var control = sender as TextBox;

            // The Visible check limits this to Save mode; both save buttons need a non-empty name
            // without "...".
            if (control != null && control.Visible)
            {
                _cmdApply.Enabled = (control.Text.Length > 0) && (!control.Text.Contains("..."));
                _cmdSave.Enabled = _cmdApply.Enabled;
            }
        }

        private void OnProfileNameKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox)
            {
                if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))
                {
                    // Enter in the name box triggers Save and Apply, not Save, so it goes through
                    // OnApply's length check.
                    _cmdApply.PerformClick();
                }
            }
        }

        /// <summary>
        /// Wired to both the form and the label, but only a Label sender does anything. The
        /// anchored label resizes with the form and raises its own Resize, which re-compacts the
        /// path to the new width.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            var control = sender as Label;

            if (control != null && !String.IsNullOrEmpty(_defaultPath))
                control.Text = Program.GetCompactedString(_defaultPath, control.Font, control.Width);
        }

        /// <summary>
        /// Sends the explorer's selected files to the Recycle Bin after confirmation. As in
        /// OnDeleteLocal, the first failure shows its message and stops the loop. The explorer
        /// folder is then refreshed so deleted files disappear.
        /// </summary>
        private void OnDeleteRemote(object sender, EventArgs e)
        {
            if (CfmMessages.DeleteFiles() == DialogResult.No)
                return;

            foreach (var fileName in _fileExplorer.GetSelectedFiles())
            {
                if ((fileName != null) && File.Exists(fileName))
                {
                    try
                    {
                        FileSystem.DeleteFile(fileName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                    }
                    catch (Exception ex)
                    {
                        CfmMessages.CustomMessageBox(ex.Message, "OnDeleteRemote", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
            }

            _fileExplorer.RefreshSelFolder();
        }
        #endregion

    }
}
