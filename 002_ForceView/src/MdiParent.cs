/*
 * Hosts the main MDI window that owns all device windows and routes every top-level menu, toolbar
 * and status-strip action. Construction builds the controls, subscribes to license status changes
 * and fills the language menu; when first shown, the window sets the default account as the user
 * and opens device forms from queued socket relays or from registry entries set to auto-connect.
 * Menu handlers check a permission through Program.CheckAuthorization, then open a modal dialog or
 * a single-instance tool window held in a field that its Closed or Disposed handler clears.
 * Privileged items start hidden and appear only when the active device is connected at a minimum
 * protocol version and the signed-in account and password match. Closing runs authorization and a
 * log prompt before workers stop, children are disposed and settings are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ForceView.Activation;
using ForceView.Forms;
using Talrenix.Cfm.Calibration;
using Talrenix.Cfm.FeatureKeyControl;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.TerminalValidation;
using Talrenix.Communications;
using Talrenix.PcControls;
using Talrenix.Security.Sentinel;
using Talrenix.Utilities;
using QpmToCfm.Interface;

namespace ForceView
{
    /// <summary>
    /// The MdiParent form is the container form for all other Child Mdi Forms.  This is the main
    /// UI as the OverView form is only there for show and the device channel forms are tied to
    /// specific CFM devices and cannot stand alone.
    /// </summary>
    public class MdiParent : Form, ITranslatable
    {
        /// <summary>
        /// Single open command-tool window, or null. OnCfmCommand builds it for the active device's
        /// model and current channel number on first use; OnCfmCommandFormClosed disposes and
        /// clears it, so the next click binds a new window to whichever device is active then.
        /// </summary>
        CfmCommandForm _frmCfmCommand;

        /// <summary>
        /// Activation singleton fetched once in the constructor; its StatusChanged event drives
        /// IsSecurityKeyValid and the license menu items through OnLicenseStatusEventChanged.
        /// </summary>
        TalrenixActivation _activation;

        /// <summary>
        /// Counts double-clicks on the status strip for OnSecretDoubleClick; once it reaches 3 it
        /// is pulled back to 2, so every further double-click triggers the check again.
        /// </summary>
        int _secret;

        private IContainer components;

        #region Properties

        // Determine if the application is licensed to run the Supervisory/Administrator mode
        public Boolean IsSecurityKeyValid { get; set; }

        /// <summary>
        /// Null when no child is active or the active child is not a DeviceForm, such as the
        /// overview form, so callers test for null before use.
        /// </summary>
        DeviceForm ActiveDeviceForm
        {
            get { return ActiveMdiChild as DeviceForm; }
        }

        #endregion
        /// <summary>
        /// Initializes an instance of a MdiParent.
        /// </summary>
        public MdiParent()
        {
            // Must run first: every later statement in the constructor touches menu items that
            // this call creates.
            InitializeComponent();

            // Associate external class events with local handlers
            CfmOps.CallLogViewer += new CfmOps.OpenLogViewer(Program.OnCallLogViewer);

            // Calls the status handler directly, with the activation object as sender, so
            // IsSecurityKeyValid and the license menu reflect the current state before any event
            // fires; the window handle does not exist yet, so the handler's message box branch is
            // skipped here.
            _activation = TalrenixActivation.GetInst();
            OnLicenseStatusEventChanged(_activation, new EventArgs());
            // Subscribes afterwards so later license changes reach the same handler.
            EnableActivationKeyStatusChange();

            // Fills the Language menu before any TranslateTo call, which sets check marks by
            // comparing each item's Tag with the chosen culture.
            LoadLanguages();

            // Leaving this window resets the program's idle timer; OnFormClosing removes the same
            // handler again.
            Deactivate += Program.OnResetIdleTimer;
            // Re-activates the parent after every resize or move ends.
            ResizeEnd += (a,b) => { Activate(); };

            if (ForceViewRegistry.Interface)
            {
                // RefreshLabels re-posts itself through BeginInvoke when called off the UI thread,
                // so the profile event can be raised from any thread.
                Talrenix.Cfm.Interface.Interface.ProfileLoaded += (a, b) =>
                {
                    RefreshLabels();
                };

                // The interface is started only when a port is configured; an empty or null
                // setting leaves it stopped while the menu item stays.
                string port = Program.Settings.InterfacePort;
                if (!string.IsNullOrEmpty(port))
                    Talrenix.Cfm.Interface.Interface.Start(port);
            }
            else
            { // If the interface is not enabled, remove the interface tool.
                // Disposing the item also removes it from the Tools dropdown, so OnToolsInterface
                // cannot be reached in this mode.
                _tsToolsInterface.Dispose();
            }

            // Re-evaluated each time the Tools menu opens, so the auto tolerance item tracks the
            // active device's logging state.
            _tsTools.DropDownOpening += OnToolsMenuDropDownOpening;

            // Enable the Menu for PCM Validation
            _tsTermValidation.Visible = true;
            // Hidden until ShowQPMLinkCtrlPanel finds a matching device and account after sign-in.
            _tsQpmLinkDebugPanel.Visible = false;

            // ***** The following tools can be enabled if the device security is ON
            _tsFeatureKeyCtrl.Visible = false;
            _tsCfmCommand.Visible = false;
            // Calibrate and feature-key items start hidden; ShowCalibrateMenuItem and
            // ShowFeatureKeyMenuItem reveal them after sign-in when the device and account
            // qualify.
            _tsCalibrate.Visible = false;
            toolStripSeparator1.Visible = false;  // device control tools (feature key / cfm command / Calibrate )
           
        }
        /// <summary>
        /// Always removes the handler first, so calling this repeatedly never stacks subscriptions:
        /// with enable true exactly one remains, with false none remain.
        /// </summary>
        public void EnableActivationKeyStatusChange(Boolean enable = true)
        {
            _activation.StatusChanged -= OnLicenseStatusEventChanged;
            if (enable)
                _activation.StatusChanged += OnLicenseStatusEventChanged;
            else
                _activation.StatusChanged -= OnLicenseStatusEventChanged;
        }


        /// <summary>
        /// Function is called by the TalrenixActivation class license status event changed handler if sentinel
        /// validation status has changed. Determines if the driver is installed, if the sentinal key is
        /// attached to the system and whether the system has the proper feature required to run this
        /// module. 
        /// </summary>
        /// <param name="sender"> TalrenixActivation class</param>
        /// <param name="e"> event arguments</param>
        private void OnLicenseStatusEventChanged(object sender, EventArgs e)
        {
            Boolean isValid;
            // Any sender other than the activation object makes the handler do nothing.
            TalrenixActivation actKey = sender as TalrenixActivation;
            if (actKey != null)
            {
                // Both conditions are required: a key must be attached and it must carry this
                // product's feature code.
                isValid = actKey.IsSentinelKeyAttached() && actKey.HasFeature(ProductCode.FORCEVIEW);
                IsSecurityKeyValid = isValid;

                // This handler runs on every status change, so removing before adding keeps
                // exactly one Click handler on the activation menu item.
                _tsActivateLicense.Click -= OnActivateLicense;
                _tsActivateLicense.Click += OnActivateLicense;

                // ShowMenuValidationMenus marshals itself to the UI thread, so it can be called
                // from the event's thread.
                ShowMenuValidationMenus(isValid);

                // BeginInvoke needs a window handle, so during construction, before the handle
                // exists, the validation form update and the message box are skipped.
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        // An open validation form is locked down when the key is invalid and
                        // unlocked when valid; its IsSecurityKeyValid is only cleared here, never
                        // set back to true.
                        if (_formValidation != null)
                        {
                            if (!isValid) _formValidation.IsSecurityKeyValid = false;
                            _formValidation.SecurityKeyLockdown(!isValid);
                        }

                        // A detection message appears each time the status becomes valid while the
                        // window exists.
                        if (isValid)
                            MessageBox.Show("CrimpAbility " + Program.RM.GetString("tmv_LicKeyDetected") + "!",
                                "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }));
                }
            }  
        }

        /// <summary>
        /// Show or Hide License Menubar Item for Activation
        /// </summary>
        /// <param name="show"></param>
        private void ShowMenuValidationMenus(Boolean show = true)
        {
            // When called from another thread, the call is posted to the UI thread with the same
            // argument and this invocation returns; the posted call then finds InvokeRequired
            // false.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { ShowMenuValidationMenus(show); }));
                return;
            }

            _tsActivateLicense.Visible = show;
            _tsActivateSeparator.Visible = show;
        }

        /// <summary>
        /// Called after profile loads and option changes: each device form resynchronizes its tab
        /// names and every popup form repaints, marshalled to the UI thread like
        /// ShowMenuValidationMenus.
        /// </summary>
        internal void RefreshLabels()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { RefreshLabels(); }));
                return;
            }

            foreach (DeviceForm df in Program.GetAllDeviceForms())
                df.SynchronizeTabNames();

            foreach (Form form in Program.FindPopups())
                form.Refresh();
        }


        /// <summary>
        /// Event handler triggered when the form is about to close.
        /// <br/>
        /// If interop2 is not running, ask for authorization to shut down the application.
        /// <br/>
        /// Dispose the background worker.
        /// <br/>
        /// Save all the settings to the program's settings.
        /// </summary>
        /// <param name="sender">The form that called this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Stays true on the Interop2 path, where no authorization prompt is shown.
            bool isAuthorized = true;

            if (ForceViewRegistry.Interop2)
            {
                // In Interop2 mode a user close is cancelled unless exactly Ctrl and Alt are held;
                // Ctrl+Alt+Shift also cancels. Closes for other reasons, such as Windows shutting
                // down, fall through without any prompt.
                if (e.CloseReason == CloseReason.UserClosing && ModifierKeys != (Keys.Control | Keys.Alt))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                // Outside Interop2 the user must pass the connection permission check; a refusal
                // cancels the close below.
                isAuthorized = Program.CheckAuthorization(Program.User.Connection, false);
            }

            if (!isAuthorized)
            {
                e.Cancel = true;
                return;
            }

            // Returns true when the user cancels the log dialog, which also cancels the close;
            // nothing has been shut down yet at this point, so the application keeps running
            // unchanged.
            if (IsPromptToAppendLogs())
            {
                e.Cancel = true;
                return;
            }

            Program.EventLogWriter("ForceView3 shutdown");

            // Order matters here: the background worker and the port poller stop first, then the
            // children are disposed, then settings are saved.
            CfmOps.DisposeBackgroundWorker();
            PortPoller.Stop();

            // To fix a potential deadlock, each form's data logger must be disposed beforehand
            try
            {
                // Exceptions from a child's Dispose are swallowed so that the shutdown steps below
                // still run.
                foreach (Form form in MdiChildren)
                    form.Dispose();
            }
            catch
            { }

            // Runs after the children are gone; stores the current culture's LCID together with
            // all other settings.
            SaveSettings();

            Deactivate -= Program.OnResetIdleTimer;

            // Peer processes are told of the shutdown only in interop modes; Interop takes
            // precedence if both flags are set.
            if (ForceViewRegistry.Interop)
                Talrenix.Cfm.Interop.Interop.TriggerEvent(Talrenix.Cfm.Interop.EventCode.FORCEVIEW_SHUTDOWN);
            else if (ForceViewRegistry.Interop2)
                Talrenix.Cfm.Library.Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.FORCEVIEW_SHUTDOWN, "");
        }

        /// <summary>
        /// Returns true only when there was something to ask about and the user dismissed the
        /// dialog without OK; with no log paths configured no dialog appears and the close
        /// proceeds.
        /// </summary>
        bool IsPromptToAppendLogs()
        {
            bool isCancel = false;

            List<LogFileList> fileList = new List<LogFileList>();
            // This starting array is replaced per model; only fileList is read afterwards.
            LogFileList[] fileSelectList = new LogFileList[2];

            foreach (CfmDeviceModel model in Program.Models)
            {
                // Models whose device settings have not been read are skipped, since their channel
                // count is unknown.
                if (model.Memory.DeviceSettings == null)
                    continue;

                if (!string.IsNullOrWhiteSpace(model.Registry.LogPath))
                {
                    // One entry per hardware channel, so model.Channels must hold at least
                    // HardwareChannels items. Example: a two-channel model with a log path adds
                    // two entries that share its Id.
                    fileSelectList = new LogFileList[model.Memory.DeviceSettings.HardwareChannels];
                    for (int i = 0; i < model.Memory.DeviceSettings.HardwareChannels; i++)
                    {
                        fileSelectList[i] = new LogFileList(model.Registry.LogPath, model.Id,
                            model.Channels[i].Registry.Name);
                        fileList.Add(fileSelectList[i]);
                    }
                }
            }

            if (fileList.Count > 0)
            {
                using (FormLogAlert alert = new FormLogAlert(fileList))
                {
                    if (alert.ShowDialog() == DialogResult.OK)
                    {
                        var fileListBox = alert.GetFileCheckList();

                        foreach (CfmDeviceModel cfmModel in Program.Models)
                        {
                            // For each model the first list entry with its Id decides, then the
                            // loop breaks; with two channels on one model only the first channel's
                            // check state is used. An unchecked entry passes true as LogStop's
                            // first argument.
                            foreach (LogFileList flist in fileListBox.Items)
                            {
                                if (cfmModel.Id == flist.CfmModelID)
                                {
                                    cfmModel.LogStop(!flist.IsSelected, false);
                                    break;
                                }
                            }
                        }
                    }
                    else
                        isCancel = true;
                }
            }

            return isCancel;
        }

        /// <summary>
        /// Automatically starts the devices.
        /// <br/>
        /// Collects the socket relay connections (or, if there are none, the registered devices), and for each
        /// auto-connecting device initializes a model and adds its device form to the MdiWindow.
        /// <br/>
        /// Sets the window into "Maximized" view.
        /// </summary>
        public void AutoStartDevices()
        {
            // Holds device ids to start; relay connections get synthetic ids from 255 upward,
            // while registry devices keep their own ids below 255.
            List<int> ids = new List<int>();
            Queue<ConnectEventArgs> relayedList = new Queue<ConnectEventArgs>();
            int relayId = 255;

            // Example: two relay entries get ids 255 and 256 and are dequeued in that same order
            // below.
            foreach (ConnectEventArgs relayArgs in Program.SocketRelayAutoConnectList)
            {
                relayedList.Enqueue(relayArgs);
                ids.Add(relayId++);
            }

            // Registry devices are used only when no relay connection is queued; ids of 255 or
            // more are dropped so leftover relay registry entries are not started.
            if (relayedList.Count == 0)
            {
                ids.AddRange(CfmRegistry.GetDeviceIds());
                ids.RemoveAll(value => value >= 255);
            }

            foreach (int cntr in ids)
            {
                CfmRegistry reader = new CfmRegistry(cntr);
                // Reloads the stored settings for this id before its auto-connect flag is read.
                reader.Reload();

                // Relay ids always start; registry ids start only when auto-connect is enabled.
                if (cntr >= 255 || reader.AC.Enabled)
                {
                    CfmDeviceModel deviceModel = Program.InitializeNewModel(cntr);
                    // Copies the queued relay connection into the new model's registry, pairing
                    // ids and relay entries in enqueue order.
                    if (cntr >= 255 && relayedList.Count > 0)
                        XmlSettings.SetRegistry(deviceModel.Registry, relayedList.Dequeue());

                    DeviceForm child = Program.GenerateDeviceForm(deviceModel);
                    // Set before ShowNewForm so the form opens as a child of this window.
                    child.MdiParent = this;
                    ShowNewForm(deviceModel, child);
                }
            }

            // Passing through Normal makes the Maximized assignment an actual state change, so the
            // window is maximized again with its new children even if it already was.
            WindowState = FormWindowState.Normal;
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Runs once after the window first appears: resets to the default account, starts devices,
        /// lets the splash screen close and logs the startup.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            // Set default to operator, just in case a user remains signed in on close
            Program.User = Program.UserDatabase.GetUser("operator");

            AutoStartDevices();

            // The splash form is told to close itself on a timer only when one exists.
            if (Program.SplashForm != null)
                Program.SplashForm.StartTimerToDestruction();

            Program.EventLogWriter("ForceView3 startup completed.");

            // Disable minimize for the registered user mode
            MinimizeBox = !ForceViewRegistry.IsUserCaltavik();
        }

        /// <summary>
        /// Does nothing if polling already runs. The first start skips serial port detection; the
        /// flag is then turned on and CheckForChanges runs a pass that includes serial ports.
        /// </summary>
        public void InitPortPoller()
        {
            if (PortPoller.IsRunning == false)
            {
                PortPoller.PollInterval = 4000;

                // RUN 1 : Skip Serial Port Detection!
                PortPoller.CheckSerialPortAvailable = false;
                PortPoller.Start(0);

                // RUN 2 : Check for Serial Port detection!
                PortPoller.CheckSerialPortAvailable = true;
                PortPoller.CheckForChanges();
            }
        }

        /// <summary>
        /// One menu item per available culture, captioned with its native name; the culture object
        /// lives in Tag, where both the click handler and TranslateTo read it.
        /// </summary>
        private void LoadLanguages()
        {
            foreach (CultureInfo cultureInfo in Talrenix.Utilities.ResourceManager.GetCultures(Program.RM))
            {
                ToolStripMenuItem tsItem = new ToolStripMenuItem(cultureInfo.NativeName);
                tsItem.Tag = cultureInfo;
                tsItem.Click += delegate(object sender, EventArgs e)
                                    {
                                        CultureInfo culture = (sender as ToolStripMenuItem).Tag as CultureInfo;
                                        TranslateTo(culture);
                                    };

                _tsViewLanguage.DropDownItems.Add(tsItem);
            }
        }

        /// <summary>
        /// Reloads persisted settings, then applies the stored language, which SaveSettings writes
        /// as an LCID; an LCID with no matching culture makes GetCultureInfo throw.
        /// </summary>
        internal void LoadSettings()
        {
            // Refresh settings
            ForceView.Properties.Settings.Default.Reload();

            // Set language dictated by settings
            TranslateTo(CultureInfo.GetCultureInfo(Program.Settings.Language));
        }

        /// <summary>
        /// Persists the LCID of the culture currently set on the shared resource manager, so
        /// LoadSettings restores the same language.
        /// </summary>
        void SaveSettings()
        {
            // Update Language setting
            Program.Settings.Language = Talrenix.Utilities.ResourceManager.CultureInfo.LCID;

            // Save all settings
            Program.Settings.Save();
        }

        /// <summary>
        /// Checks exactly the menu item whose Tag equals culture and unchecks the other tagged
        /// items; items without a Tag keep their state. Then sets the shared culture and lets
        /// Program.Translate retranslate with it.
        /// </summary>
        internal void TranslateTo(CultureInfo culture)
        {
            // Check selected language
            foreach (var item in _tsViewLanguage.DropDownItems)
            {
                ToolStripMenuItem mItem = item as ToolStripMenuItem;
                if (mItem != null && mItem.Tag != null)
                    mItem.Checked = mItem.Tag.Equals(culture);
            }

            // Translate
            Talrenix.Utilities.ResourceManager.CultureInfo = culture;
            Program.Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        #region Tool Menu Events

        /// <summary>
        /// Event handler for the "Add Device" tool menu item.
        /// <br/>
        /// Checks if permissions to create new device, and if true:
        /// <br/>
        /// Initiates new model instance and new device form, with form set to mdiParent.
        /// </summary>
        /// <param name="sender">The form that called this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnAddDevice(object sender, EventArgs e)
        {
            // Needs the connection permission; without it nothing is created. The model is made
            // without an explicit id, unlike AutoStartDevices, which passes one.
            if (Program.CheckAuthorization(Program.User.Connection, false))
            {
                CfmDeviceModel model = Program.InitializeNewModel();

                DeviceForm child = Program.GenerateDeviceForm(model);
                child.MdiParent = this;
                ShowNewForm(model, child);
            }
        }

        /// <summary>
        /// Static function to show the new CFM device form.
        /// <br/>
        /// Shows device, prevents tab flicker in some cases when initializing COMS, and 
        /// uses existing settings to setup connection and autolog if they are valid.
        /// <br/>
        /// Otherwise, puts channels in offline mode.
        /// </summary>
        /// <param name="model">CFM model to initialize.</param>
        /// <param name="df">The device form to create.</param>
        private static void ShowNewForm(CfmDeviceModel model, DeviceForm df)
        {
            df.Show();
            Program.ResumeDrawing(df);

            // Connection setup happens only when the model is neither connected nor has a
            // connection chosen by the user; with auto-connect off the channels go offline
            // instead.
            if (!model.Connected && !model.IsUserConnSelected)
            {
                if (model.Registry.AC.Enabled)
                {
                    // The stored integer is cast to ConnectionType; an unknown value lands in the
                    // default branch with an empty ConnectionInfo.
                    ConnectionType connType = (ConnectionType)model.Registry.AC.ConnectionType;
                    ConnectionInfo connInfo;
                    switch (connType)
                    {
                        case ConnectionType.Serial:
                            connInfo = new ConnectionInfo(model.Registry.AC.ComPort, (SerialBaudRate)model.Registry.AC.BaudRate);
                            break;
                        case ConnectionType.Tcp:
                        case ConnectionType.SocketRelay:
                            // TCP and socket relay share this branch; IPAddress.Parse throws if
                            // the stored address text is not a valid address.
                            connInfo = new ConnectionInfo(IPAddress.Parse(model.Registry.AC.IPAddress), model.Registry.AC.TcpPort, (IPAddress)null);
                            connInfo.DeviceNumber = model.Registry.AC.DeviceNumber;
                            break;
                        case ConnectionType.Usb:
                            // USB connections use the stored serial number with a fixed 115200
                            // rate.
                            connInfo = new ConnectionInfo(model.Registry.AC.UsbSerialNumber, 115200u);
                            break;
                        default:
                            connInfo = new ConnectionInfo();
                            break;
                    }

                    // The args wrap the ConnectionInfo built above; the device form receives them
                    // and carries out the connect.
                    ConnectEventArgs cargs = new ConnectEventArgs(connType, connInfo, true);
                    df.SetConnection(model, cargs, true);
                }
                else
                    df.CommOffline(model);
            }
        }
        /// <summary>
        /// Creates a channel button that activates the tab of the channel in its device form.
        /// </summary>
        /// <param name="channel">The channel to be added.</param>
        internal void AddChannel(CfmChannel channel)
        {
            ToolStripButton btn = new ToolStripButton(Program.NameOf(channel));
            btn.Image = Properties.Resources.drive;
            btn.Tag = channel;
            btn.Checked = true;
            btn.Click += delegate(object sender, EventArgs e)
                {
                    // Reads the channel back from Tag, so the handler depends only on the clicked
                    // button.
                    CfmChannel chan = (sender as ToolStripItem).Tag as CfmChannel;
                    foreach (ChannelControl ctrl in Program.GetAllChannelControls())
                    {
                        if (ctrl.CfmChannel == chan)
                        {
                            DeviceForm df = GetParentDeviceForm(ctrl);
                            // The target form copies the window state of the currently active
                            // child, so switching keeps maximized or normal view consistent.
                            df.WindowState = this.ActiveMdiChild.WindowState;
                            df.SetSelectedTab(ctrl.Parent as TabPage);
                            df.Activate();
                            break;
                        }
                    }
                };
        }

        private void InsertIntoTaskBar(ToolStripItem item)
        {
        }

        /// <summary>
        /// Returns the active DeviceForm.
        /// </summary>
        /// <returns>The current ActiveDeviceForm.</returns>
        public DeviceForm GetActiveDeviceForm()
        {
            // May be null; see ActiveDeviceForm.
            return ActiveDeviceForm;
        }

        /// <summary>
        /// Gets the device form that holds the control.
        /// </summary>
        /// <param name="c">The control contains the device form.</param>
        /// <returns>The device form that assigned with control's parent.</returns>
        private static DeviceForm GetParentDeviceForm(Control c)
        {
            // Climbs the Parent chain recursively until a DeviceForm is found; the control must
            // sit somewhere beneath one.
            DeviceForm parent = c.Parent as DeviceForm;
            if (parent == null)
                return GetParentDeviceForm(c.Parent);

            return parent;
        }
        #endregion

        #region Window Menu Events

        private void OnFormClose(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the Exit menu goes through the same authorization and
            // log prompts as the window's close button.
            Close();
        }
        private void OnCloseAllMdiChildren(object sender, EventArgs e)
        {
            // Each child's own closing logic still runs and may cancel its close; the loop
            // continues with the rest.
            foreach (Form childForm in MdiChildren)
                childForm.Close();
        }

        #endregion

        #region System Menu Events

        private void OnRemoveDevice(object sender, EventArgs e)
        {
            if (Program.CheckAuthorization(Program.User.Connection, false))
            {
                DeviceForm devForm = ActiveDeviceForm;
                if (devForm != null)
                {
                    // Read before RemoveSelectedDevice, so the registry entry of the removed
                    // device is still at hand for deletion afterwards.
                    CfmRegistry config = devForm.CurrentChannel.CfmModel.Registry;

                    // False from RemoveSelectedDevice shows the tiled message and keeps the entry;
                    // true asks before purging the stored configuration.
                    if (devForm.RemoveSelectedDevice())
                    {
                        // Ask to remove if entry exists
                        if (CfmMessages.SurePurgeDevice() == DialogResult.Yes)
                            config.Delete();
                    }
                    else
                        CfmMessages.CannotDeleteTiled();
                }
            }
        }

        #endregion

        #region Logging Menu Events
        /// <summary>
        /// Log export method.
        /// <br/>
        /// Creates a form to export CSV data from log file.
        /// <br/>
        /// Assigns InitialDir property to Settings.
        /// </summary>
        private void OnLogExporter(object sender, EventArgs e)
        {
            // Opens at the last log folder; whatever folder the dialog ends in is saved back and
            // persisted, whether or not an export ran.
            using (ExportCsvForm expCsvForm = new ExportCsvForm(null, Program.Settings.PrevLogFolderPath, 1, 1))
            {
                expCsvForm.StartPosition = FormStartPosition.CenterParent;
                expCsvForm.ShowDialog();

                Program.Settings.PrevLogFolderPath = expCsvForm.Controller.InitialDir;
                Program.Settings.Save();
            }
        }
        #endregion

        #region General Menu Events
        /// <summary>
        /// Event determines method of deactivation for forms.
        /// <br/>
        /// Popup Mode by default enables popup mode and minimizes the parent window depending on the user
        /// settings. 
        /// <br/>
        /// Popmode otherwise should disable popup mode in the registry and bring the MDI form into view
        /// through a series of instructions.
        /// </summary>
        /// <param name="sender">The form that triggered this event.</param>
        /// <param name="e">The event arguments.</param>
        internal void OnPopupMode(object sender, EventArgs e)
        {
            /* If the popup mode is disabled in the settings it could cause pendulum with the
             * activation events in the status bar. */
            if (Program.Settings.IsPopupDisabled)
            {
                // With popups disabled this only minimizes the window; popup mode stays off and no
                // interop event is raised.
                WindowState = FormWindowState.Minimized;
                return;
            }

            // Minimizes the main window and persists popup mode as on before any popup is shown.
            Program.MdiParent.WindowState = FormWindowState.Minimized;
            Program.Settings.IsPopupModeEnabled = true;
            Program.Settings.Save();

            if (Program.Settings.SinglePopupWindow)
            {
                // A single shared popup is built lazily; its Disposed handler clears the
                // reference, so the next call after it closes builds a fresh one with current
                // settings.
                if (Program.PopupOverviewForm == null)
                {
                    Program.PopupOverviewForm = new OverviewForm();
                    Program.PopupOverviewForm.Text = "Popup";
                    Program.PopupOverviewForm.TopMost = true;
                    // Moving follows the signed-in user's permission at creation time; a later
                    // user change does not update an existing popup.
                    Program.PopupOverviewForm.CanMove = Program.User.MovePopups;

                    if (Program.Settings.HidePopupBorder)
                        Program.PopupOverviewForm.FormBorderStyle = FormBorderStyle.None;
                    else
                        Program.PopupOverviewForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;

                    Program.PopupOverviewForm.ControlBox = false;

                    Program.PopupOverviewForm.Disposed += delegate { Program.PopupOverviewForm = null; };

                    // Saved size and location are applied only when not empty; the Manual start
                    // position is needed for the Location to be honoured.
                    if (Program.Settings.SinglePopupWindowSize != Size.Empty)
                        Program.PopupOverviewForm.Size = Program.Settings.SinglePopupWindowSize;
                    if (Program.Settings.SinglePopupWindowLocation != Point.Empty)
                    {
                        Program.PopupOverviewForm.StartPosition = FormStartPosition.Manual;
                        Program.PopupOverviewForm.Location = Program.Settings.SinglePopupWindowLocation;
                    }
                }
                Program.PopupOverviewForm.Show();
            }
            else
            {
                // Without the single-window option every device popup is shown and kept on top.
                Program.ShowAllPopups(true);
                Program.SetAllPopupsTopMost(true);
            }

            // Interop listeners are told the popup mode toggled; Interop wins when both flags are
            // set.
            if (ForceViewRegistry.Interop)
                Talrenix.Cfm.Interop.Interop.TriggerEvent(Talrenix.Cfm.Interop.EventCode.POPUP_MODE_TOGGLE);
            else if (ForceViewRegistry.Interop2)
                Talrenix.Cfm.Library.Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.POPUP_MODE_TOGGLE, "");
        }
        #endregion

        #region ITranslatable Members

        public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
        {
            StringBuilder verStr = new StringBuilder();

            string[] version = "3.4.4.1".Split(new char[] { '.' });

            verStr.Append(resources.GetString("MDI_Version", culture));
            verStr.Append(": ");
            verStr.Append(version[0]);
            verStr.Append('.');
            verStr.Append(version[1]);
            verStr.Append('.');
            verStr.Append(version[2]);
            verStr.Append('.');
            verStr.Append(version[3]);

            if (ForceViewRegistry.Interop2)
                verStr.Append("     Interop2");

            _tsVersion.Text = verStr.ToString();

            // Items that open a dialog get "..." appended after the translated text.
            _tsbLogOpen.ToolTipText = resources.GetString("MDI_LoggingOpen");
            _tsbSignIn.ToolTipText = resources.GetString("MDI_SecuritySignIn");
            _tsbSignOut.ToolTipText = resources.GetString("MDI_SecuritySignOut");
            _tsbManager.ToolTipText = resources.GetString("MDI_SecurityManager");
            _tsbProgOptions.ToolTipText = resources.GetString("MDI_ToolsOptionsProgram");
            _tsbScrnCapture.ToolTipText = resources.GetString("MDI_ToolsScreenCap");
            _tsbHelp.ToolTipText = resources.GetString("i_Help");
            _tsOpenCPMLogFile.Text = resources.GetString("MDI_OpenCPMLogFile");
            _tsImportExportFiles.Text = resources.GetString("form_ProfileManager");

            _tsSecurity.Text = resources.GetString("MDI_Security");
            _tsSecurityChangePassword.Text = resources.GetString("MDI_SecurityChangePassword") + "...";
            _tsSecurityManager.Text = resources.GetString("MDI_SecurityManager") + "...";
            _tsSecuritySignIn.Text = resources.GetString("MDI_SecuritySignIn") + "...";
            _tsSecuritySignOut.Text = resources.GetString("MDI_SecuritySignOut") + "...";

            _tsSystem.Text = resources.GetString("menu_File");
            _tsSystemExit.Text = resources.GetString("MDI_SystemExit");
            _tsSystemNew.Text = resources.GetString("MDI_SystemNew");

            _tsTools.Text = resources.GetString("MDI_Tools");
            _tsOptions.Text = resources.GetString("RT_Options");
            _tsOptionsProgram.Text = resources.GetString("MDI_ToolsOptionsProgram") + "...";
            _tsOptionsCurve.Text = resources.GetString("MDI_ToolsOptionsCurve") + "...";

            _tsToolsExporter.Text = resources.GetString("EX_Title") + "...";
            _tsToolsAutogen.Text = resources.GetString("MDI_ToolsAutogen") + "...";
            _tsLogOpen.Text = resources.GetString("MDI_LoggingOpen") + "...";
            _tsAutoLogOpen.Text = resources.GetString("MDI_AutoLogOpen") + "...";
            _tsViewLanguage.Text = resources.GetString("MDI_ViewLanguage");
            _tsScreenCapture.Text = resources.GetString("MDI_ToolsScreenCap") + "...";

            _tsHelp.Text = resources.GetString("i_Help");
            _tsHelpAbout.Text = resources.GetString("menu_HelpAbout");
            _tsUserGuide.Text = resources.GetString("menu_ForceViewHelp");

            _tsCfmDevice.Text = resources.GetString("MDI_CfmDevice");
            _tsCalibrate.Text = resources.GetString("Cal_Calibrate") + "...";
            _tsTermValidation.Text = resources.GetString("tmv_TerminalValidationProcess") + "...";
            // Reassigning the current user to itself lets the Program.User setter run again after
            // the language change; it is skipped while no user is set.
            if (Program.User != null)
                Program.User = Program.User;
        }

        #endregion
        
                #region Security Menu Events

                /// <summary>
                /// Write-only; updates the status label and the security menu state from the given
                /// user. Nothing happens before the window handle exists, and the UI work is posted
                /// to the UI thread.
                /// </summary>
                internal CfmUser User
                {
                    set
                    {
                        // If the translated label lacks a colon it is trimmed and ": " appended;
                        // e.g. "Current User " becomes "Current User: " before the user name.
                        string statusLabel = Program.RM.GetString("MDI_StatusLabel");
                        if (!statusLabel.Contains(":"))
                            statusLabel = statusLabel.Trim() + ": ";

                        if (IsHandleCreated)
                        {
                            BeginInvoke(new MethodInvoker(() =>
                            {
                                // Any account other than the default one, compared
                                // case-insensitively, counts as signed in: sign-in is disabled and
                                // sign-out enabled.
                                bool notDef = !String.Equals(value.Username, "operator", StringComparison.OrdinalIgnoreCase);

                    _tsStatusLabel.Text = statusLabel + value.Username;

                                _tsSecuritySignIn.Enabled = !notDef;
                    _tsbSignIn.Enabled = !notDef;

                    _tsSecuritySignOut.Enabled = notDef;
                    _tsbSignOut.Enabled = notDef;

                    // Manager tools are enabled only for that exact name, compared
                    // case-sensitively, unlike the default-account check above.
                    bool isAdmin = String.Equals(value.Username, "admin");
                    _tsSecurityManager.Enabled = isAdmin;
                    _tsbManager.Enabled = isAdmin;

                                // Password change is offered to signed-in accounts, except the two
                                // fixed names compared below, which always have it disabled.
                                _tsSecurityChangePassword.Enabled = notDef;
                                // The talrenix and calibrate users cannot change their passwords
                                bool isTALRENIX = String.Equals(value.Username, "talrenix");
                                bool isCalbrate = String.Equals(value.Username, "calibrate");

                                if (isTALRENIX | isCalbrate)
                                    _tsSecurityChangePassword.Enabled = false;
                }));
                        }
                    }
                }

        /// <summary>
        /// After OK the user database may have changed, so every device form reapplies its trend
        /// dragging limits.
        /// </summary>
        private void OnSecurityUserManager(object sender, EventArgs e)
        {
            using (UserManager userMgr = new UserManager(Program.UserDatabase))
            {
                if (userMgr.ShowDialog() == DialogResult.OK)
                    foreach (DeviceForm df in Program.GetAllDeviceForms())
                        df.SetTrendDraggingLimits(null);
            }
        }

        private void OnSecuritySignIn(object sender, EventArgs e)
        {
            // Privileged menu items are re-evaluated only after a successful login dialog.
            if (Program.ShowLoginDialog() == DialogResult.OK)
            {
                UpdatePrivilegedUI();
            }
        }

        /// <summary>
        /// Re-evaluates calibrate, feature key and debug items against the active device and
        /// current user, then each device form reapplies limits and shows controls for that user.
        /// ShowCalibrateMenuItem and ShowFeatureKeyMenuItem both set toolStripSeparator1, so the
        /// later call decides its final visibility.
        /// </summary>
        public void UpdatePrivilegedUI()
        {
            ShowCalibrateMenuItem();
            ShowFeatureKeyMenuItem();
            ShowQPMLinkCtrlPanel();

            // When the user sign in, apply trend limits from the user's setting
            foreach (DeviceForm df in Program.GetAllDeviceForms())
            {
                df.SetTrendDraggingLimits(null);
                df.ShowUserControls();
            }
        }

        private void ShowQPMLinkCtrlPanel(Boolean show = true)
        {
            // Items are hidden first, so any failed condition below leaves them hidden.
            _tsQpmLinkDebugPanel.Visible = false;
            toolStripSeparator3.Visible = false;

            if (!show)
            {
                return;
            }

            DeviceForm currDev = GetActiveDeviceForm();
        
            // Requires an active, connected device at protocol version 46 or higher, one of the
            // two product IDs checked next, and the account name compared case-insensitively
            // together with the matching password constant.
            if (currDev != null && currDev.CurrentModel.Connected && currDev.CurrentModel.ProtocolVersion >= 46)
            {
                if (currDev.CurrentModel.ProductID == ProductId.PCM2020 || currDev.CurrentModel.ProductID == ProductId.PCMxp)
                {
                    bool showmenu = show && (Program.User.Password == CfmUser.QPMLinkCtrlPassword && String.Compare(Program.User.Username, "QPMLink", true) == 0);
                    _tsQpmLinkDebugPanel.Visible = showmenu;
                    toolStripSeparator3.Visible = showmenu;
                }
            }
        }

        internal void OnSecuritySignOut(object sender, EventArgs e)
        {
            // Returns to the default account and hides every privileged item; the false arguments
            // skip the device checks entirely.
            Program.User = Program.UserDatabase.GetUser("operator");

            ShowCalibrateMenuItem(false);
            ShowFeatureKeyMenuItem(false);
            ShowQPMLinkCtrlPanel(false);
            // When signed out, reapply global limits

            foreach (DeviceForm df in Program.GetAllDeviceForms())
            {
                df.SetTrendDraggingLimits(null);
                df.ShowUserControls();
            }
        }

        public void ShowCalibrateMenuItem(bool show = true)
        {
            // Posts itself to the UI thread when needed, like ShowMenuValidationMenus.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { ShowCalibrateMenuItem(show); }));
                return;
            }

            // Hidden first; only the checks below can reveal it.
            _tsCalibrate.Visible = false;
            toolStripSeparator1.Visible = false; 

            if (!show)
                return;


            DeviceForm currDev = GetActiveDeviceForm();
            // Needs a connected active device at protocol 44 or higher. Either named account
            // qualifies when its password also matches: && binds before ||, so it reads (first
            // name and password) or (second name and password).
            if (currDev != null && currDev.CurrentModel.Connected && currDev.CurrentModel.ProtocolVersion >= 44)
            {
                bool showmenu = show && (String.Compare(Program.User.Username, "talrenix", true) == 0 && Program.User.Password == CfmUser.TalrenixPassword || String.Compare(Program.User.Username, "calibrate", true) == 0 && Program.User.Password == "<calibration-password>");
                _tsCalibrate.Visible = showmenu;
                toolStripSeparator1.Visible = showmenu;
            }
        }

        public void ShowFeatureKeyMenuItem(Boolean show = true)
        {
            // Unlike ShowCalibrateMenuItem this does not marshal, so it has to be called on the UI
            // thread.
            _tsFeatureKeyCtrl.Visible = false;
            toolStripSeparator1.Visible = false;

            if (!show)
                return;


            DeviceForm currDev = GetActiveDeviceForm();
        
            // Requires a connected device at protocol 45 or higher with the single product ID
            // checked here.
            if (currDev != null && currDev.CurrentModel.Connected && currDev.CurrentModel.ProtocolVersion >= 45 && currDev.CurrentModel.ProductID == ProductId.PCM2020)
            {
                // show is already true at this point, so the item appears when either account and
                // password pair matches.
                bool showmenu = show && (Program.User.Password == "<admin-password>" && String.Compare(Program.User.Username, "admin", true) == 0) ||
                    (Program.User.Password == CfmUser.FeaturePassword && String.Compare(Program.User.Username, "featurecontrol", true) == 0);

                _tsFeatureKeyCtrl.Visible = showmenu;
                toolStripSeparator1.Visible = showmenu;
            }
        }

        void OnSecurityChangePassword(object sender, EventArgs e)
        {
            // The form is given ChangePasswordHandler to check and store the entered passwords.
            using (ChangePasswordForm changePass = new ChangePasswordForm(ChangePasswordHandler, Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo))
                changePass.ShowDialog();
        }

        /// <summary>
        /// The old password check is skipped when the process has administrator rights and the user
        /// is admin; otherwise it must match the stored one exactly. The new password must equal
        /// the confirmation case-sensitively, so "Abc1" against "abc1" fails with the mismatch
        /// message. On success the change is queued and committed at once.
        /// </summary>
        bool ChangePasswordHandler(string oldpassword, string newpassword, string confirmpassword)
        {
            string curPassword = Program.User.Password;
            bool isAdmin = String.Equals(Program.User.Username, "admin");

            if (Program.IsAdministrator() && isAdmin || String.Equals(curPassword, oldpassword))
            {
                if (String.Compare(newpassword, confirmpassword, false) == 0)
                {
                    Program.User.Password = newpassword;
                    Program.UserDatabase.QueueUpdate(Program.User);
                    Program.UserDatabase.Commit();
                    return true;
                }
                else
                    CfmMessages.PassMismatchNew();
            }
            else
                CfmMessages.PassMismatchOld();

            return false;
        }
        #endregion

        #region Logging Menu Events
        private void OnAutoLogOpen(object sender, EventArgs e)
        {
            // The item is disabled while the log open runs; the shared dialog's filter is set on
            // every call because the other log handlers change it.
            _tsAutoLogOpen.Enabled = false;
            Program.OpenFileDialog.Filter = "ForceView Log File|*.fvdb";
            // True here, false for ordinary log files, with each kind using its own remembered
            // folder.
            Program.LogOpen(Program.Settings.PrevAutoLogFolderPath, true);
            _tsAutoLogOpen.Enabled = true;
        }

        private void OnLogOpen(object sender, EventArgs e)
        {
            _tsLogOpen.Enabled = false;
            Program.OpenFileDialog.Filter = "ForceView Log File|*.fvdb";
            Program.LogOpen(Program.Settings.PrevLogFolderPath, false);
            _tsLogOpen.Enabled = true;
        }

        private void OnLogOpenCPM(object sender, EventArgs e)
        {
            _tsLogOpen.Enabled = false;
            // Same flow as OnLogOpen, with a filter for four archive and text extensions.
            Program.OpenFileDialog.Filter = "CPM Log Files (*.zip,*.sez,*.set,*.csv)|*.zip;*.sez;*.set;*.csv";
            Program.LogOpen(Program.Settings.PrevLogFolderPath, false);
            _tsLogOpen.Enabled = true;
        }
        #endregion

        #region General Menu Shortcut Events
        void OnSecretDoubleClick(object sender, EventArgs e)
        {
            // Third and later double-clicks run the check; the decrement holds the counter at 2,
            // so a failed check can be retried with one more double-click.
            if (++_secret == 3)
            {
                _secret--;

                if (Program.PassSecretCheck("cows", ""))
                {
                    // After a pass the handler detaches, so the menu is built only once, and the
                    // strip gains a right-click menu of diagnostic actions.
                    _statusStrip.DoubleClick -= OnSecretDoubleClick;
                    ContextMenuStrip cms = new ContextMenuStrip();
                    ToolStripMenuItem tsm = new ToolStripMenuItem("Ignore Checksum");
                    tsm.CheckOnClick = true;
                    tsm.CheckStateChanged += delegate(object o, EventArgs ee)
                    {
                        // A single global switch, not set per device.
                        CommHandlers.IgnoreChecksum = (o as ToolStripMenuItem).Checked;
                    };
                    cms.Items.Add(tsm);

                    tsm = new ToolStripMenuItem("No ID Polling");
                    tsm.CheckOnClick = true;
                    tsm.CheckStateChanged += delegate(object o, EventArgs ee)
                    {
                        Boolean state = (o as ToolStripMenuItem).Checked;
                        // Applies to the models existing when the box is toggled; models created
                        // later keep their own PollId.
                        foreach (CfmDeviceModel model in Program.GetAllDeviceModels())
                        {
                            model.PollId = !state;
                        }
                    };
                    cms.Items.Add(tsm);

                    tsm = new ToolStripMenuItem("Acquire Admin Privileges.");
                    tsm.Click += delegate(object o, EventArgs ee)
                    {
                        // Signs in with the admin account's stored credentials, without prompting.
                        CfmUser usr = Program.UserDatabase.GetUser("admin");
                        Program.SignInHandler(usr.Username, usr.Password);
                    };
                    cms.Items.Add(tsm);

                    tsm = new ToolStripMenuItem("Realtime Memory Monitor ...");
                    tsm.Click += delegate { MemoryViewerForm mvf = new MemoryViewerForm(); mvf.Show(); };
                    cms.Items.Add(tsm);

                    tsm = new ToolStripMenuItem("Open Configuration Folder ...");
                    // Opens the configuration folder in Explorer.
                    tsm.Click += delegate { System.Diagnostics.Process.Start("explorer", CfmRegistry.DirPath); };
                    cms.Items.Add(tsm);

                    tsm = new ToolStripMenuItem("Open Installation Folder ...");
                    tsm.Click += delegate { string path = Application.StartupPath; System.Diagnostics.Process.Start("explorer", path); };
                    cms.Items.Add(tsm);

                    _statusStrip.ContextMenuStrip = cms;
                }
            }
        }
        #endregion

        #region Tools Menu Events
        /// <summary>
        /// Single-instance tool windows; each is null while closed and is reset to null by its own
        /// Closed or Disposed handler.
        /// </summary>
        private OverviewForm _ovform;
        private KeyControlForm _frmKeyFeature = null;
        private FormValidation _formValidation = null;
        private QpmTestForm _qpmTestForm = null;

        private void OnOverView(object sender, EventArgs e)
        {
            // Created once as a topmost MDI child; when it is disposed the other children return
            // to normal size and the field is cleared, so the next click builds a new one.
            if (_ovform == null)
            {
                _ovform = new OverviewForm();
                _ovform.TopMost = true;
                _ovform.MdiParent = this;
                _ovform.Disposed += delegate
                {
                    foreach (Form childForm in MdiChildren)
                        childForm.WindowState = FormWindowState.Normal;
                    _ovform = null;
                };
            }

            // Every call minimizes all other children so the overview has the client area.
            foreach (Form childForm in MdiChildren)
            {
                if (childForm != _ovform)
                    childForm.WindowState = FormWindowState.Minimized;
            }

            _ovform.Show();
            _ovform.BringToFront();
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            // Forwards child activation to the device form's tab change handler so
            // channel-dependent UI follows the newly active form; non-device children are ignored.
            DeviceForm devForm = ActiveDeviceForm;
            if (devForm != null)
                devForm.OnTabChannelChanged(sender, e);
        }

        private void OnOptionsProgram(object sender, EventArgs e)
        {
            // Needs program options permission; a cancelled dialog changes nothing.
            if (Program.CheckAuthorization(Program.User.ProgramOptions, false))
            {
                using (OptionsForm optForm = new OptionsForm())
                {
                    optForm.StartPosition = FormStartPosition.CenterParent;
                    if (optForm.ShowDialog() == DialogResult.OK)
                    {
                        RefreshLabels();

                        // Force each device form to translate all visual content
                        BeginInvoke(new MethodInvoker(() =>
                            {
                                foreach (DeviceForm df in Program.GetAllDeviceForms())
                                {
                                    df.Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
                                    df.SetTrendDraggingLimits(null);

                                    // Do the new settings require starting or stopping the auto log process?
                                    bool autoLogStop = Program.Settings.DisableAutoLog && df.CurrentChannel.CfmModel.IsEnableAutoLog;
                                    bool autoLogStart = !Program.Settings.DisableAutoLog && !df.CurrentChannel.CfmModel.IsEnableAutoLog;

                                    if (autoLogStop)
                                    {
                                        df.CurrentChannel.CfmModel.IsEnableAutoLog = false;
                                        df.CurrentChannel.CfmModel.AutoLogStop();
                                        df.LoggerTimeCheck(false);
                                    }
                                    else if (autoLogStart)
                                    {
                                        df.LoggerTimeCheck(true);  // Checks the drive and directory and indicates error if insufficient
                                        df.CurrentChannel.CfmModel.IsEnableAutoLog = true;
                                        df.AutoLogAppend(df.CurrentChannel.CfmModel);
                                    }
                                }
                            }));
                    }
                }
            }
        }

        private void OnOptionsCurve(object sender, EventArgs e)
        {
            // The curve images are resynchronized after the dialog closes, whatever its result.
            if (Program.CheckAuthorization(Program.User.ProgramOptions, false))
            {
                using (CurveDisplayForm cDispForm = new CurveDisplayForm())
                {
                    cDispForm.StartPosition = FormStartPosition.CenterParent;
                    cDispForm.ShowDialog();
                }

                // Update All Curve Images
                foreach (ChannelControl chCtrl in Program.GetAllChannelControls())
                    CfmOps.Synchronize(chCtrl.CfmChannel.CurveImage, CfmSettings.Instance);
            }
        }

        private void OnOptionsColors(object sender, EventArgs e)
        {
            if (Program.CheckAuthorization(Program.User.ProgramOptions, false))
            {
                // The active form may be null when no device form is active.
                using (ColorChooserForm colForm = new ColorChooserForm(ActiveDeviceForm))
                {
                    colForm.StartPosition = FormStartPosition.CenterParent;
                    colForm.ShowDialog();
                }
            }
        }

        private void OnToolsInterface(object sender, EventArgs e)
        {
            // Requires the interface permission.
            if (Program.CheckAuthorization(Program.User.Interface, false))
            {
                using (InterfaceForm infForm = new InterfaceForm())
                {
                    infForm.StartPosition = FormStartPosition.CenterParent;
                    infForm.ShowDialog();
                }
            }
        }
        #endregion

        #region Help Menu Events

        /// <summary>
        /// Show the About form with detailed information in its current language.
        /// </summary>
        /// <param name="sender">The form that call this event.</param>
        /// <param name="e">The event's arguments.</param>
        public void OnHelpAbout(object sender, EventArgs e)
        {
            // Stays empty unless an active device form has a channel whose device settings have
            // been read; then it holds product ID and firmware. TrimEnd with an empty array trims
            // trailing white space.
            string verDetail = string.Empty;

            DeviceForm curDev = GetActiveDeviceForm();

            if (curDev != null)
            {
                CfmChannel chan = curDev.CurrentChannel;
                if (chan != null && chan.CfmModel.Memory.DeviceSettings != null)
                {
                    verDetail = string.Format("{0}: {1}  {2}: {3}"
                        , Program.RM.GetString("DF_Device")
                        , chan.CfmModel.Memory.DeviceSettings.ProductID
                        , Program.RM.GetString("MDI_Version")
                        , chan.CfmModel.Memory.DeviceSettings.Firmware.TrimEnd(new char[0]));
                }
            }

            using (Talrenix.PcControls.AboutForm about =
                new Talrenix.PcControls.AboutForm(Application.ProductName, verDetail
                    , Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo
                    , ForceViewRegistry.Interop
                    , ForceViewRegistry.Interop2))
            {
                about.StartPosition = FormStartPosition.CenterParent;
                about.ShowDialog();
            }
        }
        #endregion

        #region Macro Menu Events
        public void OnAutoTolCalc(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Event triggered when any tool menu item opens.
        /// <br/>
        /// Enables the auto tolerance calc item, unless there is no ATC batch value and the first channel is logging.
        /// </summary>
        /// <param name="sender">Tools menu dropdown item</param>
        /// <param name="e">Event arguments</param>
        private void OnToolsMenuDropDownOpening(object sender, EventArgs e)
        {
            // With no active device form the item keeps its previous enabled state.
            DeviceForm curDev = GetActiveDeviceForm();

            if (curDev != null)
            {
                // With a zero batch value the item is enabled only while the first channel's model
                // is not logging; any other batch value enables it. ChannelControls needs at least
                // one entry.
                if (curDev.AtcBatchValue == 0)
                    _tsAutoTolCalc.Enabled = (curDev.ChannelControls[0].CfmChannel.CfmModel.State.LogState != CfmLogState.Logging);
                else
                    _tsAutoTolCalc.Enabled = true;
            }
        }

        #region View Menu Event Handlers
        
        /// <summary>
        /// Take a screenshot of the MDI window.
        /// </summary>
        /// <param name="sender">The form that called this event.</param>
        /// <param name="e">The event's arguments.</param>
        private void OnScreenCapture(object sender, EventArgs e)
        {
            ScreenCapture sc = new ScreenCapture();
            sc.CaptureScreen();

            // An underscore and the current channel's name are added to the suggested file name
            // before ".jpg"; with no active channel the suffix stays empty.
            string sensorInfo = "";
            DeviceForm active = GetActiveDeviceForm();

            if (active != null && active.CurrentChannel != null)
                sensorInfo = "_" + active.CurrentChannel.Registry.Name;

            Program.SaveFileDialog.Title = "Save Image As...";
            Program.SaveFileDialog.FileName = "ForceViewCapture" + sensorInfo + ".jpg";
            Program.SaveFileDialog.Filter = "JPeg Image Format|*.jpg";

            // Defaults the log folder to My Documents only when unset; InitialDirectory is set
            // only in that case, otherwise the dialog keeps its previous folder.
            if (string.IsNullOrEmpty(Program.Settings.LogFolderPath))
            {
                Program.Settings.LogFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Program.SaveFileDialog.InitialDirectory = Program.Settings.LogFolderPath;
            }

            // Captures this window by its handle as JPEG only when a file is chosen.
            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
                sc.CaptureWindowToFile(Handle, Program.SaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
        }


        /// <summary>
        /// Opens the help manual.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnForceViewHelp(object sender, EventArgs e)
        {
            Program.OpenHelpManual();
        }
        #endregion
        
        #region Calibration Event Handlers
        /// <summary>
        /// Shows the calibration form for the active device near the bottom right of the screen.
        /// </summary>
        /// <param name="sender">The form that called this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnCalibrate(object sender, EventArgs e)
        {
            DeviceForm curDev = GetActiveDeviceForm();
            if (curDev != null && curDev.CurrentModel != null)
            {
                using (CalibInfoForm calibForm = new CalibInfoForm(curDev.CurrentModel))
                {
                    // Places the dialog near the bottom-right: 80 px above the bottom and 100 px
                    // from the right. Example: a 1920 by 1040 working area and a 400 by 300 form
                    // give x = 1420, y = 660; Manual start position keeps that location.
                    int y = Screen.FromControl(this).WorkingArea.Bottom - calibForm.Height - 80;
                    int x = Screen.FromControl(this).WorkingArea.Right - calibForm.Width - 100;
                    calibForm.Location = new Point(x, y);
                    calibForm.StartPosition = FormStartPosition.Manual;
                    calibForm.ShowDialog();
                }
            }

        }

        #endregion
        
       #region Other Macro Handlers
        private void OnRunAutogen(object sender, EventArgs e)
        {
            AutoGenLaunch();
        }

        /// <summary>
        /// Launches the autogen programmer.
        /// </summary>
        /// <param name="file">If specified, automatically load this file</param>
        private void AutoGenLaunch(String file = null)
        {
            // Needs autogen permission; with device forms open the user must confirm the warning
            // first.
            if (Program.CheckAuthorization(Program.User.Autogen, false))
            {
                if (Program.DeviceForms.Count > 0 && MessageBox.Show(Program.RM.GetString("msg_autogenLaunch"), "ForceView3", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return;
                }

                // Connection args come from the active model before the forms are closed, so
                // autogen can reuse that connection.
                ConnectEventArgs args = null;

                DeviceForm currForm = GetActiveDeviceForm();
                if (currForm != null)
                    args = currForm.CurrentModel.ConnectionArgs;

                List<string> verList = new List<string>();

                // Always closes the first child until none remain; if a close is cancelled the
                // same form stays first, and the loop stops with a warning instead of spinning
                // forever.
                while (MdiChildren.Length > 0)
                {
                    Form child = MdiChildren[0];
                    DeviceForm deviceForm = child as DeviceForm;
                    if (deviceForm != null)
                    {
                        // Flags the form before closing, so its closing logic sees the request
                        // comes from here.
                        deviceForm.AutoGenRequestClose = true;
                        verList.Add(deviceForm.CurrentModel.FirmwareVersion);
                    }
                    child.Close();

                    if (MdiChildren.Length > 0 && MdiChildren[0] == child)
                    {
                        MessageBox.Show("Failed to close connections. Please try manually.", "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                using (AutogenNET.AutogenForm autogen = new AutogenNET.AutogenForm(new string[0]))
                {
                    autogen.StartPosition = FormStartPosition.CenterParent;
                    autogen.SetConnectionArgs(args, file);

                    autogen.ShowDialog();
                    autogen.Close();
                }

                // Devices are started again from relays or registry after autogen closes.
                AutoStartDevices();
            }
        }
        #endregion
        
        #region Import Export Generic File Browser
        private void OnImportExportFiles(object sender, EventArgs e)
        {
            // Needs configuration permission.
            if (!Program.CheckAuthorization(Program.User.Configuration, false))
                return;

            using (ProfileSelectionForm psf = new ProfileSelectionForm(this, ".settings", ProfileMode.Advanced))
                psf.ShowDialog();
        }
        #endregion

        #region Advanced

        private void OnCfmCommand(object sender, EventArgs e)
        {
            // Created only when none exists and a device form is active; otherwise an existing
            // window is shown again unchanged.
            if (_frmCfmCommand == null)
            {
                DeviceForm currDev = GetActiveDeviceForm();
                if (currDev != null)
                {
                    _frmCfmCommand = new CfmCommandForm(currDev.CurrentModel, currDev.CurrentChannel.Number);
                    _frmCfmCommand.FormClosed += OnCfmCommandFormClosed;
                }
            }
            if (_frmCfmCommand != null)
                _frmCfmCommand.Show();
        }

        private void OnCfmCommandFormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes and clears, so the next click builds a fresh window.
            if (_frmCfmCommand != null)
            {
                _frmCfmCommand.Dispose();
                _frmCfmCommand = null;
            }
        }

        #endregion

        #region Feature Key
        private void OnFeatureClick(object sender, EventArgs e)
        {
            DeviceForm currDev = GetActiveDeviceForm();
            // A second click while the window is open does nothing; it opens non-modal, owned by
            // this window.
            if (currDev != null && currDev.CurrentModel != null && _frmKeyFeature == null)
            {
                _frmKeyFeature = new KeyControlForm(currDev.CurrentModel, Program.User);
                _frmKeyFeature.FormClosed += OnKeyFeature_FormClosed;
                _frmKeyFeature.StartPosition = FormStartPosition.CenterParent;
                _frmKeyFeature.Show(this);
            }
        }

        private void OnKeyFeature_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the field only when the event comes from the key control form.
            if (sender is KeyControlForm && _frmKeyFeature != null)
            {
                _frmKeyFeature.Dispose();
                _frmKeyFeature = null;
            }
        }
        #endregion

        #region File Validation of Terminal Posts
        private void OnTermValidation(object sender, EventArgs e)
        {
            // Set by FormClosing when the form ended with Retry; FormClosed then restarts the
            // process.
            bool restartTest = false;
            DeviceForm curDev = GetActiveDeviceForm();
            // Null when no device form or model is active; the validation form is then built
            // without a channel.
            CfmChannel curChan = (curDev != null && curDev.CurrentModel != null) ? curDev.CurrentChannel : null;

            string logFilePath = null;
            // First call: builds and positions the form, prepares log paths and wires events;
            // later calls reuse it.
            if (_formValidation == null)
            {
                _formValidation =  new FormValidation(curChan);
                var currentScreen = Screen.FromPoint(Cursor.Position);
                _formValidation.StartPosition = FormStartPosition.Manual;
                // Centers on the screen under the cursor; a screen at x 0 and 1920 wide with an
                // 800-wide form gives Left = 560. The maximize right after applies on that screen.
                _formValidation.Left = currentScreen.Bounds.Left + currentScreen.Bounds.Width / 2 - (_formValidation.Width / 2);
                _formValidation.Top = currentScreen.Bounds.Top + currentScreen.Bounds.Height / 2 - (_formValidation.Height / 2);
                _formValidation.WindowState = FormWindowState.Maximized;
                _formValidation.IsSecurityKeyValid = IsSecurityKeyValid;

                // Report paths in the text box
                if (_formValidation.Validation != null)
                    logFilePath = _formValidation.Validation.DirLogPath;

                // Old temp log files in the log directory are cleared using the values shown.
                Program.ClearFilesByDate(System.IO.Path.GetDirectoryName(logFilePath), 30, "templogfile(*.*");
                // An existing file at the log path is moved to a duplicate-free name from
                // CreateDuplicateNames, keeping the path free for the new log; a failed move is
                // ignored, and the short pause follows a successful one.
                if (System.IO.File.Exists(logFilePath))
                {
                    string orgTitle;
                    Talrenix.Cfm.Library.CfmFiles.CreateDuplicateNames(logFilePath, out orgTitle, true);
                    if (String.Compare(logFilePath, orgTitle, true) != 0 && !String.IsNullOrWhiteSpace(logFilePath) && !String.IsNullOrWhiteSpace(orgTitle))
                    {
                        try
                        {
                            System.IO.File.Move(logFilePath, orgTitle);
                            System.Threading.Thread.Sleep(100);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // It is discarded before any handler is attached, so none of the closing logic
                // below runs.
                if (_formValidation.DialogResult == DialogResult.Abort)  // Invalid Manifest File, Close Windows
                {
                    _formValidation.Close();
                    _formValidation.Dispose();
                    _formValidation = null;
                    return;
                }

                // Delegate events to this form
                _formValidation.OpenValidationLogViewer += delegate(Object a, EventArgs b) { Program.LogOpen(null, false); };

                // The handlers capture curDev and logFilePath as they were on this first call, so
                // logs are closed for that device even if another becomes active later.
                _formValidation.CloseLogFile += delegate(Object a, EventArgs b) { CloseValidationLog(curDev, logFilePath, _formValidation.Validation.GetNewLogPath()); };

                // Retry marks a restart; the log is force-closed, which stops logging even when a
                // path is blank.
                _formValidation.FormClosing += delegate(Object a, FormClosingEventArgs b)
                {
                    restartTest = (_formValidation.DialogResult == DialogResult.Retry);
                    // This event handler should close validation logging.
                    CloseValidationLog(curDev, logFilePath, _formValidation.Validation.GetNewLogPath(), true);
                };

                // Clears the field after closing; with Retry the menu item is clicked again, which
                // builds a new form through the first-call path.
                _formValidation.FormClosed += delegate(Object a, FormClosedEventArgs b)
                {
                    _formValidation.Dispose();
                    _formValidation = null;
                    if (restartTest)
                        this._tsTermValidation.PerformClick();
                };
            }

            // Runs on every call: the first time the model enters validation mode, logging starts
            // on a thread pool thread, and the form is restored if minimized and brought forward.
            if (_formValidation != null && _formValidation.Validation != null)
            {
                logFilePath = _formValidation.Validation.DirLogPath;
                // IsTermValidation keeps a second logger from starting for the same model.
                if (curDev != null && curDev.CurrentModel != null && !curDev.CurrentModel.IsTermValidation)
                {
                    curDev.CurrentModel.IsTermValidation = true;
                    if (!String.IsNullOrWhiteSpace(logFilePath))
                        ThreadPool.QueueUserWorkItem((a) => curDev.InitializeValidationLogger(logFilePath));
                }

                if (_formValidation.WindowState == FormWindowState.Minimized)
                    _formValidation.WindowState = FormWindowState.Normal;

                _formValidation.Activate();
                _formValidation.Show();
            }
            else if (_formValidation != null && _formValidation.Validation == null)
            {
                // if the validation file can't be opened, clear out the pointer to form
                _formValidation.Close();
                // Disposing and clearing means the next click rebuilds the form from scratch.
                _formValidation.Dispose();
                _formValidation = null;
            }

        }

        private void CloseValidationLog(DeviceForm devfrm, string logFilePath, string newlogPath, Boolean forceClose = false)
        {
            // Acts only while the model is in validation mode. With both paths set, logging stops,
            // any file already at the new path is deleted, and the log is moved there. With a
            // blank path only a forced close stops logging. File.Move throws if the source file
            // does not exist.
            if (devfrm != null && devfrm.CurrentModel != null && devfrm.CurrentModel.IsTermValidation)
            {
                if (!String.IsNullOrWhiteSpace(logFilePath) && !String.IsNullOrWhiteSpace(newlogPath))
                {
                    devfrm.CurrentModel.ValidationLogStop();

                    if (System.IO.File.Exists(newlogPath))
                    {
                        System.IO.File.Delete(newlogPath);
                        // Streamwriter needs some time to clear the handle to file or file will never rename!
                        System.Threading.Thread.Sleep(200);
                    }
                    System.IO.File.Move(logFilePath, newlogPath);
                }
                else if (forceClose)
                    devfrm.CurrentModel.ValidationLogStop();
            }
        }

        private void OnRestartNewReport(object sender, EventArgs e)
        {
            // Simulates a menu click, so a restart follows exactly the same path as
            // OnTermValidation.
            this._tsTermValidation.PerformClick();
        }
        #endregion

        #region Activate License
        private void OnActivateLicense(object sender, EventArgs e)
        {
            // Modal license activation dialog.
            using (FormSentinelActivation sentActivation = new FormSentinelActivation())
                sentActivation.ShowDialog();
        }
        #endregion


        #region QPMLink Debug Panel
        private void ONQPMLinkDebug(object sender, EventArgs e)
        {
            // Bound to the model active at the first click; later clicks show the same window
            // until it is closed.
            CfmDeviceModel currModel = GetActiveDeviceForm().CurrentModel;
            if (_qpmTestForm == null)
            {
                _qpmTestForm = new QpmTestForm(currModel);
                _qpmTestForm.FormClosed += delegate (Object a, FormClosedEventArgs b) {
                    _qpmTestForm.Dispose();
                    _qpmTestForm = null;
                };
            }

            _qpmTestForm.Show();
            
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Also closes and disposes an open validation form, whose closing handlers finish
            // validation logging.
            if (disposing && (components != null))
            {
                components.Dispose();
                if (_formValidation != null)
                {
                    _formValidation.Close();
                    _formValidation.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds menus, toolbar and status strip, wires every click handler and the FormClosing,
        /// MdiChildActivate and Shown events. Several privileged items and separators start hidden
        /// here and are shown later by the license and sign-in methods.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MdiParent));
            _tsSystem = new ToolStripMenuItem();
            _tsLogOpen = new ToolStripMenuItem();
            _tsAutoLogOpen = new ToolStripMenuItem();
            _tsToolsExporter = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            _tsOpenCPMLogFile = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            _tsImportExportFiles = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator4 = new ToolStripSeparator();
            _tsSystemExit = new ToolStripMenuItem();
            _tsCfmDevice = new ToolStripMenuItem();
            _tsSystemNew = new ToolStripMenuItem();
            _tsTools = new ToolStripMenuItem();
            _tsSecurity = new ToolStripMenuItem();
            _tsSecuritySignIn = new ToolStripMenuItem();
            _tsSecuritySignOut = new ToolStripMenuItem();
            _tsSecurityChangePassword = new ToolStripMenuItem();
            ToolStripSeparator toolStripMenuItem3 = new ToolStripSeparator();
            _tsSecurityManager = new ToolStripMenuItem();
            _tsViewLanguage = new ToolStripMenuItem();
            _tsToolsAutogen = new ToolStripMenuItem();
            _tsScreenCapture = new ToolStripMenuItem();
            _tsOptions = new ToolStripMenuItem();
            _tsOptionsProgram = new ToolStripMenuItem();
            _tsOptionsCurve = new ToolStripMenuItem();
            _tsOptionsColors = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            _tsCalibrate = new ToolStripMenuItem();
            _tsFeatureKeyCtrl = new ToolStripMenuItem();
            _tsTermValidation = new ToolStripMenuItem();
            _tsCfmCommand = new ToolStripMenuItem();
            _tsToolsInterface = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            _tsAutoTolCalc = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            _tsQpmLinkDebugPanel = new ToolStripMenuItem();
            _tsHelp = new ToolStripMenuItem();
            _tsUserGuide = new ToolStripMenuItem();
            _tsActivateSeparator = new ToolStripSeparator();
            _tsActivateLicense = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            _tsHelpAbout = new ToolStripMenuItem();
            MenuStrip _menuStrip = new MenuStrip();
            _statusStrip = new StatusStrip();
            _tsStatusLabel = new ToolStripStatusLabel();
            _tsVersion = new ToolStripStatusLabel();
            _tsToolBar = new ToolStrip();
            _tsbLogOpen = new ToolStripButton();
            toolStripSeparator8 = new ToolStripSeparator();
            _tsbSignIn = new ToolStripButton();
            _tsbSignOut = new ToolStripButton();
            _tsbManager = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            _tsbProgOptions = new ToolStripButton();
            _tsbScrnCapture = new ToolStripButton();
            toolStripSeparator9 = new ToolStripSeparator();
            _tsbHelp = new ToolStripButton();
            _menuStrip.SuspendLayout();

            _statusStrip.SuspendLayout();
            _tsToolBar.SuspendLayout();
            SuspendLayout();
            // 
            // _menuStrip
            // 
            _menuStrip.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _menuStrip.ImageScalingSize = new Size(20, 20);
            _menuStrip.Items.AddRange(new ToolStripItem[] { _tsSystem, _tsCfmDevice, _tsTools, _tsHelp });
            _menuStrip.Location = new Point(0, 0);
            _menuStrip.Name = "menuStrip";
            _menuStrip.Padding = new Padding(4, 2, 0, 2);
            _menuStrip.Size = new Size(620, 28);
            _menuStrip.TabIndex = 0;
            _menuStrip.Text = "MenuStrip";
            // 
            // _tsSystem
            // 
            _tsSystem.DropDownItems.AddRange(new ToolStripItem[] { _tsLogOpen, _tsAutoLogOpen, _tsToolsExporter, toolStripSeparator2, _tsOpenCPMLogFile, toolStripSeparator10, _tsImportExportFiles, toolStripSeparator4, _tsSystemExit });
            _tsSystem.Image = Properties.Resources.server;
            _tsSystem.ImageTransparentColor = SystemColors.ActiveBorder;
            _tsSystem.Name = "_tsSystem";
            _tsSystem.Size = new Size(61, 24);
            _tsSystem.Text = "&File";
            // 
            // _tsLogOpen
            // 
            _tsLogOpen.Image = Properties.Resources.book_open;
            _tsLogOpen.ImageTransparentColor = Color.Magenta;
            _tsLogOpen.Name = "_tsLogOpen";
            _tsLogOpen.Size = new Size(256, 26);
            _tsLogOpen.Text = "Open Log File";
            _tsLogOpen.Click += OnLogOpen;
            // 
            // _tsAutoLogOpen
            // 
            _tsAutoLogOpen.Image = Properties.Resources.book;
            _tsAutoLogOpen.Name = "_tsAutoLogOpen";
            _tsAutoLogOpen.Size = new Size(256, 26);
            _tsAutoLogOpen.Text = "Open Auto-log File...";
            _tsAutoLogOpen.Click += OnAutoLogOpen;
            // 
            // _tsToolsExporter
            // 
            _tsToolsExporter.Image = Properties.Resources.page_excel1;
            _tsToolsExporter.Name = "_tsToolsExporter";
            _tsToolsExporter.Size = new Size(256, 26);
            _tsToolsExporter.Text = "Log Exporter ...";
            _tsToolsExporter.Click += OnLogExporter;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(253, 6);
            // 
            // _tsOpenCPMLogFile
            // 
            _tsOpenCPMLogFile.Image = Properties.Resources.book_open;
            _tsOpenCPMLogFile.Name = "_tsOpenCPMLogFile";
            _tsOpenCPMLogFile.Size = new Size(256, 26);
            _tsOpenCPMLogFile.Text = "Open CPM Log File...";
            _tsOpenCPMLogFile.Click += OnLogOpenCPM;
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(253, 6);
            // 
            // _tsImportExportFiles
            // 
            _tsImportExportFiles.Image = Properties.Resources.ImportExport;
            _tsImportExportFiles.Name = "_tsImportExportFiles";
            _tsImportExportFiles.Size = new Size(256, 26);
            _tsImportExportFiles.Text = "Import/Export File Manager...";
            _tsImportExportFiles.Click += OnImportExportFiles;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(253, 6);
            // 
            // _tsSystemExit
            // 
            _tsSystemExit.Image = Properties.Resources.door_open;
            _tsSystemExit.Name = "_tsSystemExit";
            _tsSystemExit.Size = new Size(256, 26);
            _tsSystemExit.Text = "E&xit";
            _tsSystemExit.Click += OnFormClose;
            // 
            // _tsCfmDevice
            // 
            _tsCfmDevice.DropDownItems.AddRange(new ToolStripItem[] { _tsSystemNew });
            _tsCfmDevice.Image = Properties.Resources.CfmDevice16x16;
            _tsCfmDevice.Name = "_tsCfmDevice";
            _tsCfmDevice.Size = new Size(108, 24);
            _tsCfmDevice.Text = "CFM Device";
            // 
            // _tsSystemNew
            // 
            _tsSystemNew.Image = Properties.Resources.CfmDevice16_Add;
            _tsSystemNew.Name = "_tsSystemNew";
            _tsSystemNew.ShortcutKeys = Keys.N | Keys.Control;
            _tsSystemNew.Size = new Size(189, 26);
            _tsSystemNew.Text = "&Add Device";
            _tsSystemNew.Click += OnAddDevice;
            // 
            // _tsTools
            // 
            _tsTools.DropDownItems.AddRange(new ToolStripItem[] { _tsSecurity, _tsViewLanguage, _tsToolsAutogen, _tsScreenCapture, _tsOptions, toolStripSeparator1, _tsCalibrate, _tsFeatureKeyCtrl, _tsTermValidation, _tsCfmCommand, _tsToolsInterface, toolStripSeparator5, _tsAutoTolCalc, toolStripSeparator3, _tsQpmLinkDebugPanel });
            _tsTools.Image = Properties.Resources.cog;
            _tsTools.Name = "_tsTools";
            _tsTools.Size = new Size(69, 24);
            _tsTools.Text = "&Tools";
            // 
            // _tsSecurity
            // 
            _tsSecurity.DropDownItems.AddRange(new ToolStripItem[] { _tsSecuritySignIn, _tsSecuritySignOut, _tsSecurityChangePassword, toolStripMenuItem3, _tsSecurityManager });
            _tsSecurity.Image = Properties.Resources.Lock;
            _tsSecurity.Name = "_tsSecurity";
            _tsSecurity.Size = new Size(253, 26);
            _tsSecurity.Text = "Security";
            // 
            // _tsSecuritySignIn
            // 
            _tsSecuritySignIn.Image = Properties.Resources.user_add;
            _tsSecuritySignIn.Name = "_tsSecuritySignIn";
            _tsSecuritySignIn.Size = new Size(199, 26);
            _tsSecuritySignIn.Text = "Sign In ...";
            _tsSecuritySignIn.Click += OnSecuritySignIn;
            // 
            // _tsSecuritySignOut
            // 
            _tsSecuritySignOut.Enabled = false;
            _tsSecuritySignOut.Image = Properties.Resources.user_delete;
            _tsSecuritySignOut.Name = "_tsSecuritySignOut";
            _tsSecuritySignOut.Size = new Size(199, 26);
            _tsSecuritySignOut.Text = "Sign Out";
            _tsSecuritySignOut.Click += OnSecuritySignOut;
            // 
            // _tsSecurityChangePassword
            // 
            _tsSecurityChangePassword.Enabled = false;
            _tsSecurityChangePassword.Image = Properties.Resources.user_edit;
            _tsSecurityChangePassword.Name = "_tsSecurityChangePassword";
            _tsSecurityChangePassword.Size = new Size(199, 26);
            _tsSecurityChangePassword.Text = "Change Password ...";
            _tsSecurityChangePassword.Click += OnSecurityChangePassword;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(196, 6);
            // 
            // _tsSecurityManager
            // 
            _tsSecurityManager.Enabled = false;
            _tsSecurityManager.Image = Properties.Resources.user_suit;
            _tsSecurityManager.Name = "_tsSecurityManager";
            _tsSecurityManager.Size = new Size(199, 26);
            _tsSecurityManager.Text = "User Manager ...";
            _tsSecurityManager.Click += OnSecurityUserManager;
            // 
            // _tsViewLanguage
            // 
            _tsViewLanguage.Image = Properties.Resources.flag_blue;
            _tsViewLanguage.Name = "_tsViewLanguage";
            _tsViewLanguage.Size = new Size(253, 26);
            _tsViewLanguage.Text = "Language";
            // 
            // _tsToolsAutogen
            // 
            _tsToolsAutogen.Image = Properties.Resources.AutoGen;
            _tsToolsAutogen.Name = "_tsToolsAutogen";
            _tsToolsAutogen.Size = new Size(253, 26);
            _tsToolsAutogen.Text = "Autogen Programmer ...";
            _tsToolsAutogen.Click += OnRunAutogen;
            // 
            // _tsScreenCapture
            // 
            _tsScreenCapture.Image = Properties.Resources.picture_save;
            _tsScreenCapture.Name = "_tsScreenCapture";
            _tsScreenCapture.ShortcutKeys = Keys.F12;
            _tsScreenCapture.Size = new Size(253, 26);
            _tsScreenCapture.Text = "Screen Capture";
            _tsScreenCapture.Click += OnScreenCapture;
            // 							
            // _tsOptions
            // 
            _tsOptions.DropDownItems.AddRange(new ToolStripItem[] { _tsOptionsProgram, _tsOptionsCurve, _tsOptionsColors });
            _tsOptions.Image = Properties.Resources.chart_organisation;
            _tsOptions.Name = "_tsOptions";
            _tsOptions.Size = new Size(253, 26);
            _tsOptions.Text = "Options";
            // 
            // _tsOptionsProgram
            // 
            _tsOptionsProgram.Image = Properties.Resources.brick;
            _tsOptionsProgram.Name = "_tsOptionsProgram";
            _tsOptionsProgram.Size = new Size(184, 26);
            _tsOptionsProgram.Text = "Program";
            _tsOptionsProgram.Click += OnOptionsProgram;
            // 
            // _tsOptionsCurve
            // 
            _tsOptionsCurve.Image = Properties.Resources.control_equalizer_blue;
            _tsOptionsCurve.Name = "_tsOptionsCurve";
            _tsOptionsCurve.Size = new Size(184, 26);
            _tsOptionsCurve.Text = "Curve Display";
            _tsOptionsCurve.Click += OnOptionsCurve;
            // 
            // _tsOptionsColors
            // 
            _tsOptionsColors.Image = Properties.Resources.palette;
            _tsOptionsColors.Name = "_tsOptionsColors";
            _tsOptionsColors.Size = new Size(184, 26);
            _tsOptionsColors.Text = "Colors";
            _tsOptionsColors.Visible = false;
            _tsOptionsColors.Click += OnOptionsColors;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(250, 6);
            toolStripSeparator1.Visible = false;
            // 
            // _tsCalibrate
            // 
            _tsCalibrate.Image = Properties.Resources.libra_scales_x24;
            _tsCalibrate.Name = "_tsCalibrate";
            _tsCalibrate.Size = new Size(253, 26);
            _tsCalibrate.Text = "Calibrate CFM...";
            _tsCalibrate.Click += OnCalibrate;
            // 
            // _tsFeatureKeyCtrl
            // 
            _tsFeatureKeyCtrl.Image = (Image)resources.GetObject("_tsFeatureKeyCtrl.Image");
            _tsFeatureKeyCtrl.Name = "_tsFeatureKeyCtrl";
            _tsFeatureKeyCtrl.Size = new Size(253, 26);
            _tsFeatureKeyCtrl.Text = "Feature Key Control...";
            _tsFeatureKeyCtrl.Click += OnFeatureClick;
            // 
            // _tsTermValidation
            // 
            _tsTermValidation.Image = Properties.Resources.CheckList_x16;
            _tsTermValidation.Name = "_tsTermValidation";
            _tsTermValidation.Size = new Size(253, 26);
            _tsTermValidation.Text = "Terminal Validation Process...";
            _tsTermValidation.Visible = false;
            _tsTermValidation.Click += OnTermValidation;
            // 
            // _tsCfmCommand
            // 
            _tsCfmCommand.Name = "_tsCfmCommand";
            _tsCfmCommand.Size = new Size(253, 26);
            _tsCfmCommand.Text = "CFM Command Tool...";
            _tsCfmCommand.Click += OnCfmCommand;
            // 
            // _tsToolsInterface
            // 
            _tsToolsInterface.Image = Properties.Resources.link;
            _tsToolsInterface.Name = "_tsToolsInterface";
            _tsToolsInterface.Size = new Size(253, 26);
            _tsToolsInterface.Text = "Part Number Interface...";
            _tsToolsInterface.Click += OnToolsInterface;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(250, 6);
            toolStripSeparator5.Visible = false;
            // 
            // _tsAutoTolCalc
            // 
            _tsAutoTolCalc.Image = Properties.Resources.book_go;
            _tsAutoTolCalc.Name = "_tsAutoTolCalc";
            _tsAutoTolCalc.Size = new Size(253, 26);
            _tsAutoTolCalc.Text = "Auto Tolerance Data Log...";
            _tsAutoTolCalc.Visible = false;
            _tsAutoTolCalc.Click += OnAutoTolCalc;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(250, 6);
            toolStripSeparator3.Visible = false;
            // 
            // _tsQpmLinkDebugPanel
            //
            _tsQpmLinkDebugPanel.Name = "_tsQpmLinkDebugPanel";
            _tsQpmLinkDebugPanel.Size = new Size(253, 26);
            _tsQpmLinkDebugPanel.Text = "QPMLink Debug Panel";
            _tsQpmLinkDebugPanel.Visible = false;
            this._tsQpmLinkDebugPanel.Click += new EventHandler(this.ONQPMLinkDebug);
            // 
            // _tsHelp
            // 
            _tsHelp.DropDownItems.AddRange(new ToolStripItem[] { _tsUserGuide, _tsActivateSeparator, _tsActivateLicense, toolStripSeparator6, _tsHelpAbout });
            _tsHelp.Image = Properties.Resources.help;
            _tsHelp.Name = "_tsHelp";
            _tsHelp.Size = new Size(66, 24);
            _tsHelp.Text = "Help";
            // 
            // _tsUserGuide
            // 
            _tsUserGuide.Image = Properties.Resources.help;
            _tsUserGuide.Name = "_tsUserGuide";
            _tsUserGuide.ShortcutKeys = Keys.F1;
            _tsUserGuide.Size = new Size(244, 26);
            _tsUserGuide.Text = "ForceView User Guide...";
            _tsUserGuide.Click += OnForceViewHelp;
            // 
            // _tsActivateSeparator
            // 
            _tsActivateSeparator.Name = "_tsActivateSeparator";
            _tsActivateSeparator.Size = new Size(241, 6);
            _tsActivateSeparator.Visible = false;
            // 
            // _tsActivateLicense
            // 
            _tsActivateLicense.Image = Properties.Resources.key;
            _tsActivateLicense.Name = "_tsActivateLicense";
            _tsActivateLicense.Size = new Size(244, 26);
            _tsActivateLicense.Text = "Activate License...";
            _tsActivateLicense.Visible = false;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(241, 6);
            // 
            // _tsHelpAbout
            // 
            _tsHelpAbout.Image = Properties.Resources.information;
            _tsHelpAbout.Name = "_tsHelpAbout";
            _tsHelpAbout.Size = new Size(244, 26);
            _tsHelpAbout.Text = "About";
            _tsHelpAbout.Click += OnHelpAbout;
            // 
            // _statusStrip
            // 
            _statusStrip.ImageScalingSize = new Size(20, 20);
            _statusStrip.Items.AddRange(new ToolStripItem[] { _tsStatusLabel, _tsVersion });
            _statusStrip.Location = new Point(0, 377);
            _statusStrip.Name = "_statusStrip";
            _statusStrip.Size = new Size(620, 22);
            _statusStrip.TabIndex = 2;
            _statusStrip.Text = "StatusStrip";
            _statusStrip.DoubleClick += OnSecretDoubleClick;
            // 
            // _tsStatusLabel
            // 
            _tsStatusLabel.Name = "_tsStatusLabel";
            _tsStatusLabel.Size = new Size(124, 17);
            _tsStatusLabel.Text = "Current User: operator";
            // 
            // _tsVersion
            // 
            _tsVersion.Name = "_tsVersion";
            _tsVersion.RightToLeft = RightToLeft.Yes;
            _tsVersion.Size = new Size(481, 17);
            _tsVersion.Spring = true;
            _tsVersion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tsToolBar
            // 
            _tsToolBar.GripStyle = ToolStripGripStyle.Hidden;
            _tsToolBar.ImageScalingSize = new Size(20, 20);
            _tsToolBar.Items.AddRange(new ToolStripItem[] { _tsbLogOpen, toolStripSeparator8, _tsbSignIn, _tsbSignOut, _tsbManager, toolStripSeparator7, _tsbProgOptions, _tsbScrnCapture, toolStripSeparator9, _tsbHelp });
            _tsToolBar.Location = new Point(0, 28);
            _tsToolBar.Name = "_tsToolBar";
            _tsToolBar.Size = new Size(620, 27);
            _tsToolBar.TabIndex = 4;
            _tsToolBar.Text = "toolStrip1";
            // 
            // _tsbLogOpen
            // 
            _tsbLogOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbLogOpen.Image = Properties.Resources.book_open;
            _tsbLogOpen.ImageTransparentColor = Color.Magenta;
            _tsbLogOpen.Name = "_tsbLogOpen";
            _tsbLogOpen.Size = new Size(24, 24);
            _tsbLogOpen.Text = "toolStripButton1";
            _tsbLogOpen.Click += OnLogOpen;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 27);
            // 
            // _tsbSignIn
            // 
            _tsbSignIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbSignIn.Image = Properties.Resources.user_add;
            _tsbSignIn.ImageTransparentColor = Color.Magenta;
            _tsbSignIn.Name = "_tsbSignIn";
            _tsbSignIn.Size = new Size(24, 24);
            _tsbSignIn.Text = "toolStripButton1";
            _tsbSignIn.Click += OnSecuritySignIn;
            // 
            // _tsbSignOut
            // 
            _tsbSignOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbSignOut.Enabled = false;
            _tsbSignOut.Image = Properties.Resources.user_delete;
            _tsbSignOut.ImageTransparentColor = Color.Magenta;
            _tsbSignOut.Name = "_tsbSignOut";
            _tsbSignOut.Size = new Size(24, 24);
            _tsbSignOut.Text = "toolStripButton2";
            _tsbSignOut.Click += OnSecuritySignOut;
            // 
            // _tsbManager
            // 
            _tsbManager.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbManager.Enabled = false;
            _tsbManager.Image = Properties.Resources.user_suit;
            _tsbManager.ImageTransparentColor = Color.Magenta;
            _tsbManager.Name = "_tsbManager";
            _tsbManager.Size = new Size(24, 24);
            _tsbManager.Text = "toolStripButton1";
            _tsbManager.Click += OnSecurityUserManager;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(6, 27);
            // 
            // _tsbProgOptions
            // 
            _tsbProgOptions.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbProgOptions.Image = Properties.Resources.brick;
            _tsbProgOptions.ImageTransparentColor = Color.Magenta;
            _tsbProgOptions.Name = "_tsbProgOptions";
            _tsbProgOptions.Size = new Size(24, 24);
            _tsbProgOptions.Text = "toolStripButton1";
            _tsbProgOptions.Click += OnOptionsProgram;
            // 
            // _tsbScrnCapture
            // 
            _tsbScrnCapture.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbScrnCapture.Image = Properties.Resources.picture_save;
            _tsbScrnCapture.ImageTransparentColor = Color.Magenta;
            _tsbScrnCapture.Name = "_tsbScrnCapture";
            _tsbScrnCapture.Size = new Size(24, 24);
            _tsbScrnCapture.Text = "toolStripButton1";
            _tsbScrnCapture.Click += OnScreenCapture;
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(6, 27);
            // 
            // _tsbHelp
            // 
            _tsbHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _tsbHelp.Image = Properties.Resources.help;
            _tsbHelp.ImageTransparentColor = Color.Magenta;
            _tsbHelp.Name = "_tsbHelp";
            _tsbHelp.Size = new Size(24, 24);
            _tsbHelp.Text = "toolStripButton1";
            _tsbHelp.Click += OnForceViewHelp;
            // 
            // MdiParent
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(620, 399);
            Controls.Add(_tsToolBar);
            Controls.Add(_statusStrip);
            Controls.Add(_menuStrip);
            Icon = (Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            MainMenuStrip = _menuStrip;
            MinimumSize = new Size(600, 398);
            Name = "MdiParent";
            StartPosition = FormStartPosition.CenterParent;
            Tag = "ParentMDI";
            Text = "ForceView3";
            WindowState = FormWindowState.Maximized;
            FormClosing += OnFormClosing;
            MdiChildActivate += OnMdiChildActivate;
            Shown += OnShown;
            _menuStrip.ResumeLayout(false);
            _menuStrip.PerformLayout();
            _statusStrip.ResumeLayout(false);
            _statusStrip.PerformLayout();
            _tsToolBar.ResumeLayout(false);
            _tsToolBar.PerformLayout();
            ResumeLayout(false);           
            PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; the security, license and privilege methods
        /// change the Visible and Enabled state of several of them at runtime.
        /// </summary>
        private ToolStripMenuItem _tsSystem;
        private ToolStripMenuItem _tsSystemExit;
        private ToolStripMenuItem _tsTools;
        private StatusStrip _statusStrip;
        /// <summary>
        /// Text is replaced by the User setter with the translated label and account name.
        /// </summary>
        private ToolStripStatusLabel _tsStatusLabel;
        /// <summary>
        /// Filled by Translate with the version string.
        /// </summary>
        private ToolStripStatusLabel _tsVersion;
        private ToolStripMenuItem _tsSecurity;
        private ToolStripMenuItem _tsSecurityManager;
        private ToolStripMenuItem _tsSecuritySignIn;
        private ToolStripMenuItem _tsSecuritySignOut;
        private ToolStripMenuItem _tsSecurityChangePassword;
        private ToolStripMenuItem _tsOptions;
        private ToolStripMenuItem _tsToolsAutogen;
        private ToolStripMenuItem _tsOptionsProgram;
        private ToolStripMenuItem _tsOptionsCurve;
        private ToolStripMenuItem _tsOptionsColors;
        private ToolStripMenuItem _tsToolsInterface;
        private ToolStripMenuItem _tsHelp;
        private ToolStripMenuItem _tsHelpAbout;
        private ToolStripMenuItem _tsAutoTolCalc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem _tsScreenCapture;
        private ToolStripMenuItem _tsLogOpen;
        private ToolStripMenuItem _tsToolsExporter;
        private ToolStripMenuItem _tsCfmDevice;
        private ToolStripMenuItem _tsSystemNew;
        private ToolStripMenuItem _tsViewLanguage;
        private ToolStripMenuItem _tsUserGuide;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Shared by the calibrate and feature key items; whichever show method runs last sets it.
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem _tsCalibrate;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem _tsImportExportFiles;
        private ToolStripMenuItem _tsCfmCommand;
        private ToolStripMenuItem _tsFeatureKeyCtrl;
        private ToolStrip _tsToolBar;
        private ToolStripButton _tsbSignIn;
        private ToolStripButton _tsbSignOut;
        private ToolStripButton _tsbManager;
        private ToolStripButton _tsbLogOpen;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton _tsbProgOptions;
        private ToolStripButton _tsbScrnCapture;
        private ToolStripButton _tsbHelp;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem _tsAutoLogOpen;
        private ToolStripMenuItem _tsTermValidation;
        private ToolStripSeparator _tsActivateSeparator;
        /// <summary>
        /// Visible only while the license key check passes; its Click handler is attached by the
        /// license status handler.
        /// </summary>
        private ToolStripMenuItem _tsActivateLicense;
        private ToolStripMenuItem _tsOpenCPMLogFile;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem _tsQpmLinkDebugPanel;
    }
}
