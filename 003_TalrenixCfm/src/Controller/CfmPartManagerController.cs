/*
 * Moves part-number profiles between a local folder of ".settings" files and the connected
 * device's part table, and chooses which stored part a channel runs. The constructor binds two
 * in-memory lists to the two list boxes through BindingSources and wires buttons and model events
 * to handlers. Connection changes go through SetControls, which enables buttons and, when
 * connected, clicks Refresh. OnRefresh issues the device reads, and a one-second timer then
 * rebuilds the remote list from _model.CfmPartNumberList. Export sends selected local files to the
 * device, Import saves selected device parts as new local files, and Load/Delete act on the remote
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controller
{
    public class CfmPartManagerController
    {
        /// <summary>
        /// channelIndex is zero-based. profilePath is the folder scanned for ".settings" files and
        /// the folder that imported files are written to.
        /// </summary>
        public CfmPartManagerController(Control parent, CfmDeviceModel model, int channelIndex, string profilePath)
        {
            // Must run before any control is touched, because none of the control fields below is
            // assigned anywhere else in this class.
            ReflectionCache.SetFields(this, parent);

            _model = model;
            _parent = parent;
            _defaultProfilePath = profilePath;

            // Both binding sources get their lists here, before PopulateFileList and
            // OnRefreshTimer hand the sources to the list boxes. The lists are later changed in
            // place and pushed to the UI with ResetBindings.
            _bindLocalSource.DataSource = _listLocalFiles;
            _bindRemoteSource.DataSource = _listPartNumbers;

            PopulateFileList(profilePath, ".settings");

            // A negative index falls back to 0, so -1 becomes channel 0. The index is used as-is
            // for Channels[...] and as channelIndex + 1 in OnExport.
            if (channelIndex < 0)
            {
                channelIndex = 0;
            }
            _channelIndex = channelIndex;
            _cmdDeletePart.Click += OnDeletePart;
            _cmdLoadPart.Click += OnLoadPart;
            _cmdRefresh.Click += OnRefresh;
            _cmdImport.Click += OnImport;
            _cmdExport.Click += OnExport;
            _lstLocalFiles.SelectedIndexChanged += OnLocalFileSelectionChanged;
            _lstRemoteFiles.SelectedIndexChanged += OnRemoteFileSelectionChanged;
            // SetControls posts its work to the parent's UI thread with BeginInvoke, so this
            // handler never touches controls itself.
            _model.ConnectionStateChanged += OnConnectionStateChanged;
            _lblCfmName.Text = model.Channels[channelIndex].Registry.Name;

            // If the parent's handle is not created yet, SetControls does nothing, and the buttons
            // keep their designer state until the next connection change.
            bool connected = _model.Connected;
            SetControls(connected);
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Import copies remote parts to local files, so it depends on the remote selection; the
        /// handler below mirrors this for Export and the local list.
        /// </summary>
        private void OnRemoteFileSelectionChanged(object sender, EventArgs e)
        {
            ListBox lstBox = sender as ListBox;
            _cmdImport.Enabled = lstBox != null && lstBox.SelectedItem != null && _model.Connected;
        }
        private void OnLocalFileSelectionChanged(object sender, EventArgs e)
        {
            ListBox lstBox = sender as ListBox;
            _cmdExport.Enabled = lstBox != null && lstBox.SelectedItem != null && _model.Connected;
        }
        /// <summary>
        /// Senders that are not a CfmDeviceModel are ignored, and the event args are not used.
        /// </summary>
        private void OnConnectionStateChanged(object sender, ConnectionStateEventArgs value)
        {
            CfmDeviceModel model = sender as CfmDeviceModel;
            if (model != null)
            {
                SetControls(model.Connected);
            }
        }
        /// <summary>
        /// The work is queued rather than run inline: BeginInvoke returns at once and the lambda
        /// runs later on the UI thread. Nothing happens when the parent has no window handle.
        /// </summary>
        private void SetControls(bool connected)
        {
            if (_parent.IsHandleCreated)
            {
                _parent.BeginInvoke((MethodInvoker) (() =>
                {
                    _cmdDeletePart.Enabled = connected;
                    _cmdLoadPart.Enabled = connected;
                    _cmdRefresh.Enabled = connected;
                    // Import and Export also need a selection in their source list, which matches
                    // the selection-changed handlers above.
                    _cmdImport.Enabled = connected && _lstRemoteFiles.Items.Count > 0 && _lstRemoteFiles.SelectedItem != null;
                    _cmdExport.Enabled = connected && _lstLocalFiles.Items.Count > 0 && _lstLocalFiles.SelectedItem != null;
                    if (connected)
                    {
                        // Refresh was enabled just above, and Button.PerformClick does nothing for
                        // a button that cannot be selected, so that order is needed for the
                        // automatic refresh on connect.
                        _cmdRefresh.PerformClick();
                    }
                    else
                    {
                        // The updating label is normally cleared by OnRefreshTimer, but after a
                        // disconnect it is hidden here.
                        _lblUpdating.Visible = false;
                    }
                }));
            }
        }

        /// <summary>
        /// Rebuilds _listLocalFiles from the files in filePath that match "*" + extFilter; for
        /// example, ".settings" gives the pattern "*.settings". A call from another thread
        /// re-enters through BeginInvoke on the UI thread.
        /// </summary>
        private void PopulateFileList(string filePath, string extFilter)
        {
            if (_parent.InvokeRequired)
            {
                _parent.BeginInvoke((MethodInvoker) (() => PopulateFileList(filePath, extFilter)));
            }
            else
            {
                // A null or empty path leaves the current list untouched.
                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }
                // Clearing first keeps repeated calls from adding duplicate entries.
                _listLocalFiles.Clear();
                // A missing folder is created, so a new profile path starts as an empty list
                // rather than an error.
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                if (Directory.Exists(filePath))
                {
                    string[] files = Directory.GetFiles(filePath, "*" + extFilter);
                    foreach (string file in files)
                    {
                        FileList fileItem = new FileList(file);
                        _listLocalFiles.Add(fileItem);
                    }

                    // Sorted is set before DataSource because WinForms throws if Sorted is
                    // switched on while a DataSource is assigned. On later calls Sorted is already
                    // true, so the setter does nothing.
                    _lstLocalFiles.Sorted = true;
                    _lstLocalFiles.DataSource = _bindLocalSource;
                    // These member names must match FileList properties; ProfilePath is the full
                    // path that OnExport reads.
                    _lstLocalFiles.DisplayMember = "ProfileName";
                    _lstLocalFiles.ValueMember = "ProfilePath";
                }
                else
                {
                    CfmMessages.FileNotFound(filePath);
                }
            }
        }

        /// <summary>
        /// Writes each selected local profile to the device for channel _channelIndex + 1, then
        /// refreshes the remote list. Does nothing when disconnected.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            // Stays null unless at least one profile was sent, and that is how the summary message
            // and refresh below are skipped when nothing was written.
            AutoProfiler.LoadProfileError? error = null;
            if (_model.Connected)
            {
                // The table is treated as holding 20 parts, and a full table, or one the selection
                // would overflow, is refused before anything is sent. Example: 18 remote parts
                // plus 3 selected files gives 21 and is refused; 18 plus 2 gives 20 and goes
                // ahead.
                if (_lstRemoteFiles.Items.Count == 20)
                {
                    CfmMessages.PartNumberTableInSufficientSpace();
                    return;
                }
                if (_lstRemoteFiles.Items.Count + _lstLocalFiles.SelectedItems.Count > 20)
                {
                    CfmMessages.PartNumberTableInSufficientSpace();
                    return;
                }
                _parent.Cursor = Cursors.WaitCursor;
                bool result = true;
                // Null entries and files that no longer exist are skipped without a message.
                foreach (FileList fileItem in _lstLocalFiles.SelectedItems)
                {
                    if (fileItem != null && File.Exists(fileItem.ProfilePath))
                    {
                        ProcessError commsError;
                        // Yes sends the file. No skips it when several files are selected but ends
                        // the export when only one is. Cancel always ends it, leaving earlier
                        // files already written, with no summary message or refresh.
                        DialogResult verifyUser = _model.VerifyDeleteCfmPartNumber(fileItem.ProfilePath, out commsError);
                        if (verifyUser == DialogResult.Yes)
                        {
                            error = AutoProfiler.LoadProfile(fileItem.ProfilePath, _model, _channelIndex + 1, false, true, false);
                            if (error != AutoProfiler.LoadProfileError.None)
                            {
                                // A single failure turns the summary into CannotWriteProfile even
                                // when other files succeeded.
                                result = false;
                            }
                        }
                        else if ((verifyUser == DialogResult.No && _lstLocalFiles.SelectedItems.Count == 1)
                                 || verifyUser == DialogResult.Cancel)
                        {
                            _parent.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }

                if (error.HasValue)
                {
                    if (result)
                    {
                        CfmMessages.ProfileWritten();
                    }
                    else
                    {
                        CfmMessages.CannotWriteProfile();
                    }
                    // Blocks the UI thread for 500 ms before the refresh reads the device table
                    // again.
                    Thread.Sleep(500);
                    _cmdRefresh.PerformClick();
                }
                _parent.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads each selected remote part from the device and saves it as a new ".settings" file
        /// in _defaultProfilePath.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            if (_model.Connected)
            {
                string suffix = Interaction.InputBox(CfmOps.RM.GetString("msg_EnterFileSuffix") + ": ", Application.ProductName);
                // A blank or cancelled prompt means no suffix; otherwise the suffix is joined with
                // a hyphen. Example: part "PN7 " with input "A" becomes "PN7-A.settings" before
                // CreateDuplicateNames picks the final name.
                if (string.IsNullOrWhiteSpace(suffix))
                {
                    suffix = "";
                }
                else
                {
                    suffix = "-" + suffix;
                }

                string fileName = null;
                _parent.Cursor = Cursors.WaitCursor;
                bool result = true;

                try
                {
                    foreach (ICfmPartManager item in _lstRemoteFiles.SelectedItems)
                    {
                        if (item != null)
                        {
                            ProcessError error;
                            // ReadSpecific is called with the item's ProfileIndex, and its return
                            // value is only checked for null before the library reads below.
                            var partnumbers = _model.RemoteCfmReadPartNumbers(PMCommand.ReadSpecific, out error, 1, item.ProfileIndex);
                            if (partnumbers != null)
                            {
                                List<IChannelSettings> channelSettingList = new List<IChannelSettings>();
                                // Library channel 1 is always read; when MultiRefMode is nonzero,
                                // channels 2 through MultiRefChannels follow. For example,
                                // MultiRefChannels 3 reads channels 1, 2 and 3. A missing channel
                                // sets result to false, and the file is not saved.
                                IChannelSettings cs = _model.RemoteCfmReadFromLibrary(1);
                                if (cs != null)
                                {
                                    channelSettingList.Add(cs);
                                    if (cs.MultiRefMode != 0)
                                    {
                                        int multiRefChannels = cs.MultiRefChannels;
                                        for (int i = 2; i <= multiRefChannels; i++)
                                        {
                                            cs = _model.RemoteCfmReadFromLibrary(i);
                                            if (cs != null)
                                            {
                                                channelSettingList.Add(cs);
                                            }
                                            else
                                            {
                                                result = false;
                                            }
                                        }
                                    }
                                    if (result)
                                    {
                                        IChannelSettings[] channelSettings = channelSettingList.ToArray();
                                        // Builds the trimmed name plus suffix plus extension;
                                        // CreateDuplicateNames returns the path to write through
                                        // fileName.
                                        CfmFiles.CreateDuplicateNames(string.Format("{0}{1}{2}", item.ProfileName.Trim(), suffix, ".settings"), _defaultProfilePath, out fileName, false);
                                        result = CfmFiles.SaveSettings(fileName, _model.ProductID, null, channelSettings, null, new VersionInfo());
                                        if (result && !string.IsNullOrEmpty(fileName))
                                        {
                                            FileList fileItem = new FileList(fileName);
                                            // The new file is added only to the backing list, and
                                            // the list box shows it after ResetBindings below.
                                            _listLocalFiles.Add(fileItem);
                                        }
                                    }
                                    else
                                    {
                                        CfmMessages.FileSaveError();
                                    }
                                }
                                else
                                {
                                    CfmMessages.FileSaveError();
                                }
                            }
                            else
                            {
                                CfmMessages.FileSaveError();
                            }
                        }
                    }
                    // Passing true signals a possible metadata change as well as item changes.
                    _bindLocalSource.ResetBindings(true);
                    if (result)
                    {
                        CfmMessages.SettingsSaved();
                    }
                    else
                    {
                        CfmMessages.FileSaveError();
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the remaining items, and the cursor is still reset below.
                    CfmMessages.ExceptionError(ex, "OnImport");
                }
                _parent.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Set to a new timer on each successful refresh. OnRefreshTimer disposes the timer that
        /// raised it, which is not necessarily this field's current value.
        /// </summary>
        private System.Windows.Forms.Timer _refreshTimer;

        /// <summary>
        /// Reads the current part of each channel, then asks the device for its full part table.
        /// OnRefreshTimer fills the list box one second later from _model.CfmPartNumberList.
        /// </summary>
        private void OnRefresh(object sender, EventArgs e)
        {
            if (_model.Connected)
            {
                _parent.Cursor = Cursors.WaitCursor;
                // Unbinding here lets OnRefreshTimer set Sorted again, and it leaves the list
                // empty while the read is pending.
                _lstRemoteFiles.DataSource = null;
                // hideChannel is true for hardware with more than one channel, and it makes the
                // second-channel panel visible.
                bool hideChannel = _model.Memory.DeviceSettings != null && _model.Memory.DeviceSettings.HardwareChannels > 1;
                _panel2.Visible = hideChannel;
                ProcessError error;
                ICfmPartManager pn;
                pn = _model.RemoteCfmReadPartNumbers(PMCommand.ReadCurrent, out error, 1);
                // A blank name, or one containing "<NONE>", shows the localized no-current-profile
                // text. A comms error shows FailedUpdate and keeps the old label.
                if (pn != null && !string.IsNullOrWhiteSpace(pn.ProfileName) 
                    && pn.ProfileName.IndexOf("<NONE>") == -1 
                    && error == ProcessError.None)
                {
                    _lblCurPart1.Text = pn.ProfileName.Trim();
                }
                else if (error == ProcessError.None)
                {
                    _lblCurPart1.Text = CfmOps.RM.GetString("status_CurrentProfileNone");
                }
                else
                {
                    CfmMessages.FailedUpdate();
                }

                // Channel 2 is read only on multi-channel hardware whose model also reports more
                // than one channel.
                if (hideChannel && _model.ChannelCount > 1)
                {
                    pn = _model.RemoteCfmReadPartNumbers(PMCommand.ReadCurrent, out error, 2);
                    if (pn != null && !string.IsNullOrWhiteSpace(pn.ProfileName) 
                        && pn.ProfileName.IndexOf("<NONE>") == -1 
                        && error == ProcessError.None)
                    {
                        _lblCurPart2.Text = pn.ProfileName.Trim();
                    }
                    else if (error == ProcessError.None)
                    {
                        _lblCurPart2.Text = CfmOps.RM.GetString("status_CurrentProfileNone");
                    }
                    else
                    {
                        CfmMessages.FailedUpdate();
                    }
                }

                // The returned part is not used; only the error decides whether the delayed list
                // rebuild is scheduled.
                pn = _model.RemoteCfmReadPartNumbers(PMCommand.ReadAll, out error);
                if (error == ProcessError.None)
                {
                    _lblUpdating.Visible = true;
                    // A Windows Forms timer ticks on the UI thread, so OnRefreshTimer can update
                    // controls directly.
                    _refreshTimer = new System.Windows.Forms.Timer();
                    _refreshTimer.Interval = 1000;
                    _refreshTimer.Tick += OnRefreshTimer;                    
                    _refreshTimer.Start();
                }
                else if (error != ProcessError.None)
                {
                    CfmMessages.FailedUpdate();
                }
            }
        }
       
        /// <summary>
        /// Runs once per refresh: the handler detaches, stops and disposes its own timer before
        /// rebuilding the remote list.
        /// </summary>
        private void OnRefreshTimer(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            if (timer != null)
            {
                timer.Tick -= OnRefreshTimer;
                timer.Stop();
                timer.Dispose();
                _lblUpdating.Visible = false;
                _listPartNumbers.Clear();
                foreach (var pn in _model.CfmPartNumberList)
                {
                    // Entries with ProfileIndex 255, or any name containing "NONE", are left out,
                    // so the count label only counts the parts that are listed.
                    if (pn.ProfileIndex != 255 && !pn.ProfileName.Contains("NONE"))
                    {
                        _listPartNumbers.Add(pn);
                    }
                }
                // Allowed here because OnRefresh cleared DataSource.
                _lstRemoteFiles.Sorted = true;
                _lstRemoteFiles.DataSource = _bindRemoteSource;
                _lstRemoteFiles.DisplayMember = "ProfileName";
                _lstRemoteFiles.ValueMember = "ProfileIndex";
                _lblRemoteFiles.Text = string.Format("{0}: {1}", CfmOps.RM.GetString("prt_RemoteParts"),
                    _listPartNumbers.Count);
                // Restores the cursor that OnRefresh set.
                _parent.Cursor = Cursors.Default;            
            }
        }


        /// <summary>
        /// Makes the selected remote part the active part on a channel; single-channel hardware
        /// always uses channel 1.
        /// </summary>
        private void OnLoadPart(object sender, EventArgs e)
        {
            if (_model.Connected && _lstRemoteFiles.SelectedItem != null)
            {
                ICfmPartManager pItem = (ICfmPartManager)_lstRemoteFiles.SelectedItem;
                int channel;
                string chStr = "1";
                bool hasMultipleChannels = _model.Memory.DeviceSettings != null && _model.Memory.DeviceSettings.HardwareChannels > 1;

                if (hasMultipleChannels)
                {
                    chStr = Interaction.InputBox(CfmOps.RM.GetString("msg_EnterChannelNumber") + ": " + pItem.ProfileName.Trim(), Application.ProductName, "1");

                    // InputBox returns an empty string when cancelled, and that ends the operation
                    // without a message.
                    if (string.IsNullOrEmpty(chStr))
                    {
                        return;
                    }
                }
                if (int.TryParse(chStr, out channel))
                {
                    // The channel is one-based. With two channels, "2" selects Channels[1] and the
                    // second label, while 0 or 3 gives InvalidNumber.
                    if (channel >= 1 && channel <= _model.Channels.Count)
                    {
                        ProcessError error;
                        var result = _model.RemoteCfmSetPartNumber(pItem.ProfileIndex, channel, out error);
                        if (result != null && error == ProcessError.None)
                        {
                            // The channel's ProfilePath is cleared both on success and when the
                            // device reports no part.
                            _model.Channels[channel - 1].Registry.ProfilePath = "";
                            if (hasMultipleChannels && channel > 1)
                            {
                                _lblCurPart2.Text = result.ProfileName.Trim();
                            }
                            else
                            {
                                _lblCurPart1.Text = result.ProfileName.Trim();
                            }
                            CfmMessages.ProfileWritten();
                            // If no local file named after the part exists, the user is offered a
                            // copy. PerformClick then runs OnImport on the current remote
                            // selection, including its suffix prompt.
                            if (!File.Exists(Path.Combine(_defaultProfilePath, result.ProfileName.Trim() + ".settings")))
                            {
                                if (CfmMessages.CopyToForceView() == DialogResult.Yes)
                                {
                                    _cmdImport.PerformClick();
                                }
                            }
                        }
                        else
                        {
                            // A null result without a comms error means the channel now has no
                            // part.
                            if (error == ProcessError.None)
                            {
                                _model.Channels[channel - 1].Registry.ProfilePath = "";
                                if (hasMultipleChannels && channel > 1)
                                {
                                    _lblCurPart2.Text = CfmOps.RM.GetString("status_CurrentProfileNone");
                                }
                                else
                                {
                                    _lblCurPart1.Text = CfmOps.RM.GetString("status_CurrentProfileNone");
                                }
                            }
                            else
                            {
                                CfmMessages.FailedUpdate();
                            }
                        }
                    }
                    else
                    {
                        CfmMessages.InvalidNumber();
                    }
                }
                else
                {
                    CfmMessages.InvalidNumber();
                }
            }
        }

        /// <summary>
        /// Deletes every selected remote part after confirmation; only a No answer cancels.
        /// </summary>
        private void OnDeletePart(object sender, EventArgs e)
        {
            if (_model.Connected)
            {
                if (_lstRemoteFiles.SelectedItems.Count > 0)
                {
                    if (CfmMessages.DeleteFiles() == DialogResult.No)
                    {
                        return;
                    }
                    _parent.Cursor = Cursors.WaitCursor;
                    // Connection polling is paused for the delete sequence and restarted
                    // afterwards, with 100 ms between commands.
                    _model.StopConnPolling();
                    ProcessError error;
                    foreach (ICfmPartManager pItem in _lstRemoteFiles.SelectedItems)
                    {
                        _model.RemoteCfmDeletePartNumber(pItem, out error);
                        if (error == ProcessError.None)
                        {
                            // Only parts the device confirms as deleted leave the list. The list
                            // box keeps showing them until ResetBindings, so SelectedItems is not
                            // changed while it is being enumerated.
                            _listPartNumbers.Remove(pItem);
                        }
                        Thread.Sleep(100);
                    }
                    _lblRemoteFiles.Text = string.Format("{0}: {1}", CfmOps.RM.GetString("prt_RemoteParts"), _listPartNumbers.Count);
                    // Passing false means only the items changed, not their metadata.
                    _bindRemoteSource.ResetBindings(false);
                    _parent.Cursor = Cursors.Default;
                    _model.StartConnPolling();
                    // Only Import is re-evaluated, since deletion can empty the remote selection;
                    // SetControls would also click Refresh.
                    _cmdImport.Enabled = _model.Connected && _lstRemoteFiles.Items.Count > 0 && _lstRemoteFiles.SelectedItem != null;
                }
            }
        }

        /// <summary>
        /// Only the form title uses cultureInfo; the other lookups use the resource manager's
        /// default. The button captions add fixed target names to the localized "copy to" text.
        /// </summary>
        private void Translate(ResourceManager rM, CultureInfo cultureInfo)
        {
            _parent.Text = rM.GetString("prt_CfmPartManager", cultureInfo);
            _lblCfmPartManager.Text = rM.GetString("prt_PartManagerFiles");
            _lblLeftTitle.Text = rM.GetString("prt_LocalParts");
            _lblLocalFiles.Text = rM.GetString("prt_LocalParts");
            _lblRemoteFiles.Text = rM.GetString("prt_RemoteParts");
            _lblPart1.Text = "CH1: " + rM.GetString("prt_CurrentPart");
            _lblPart2.Text = "CH2: " + rM.GetString("prt_CurrentPart");
            _lblUpdating.Text = rM.GetString("CO_Updating") + "...";
            _cmdImport.Text = rM.GetString("prt_CopyTo") +  " ForceView";
            _cmdExport.Text = rM.GetString("prt_CopyTo") + " " + "CFM";
            _cmdLoadPart.Text = rM.GetString("prt_LoadPart");
            _cmdRefresh.Text = rM.GetString("TCP_Refresh");
            _cmdClose.Text = rM.GetString("UM_Close");
            _cmdDeletePart.Text = rM.GetString("dialog_Delete");
        }

        #region Instance Variables
        private Label _lblUpdating, _lblCfmName;
        private Label _lblPart1, _lblPart2, _lblCurPart1, _lblCurPart2, _lblCfmPartManager, _lblLocalFiles;
        private Label _lblRemoteFiles;
        private Label _lblLeftTitle;
        private ListBox _lstLocalFiles, _lstRemoteFiles;
        private Button _cmdDeletePart, _cmdLoadPart, _cmdRefresh, _cmdImport, _cmdExport, _cmdClose;
        private Panel _panel1, _panel2;
        /// <summary>
        /// Owns the controls, and is used for BeginInvoke, handle checks, the wait cursor and the
        /// title.
        /// </summary>
        private Control _parent;

        private CfmDeviceModel _model;
        /// <summary>
        /// Wraps _listLocalFiles for _lstLocalFiles, whose items are FileList.
        /// </summary>
        private BindingSource _bindLocalSource = new BindingSource();
        /// <summary>
        /// Wraps _listPartNumbers for _lstRemoteFiles.
        /// </summary>
        private BindingSource _bindRemoteSource = new BindingSource();
        private List<FileList> _listLocalFiles = new List<FileList>();
        /// <summary>
        /// Filled only by OnRefreshTimer and trimmed by OnDeletePart.
        /// </summary>
        private List<ICfmPartManager> _listPartNumbers = new List<ICfmPartManager>();
        /// <summary>
        /// Local profile folder: scanned at startup, written by OnImport and checked by OnLoadPart.
        /// </summary>
        private string _defaultProfilePath;
        /// <summary>
        /// Zero-based and never negative.
        /// </summary>
        private int _channelIndex;
        #endregion
    }
}
