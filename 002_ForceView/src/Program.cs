using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

using ForceView.Forms;
using Talrenix.Cfm.Controls;
using Talrenix.Cfm.Interop2;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Communications.Logging;
using Talrenix.Utilities;

[assembly: InternalsVisibleTo("ForceView.Tests")]

namespace ForceView
{
    /// <summary>
    /// The start of ForceView and the state its windows share: the main window, the shared
    /// dialogs, the device models and forms, the signed-in user, the settings and the strings.
    /// </summary>
    internal static class Program
    {
        private static readonly List<MiniView> _miniviews = new List<MiniView>();
        private static readonly Dictionary<Form, FormStatusBox> _statusBoxes = new Dictionary<Form, FormStatusBox>();
        private static CustomApplicationContext _context;
        private static CfmUser _user;

        /// <summary>
        /// Id of the models that hold opened logs: no device configuration has it.
        /// </summary>
        private const int LogModelId = -1;

        /// <summary>
        /// Caption of the program's message boxes.
        /// </summary>
        internal static readonly string Name = "ForceView 3";

        internal static MdiParent MdiParent { get; private set; }
        internal static SplashForm SplashForm { get; private set; }
        internal static SettingsForm SettingsForm { get; private set; }
        internal static MachConfigForm MachConfigForm { get; private set; }
        internal static SaveFileDialog SaveFileDialog { get; private set; }
        internal static OpenFileDialog OpenFileDialog { get; private set; }

        /// <summary>
        /// The single "Popup" window of the single-popup mode, or null.
        /// </summary>
        internal static OverviewForm PopupOverviewForm { get; set; }

        /// <summary>
        /// Signs a signed-in user out after Settings.AutoSignOutInterval ms without input.
        /// </summary>
        internal static System.Windows.Forms.Timer IdleTimer { get; private set; }

        /// <summary>
        /// Devices reached through a socket relay that connect at start (ids from 255 on).
        /// </summary>
        internal static readonly List<ConnectEventArgs> SocketRelayAutoConnectList = new List<ConnectEventArgs>();

        internal static Properties.Settings Settings
        {
            get { return Properties.Settings.Default; }
        }

        internal static Talrenix.Utilities.ResourceManager RM { get; private set; }

        internal static UserDatabase UserDatabase { get; private set; }

        internal static readonly List<CfmDeviceModel> Models = new List<CfmDeviceModel>();
        internal static readonly List<DeviceForm> DeviceForms = new List<DeviceForm>();

        internal static IEnumerable<MiniView> Miniviews
        {
            get { lock (_miniviews) return _miniviews.ToArray(); }
        }

        /// <summary>
        /// Raised when serial ports or USB devices come or go.
        /// </summary>
        internal static event MethodInvoker PortsChanged;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += OnThreadException;

            // First of all: the configuration folder depends on the start-up path and switches.
            ForceViewRegistry.Initialize(args, Application.StartupPath);

            InitializeStrings(Path.Combine(Application.StartupPath, "language.db"));

            SplashForm = new SplashForm();
            SplashForm.Show();
            SplashForm.Append();

            InitializeUsers(Path.Combine(CfmRegistry.DirPath, "users.txt"));
            SplashForm.Append();

            InitializeWindows();
            MdiParent.LoadSettings();
            SplashForm.Append();

            MdiParent.InitPortPoller();
            PortPoller.PortsChanged += OnPollerPortsChanged;
            CfmOps.Control = MdiParent;

            InitializeIdleTimer();
            Application.AddMessageFilter(new InputFilter());

            if (ForceViewRegistry.Interop2)
                StartInterop2();

            if (Settings.StartInSystemTray)
                MdiParent.WindowState = FormWindowState.Minimized;

            _context = new CustomApplicationContext();
            Application.Run(_context);
        }

        /// <summary>
        /// An error left unhandled by a window is written to the event log; the program goes on.
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            EventLogWriter(e.Exception.ToString());
        }

        /// <summary>
        /// Opens the string catalogue; Program.RM and CfmOps.RM are the same object.
        /// </summary>
        internal static void InitializeStrings(string path)
        {
            Talrenix.Utilities.ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            Talrenix.Utilities.ResourceManager.Singleton = new DbResourceManager(path);
            RM = Talrenix.Utilities.ResourceManager.Singleton;
            CfmOps.RM = RM;
        }

        /// <summary>
        /// Opens the user store kept in the file at path.
        /// </summary>
        internal static void InitializeUsers(string path)
        {
            UserDatabase = new UserDatabase(path);
        }

        /// <summary>
        /// The shared file dialogs, the shared settings dialogs (before any device window) and the
        /// main window.
        /// </summary>
        internal static void InitializeWindows()
        {
            SaveFileDialog = new SaveFileDialog();
            OpenFileDialog = new OpenFileDialog();
            SettingsForm = new SettingsForm();
            MachConfigForm = new MachConfigForm();
            MdiParent = new MdiParent();
        }

        /// <summary>
        /// Starts the auto sign-out timer.
        /// </summary>
        internal static void InitializeIdleTimer()
        {
            IdleTimer = new System.Windows.Forms.Timer();
            IdleTimer.Interval = Settings.AutoSignOutInterval;
            IdleTimer.Tick += OnIdleTimerTick;
            IdleTimer.Start();
        }

        #region Interop2

        /// <summary>
        /// The permissions the interop2 client names, with the user flag each stands for.
        /// </summary>
        private static readonly KeyValuePair<UserPermission, CfmUser.Privilege>[] Permissions =
        {
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.Learn, CfmUser.Privilege.Learn),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.Configuration, CfmUser.Privilege.Configuration),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.RealTime, CfmUser.Privilege.Realtime),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.ClearCounter, CfmUser.Privilege.Counters),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.Profiler, CfmUser.Privilege.Profiler),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.ResetDefaults, CfmUser.Privilege.ResetDefaults),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.AddRemoveDevices, CfmUser.Privilege.Connection),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.MovePopups, CfmUser.Privilege.MovePopups),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.AccessAutogen, CfmUser.Privilege.Autogen),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.ProgramOptions, CfmUser.Privilege.ProgramOptions),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.GrossChgLimit, CfmUser.Privilege.SPCGrossAdj),
            new KeyValuePair<UserPermission, CfmUser.Privilege>(UserPermission.RestoreSystemTray, CfmUser.Privilege.SysemTray),
        };

        /// <summary>
        /// Publishes the interop2 managers with ForceView's callbacks (interop2 switch).
        /// </summary>
        private static void StartInterop2()
        {
            Talrenix.Cfm.Library.Interop2.Start(MdiParent,
                new PopupManager(() => ShowAllPopups(true), () => ShowAllPopups(false), c => ShowPopupOf(c, true), c => ShowPopupOf(c, false)),
                new ProfileManager(path => MdiParent.RefreshLabels(), Talrenix.Cfm.Library.Interop2.LoadProfile,
                    () => Settings.ProfileFolder, folder => { Settings.ProfileFolder = folder; Settings.Save(); }),
                new Talrenix.Cfm.Interop2.UserManager(SetPermission, ShowUserManager,
                    () => { MdiParent.OnSecuritySignOut(null, null); return true; },
                    () => UserDatabase.GetUserNames().ToArray(), SetUser,
                    (user, permission) => { SetPermission(user, permission); return SetUser(user); },
                    () => Permissions.ToDictionary(p => p.Key, p => p.Key.ToString()), GetPermission),
                new DeviceManager(GetAllDeviceModels, ShowConfiguration, Application.Exit, LoadMachineConfiguration),
                new LanguageManager(RM, MdiParent.TranslateTo));
        }

        private static void ShowPopupOf(CfmChannel channel, bool show)
        {
            foreach (ChannelControl cc in GetAllChannelControls())
            {
                if (cc.CfmChannel == channel)
                    cc.DeviceForm.ShowPopup(cc, show, true);
            }
        }

        private static void ShowConfiguration(CfmChannel channel)
        {
            foreach (ChannelControl cc in GetAllChannelControls())
            {
                if (cc.CfmChannel == channel)
                    cc.DeviceForm.OnConfig(channel);
            }
        }

        /// <summary>
        /// Writes a machine configuration file's interface, input and output settings to the device.
        /// </summary>
        private static bool LoadMachineConfiguration(string path, CfmChannel channel)
        {
            IDeviceSettings ds;
            IInterfaceSettings[] infs;
            IInputSettings inputs;
            IOutputSettings outputs;
            ICfmIPSettings ips;
            CfmFiles.LoadSettings(path, channel.Number, out ds, out infs, out inputs, out outputs, out ips);

            bool written = true;
            foreach (ISettings settings in (infs ?? new IInterfaceSettings[0]).Cast<ISettings>().Concat(new ISettings[] { inputs, outputs }))
            {
                if (settings != null)
                    written &= channel.CfmModel.Write(settings);
            }
            return written;
        }

        private static void ShowUserManager(int x, int y, bool positioned)
        {
            using (UserManager manager = new UserManager(UserDatabase))
            {
                if (positioned)
                {
                    manager.StartPosition = FormStartPosition.Manual;
                    manager.Location = new Point(x, y);
                }
                manager.ShowDialog(MdiParent);
            }
        }

        private static bool SetUser(string name)
        {
            CfmUser user = UserDatabase.GetUser(name);
            if (user == null)
                return false;
            User = user;
            MdiParent.UpdatePrivilegedUI();
            return true;
        }

        /// <summary>
        /// Gives the stored user (a new one if there is none of that name) the permissions.
        /// </summary>
        private static void SetPermission(string name, UserPermission permission)
        {
            CfmUser user = UserDatabase.GetUser(name) ?? new CfmUser(name);
            char[] flags = user.GenerateString().ToCharArray();
            foreach (KeyValuePair<UserPermission, CfmUser.Privilege> p in Permissions)
                flags[(int)p.Value] = (permission & p.Key) != 0 ? '1' : '0';
            UserDatabase.QueueUpdate(CfmUser.GenerateUser(new object[] { user.Username, user.Password, new string(flags) }));
            UserDatabase.Commit();
        }

        private static UserPermission GetPermission(string name)
        {
            CfmUser user = UserDatabase.GetUser(name);
            UserPermission permission = UserPermission.None;
            if (user != null)
            {
                foreach (KeyValuePair<UserPermission, CfmUser.Privilege> p in Permissions)
                {
                    if (user.Get((int)p.Value))
                        permission |= p.Key;
                }
            }
            return permission;
        }

        #endregion

        #region Users

        /// <summary>
        /// The signed-in user; setting it updates the main window's user display.
        /// </summary>
        internal static CfmUser User
        {
            get { return _user; }
            set
            {
                _user = value;
                CfmUser.CurrentUser = value;
                if (MdiParent != null)
                    MdiParent.User = value;
            }
        }

        /// <summary>
        /// Signs the user in when the password is the stored one.
        /// </summary>
        internal static bool SignInHandler(string user, string password)
        {
            CfmUser found = UserDatabase.GetUser(user);
            if (found == null || !String.Equals(found.Password, password))
                return false;

            User = found;
            return true;
        }

        internal static DialogResult ShowLoginDialog()
        {
            return ShowLoginDialog(false);
        }

        /// <summary>
        /// The sign-in dialog; from the tray it stays on top, as the main window may be hidden.
        /// </summary>
        private static DialogResult ShowLoginDialog(bool fromTray)
        {
            using (LoginForm login = new LoginForm(SignInHandler, RM, Talrenix.Utilities.ResourceManager.CultureInfo))
            {
                if (fromTray || MdiParent == null || !MdiParent.Visible)
                {
                    login.TopMost = true;
                    login.StartPosition = FormStartPosition.CenterScreen;
                    return login.ShowDialog();
                }
                return login.ShowDialog(MdiParent);
            }
        }

        /// <summary>
        /// True when the user holds the privilege; otherwise offers the sign-in dialog and is true
        /// only when someone then signs in.
        /// </summary>
        internal static bool CheckAuthorization(bool privilege, bool fromTray = false)
        {
            if (privilege)
                return true;

            if (ShowLoginDialog(fromTray) != DialogResult.OK)
                return false;

            if (MdiParent != null)
                MdiParent.UpdatePrivilegedUI();
            return true;
        }

        /// <summary>
        /// Whether the operating-system account is an administrator.
        /// </summary>
        internal static bool IsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks for the secret of the hidden service menus; entry starts with the given text.
        /// </summary>
        internal static bool PassSecretCheck(string secret, string entry)
        {
            using (LoginForm prompt = new LoginForm((u, p) => p == secret, RM, Talrenix.Utilities.ResourceManager.CultureInfo, false, entry))
                return prompt.ShowDialog(MdiParent) == DialogResult.OK;
        }

        internal static void OnResetIdleTimer(object sender, EventArgs e)
        {
            if (IdleTimer != null)
            {
                IdleTimer.Stop();
                IdleTimer.Start();
            }
        }

        private static void OnIdleTimerTick(object sender, EventArgs e)
        {
            if (!Settings.IsAutoSignOutDisabled && User != null
                && !String.Equals(User.Username, CfmUser.DefaultUsername, StringComparison.OrdinalIgnoreCase))
            {
                MdiParent.OnSecuritySignOut(null, null);
            }
        }

        /// <summary>
        /// Keyboard and mouse input restarts the idle timer.
        /// </summary>
        private class InputFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN, WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MOUSEWHEEL
                if (m.Msg == 0x0100 || m.Msg == 0x0201 || m.Msg == 0x0204 || m.Msg == 0x020A)
                    OnResetIdleTimer(null, EventArgs.Empty);
                return false;
            }
        }

        #endregion

        #region Strings and looks

        /// <summary>
        /// Translates every open window into the culture.
        /// </summary>
        internal static void Translate(Talrenix.Utilities.ResourceManager rm, CultureInfo culture)
        {
            List<ITranslatable> targets = new List<ITranslatable> { MdiParent, SettingsForm, MachConfigForm };
            foreach (Form form in Application.OpenForms)
            {
                ITranslatable t = form as ITranslatable;
                if (t != null && !targets.Contains(t))
                    targets.Add(t);
            }
            foreach (ITranslatable t in targets)
            {
                if (t != null)
                    t.Translate(rm, culture);
            }
        }

        internal static void SetIcon(Form f, Image img)
        {
            using (Bitmap bmp = new Bitmap(img))
                f.Icon = Icon.FromHandle(bmp.GetHicon());
        }

        /// <summary>
        /// The path with its middle replaced by "..." so that it fits width pixels.
        /// </summary>
        internal static string GetCompactedString(string path, Font font, int width)
        {
            if (string.IsNullOrEmpty(path) || TextRenderer.MeasureText(path, font).Width <= width)
                return path;

            int cut = path.LastIndexOfAny(new char[] { '\\', '/' });
            string end = cut < 0 ? path : path.Substring(cut);
            for (int len = path.Length - end.Length - 1; len > 0; len--)
            {
                string s = path.Substring(0, len) + "..." + end;
                if (TextRenderer.MeasureText(s, font).Width <= width)
                    return s;
            }
            return "..." + end;
        }

        /// <summary>
        /// The channel's name, else the default unit name with the device id and channel number.
        /// </summary>
        internal static string NameOf(CfmChannel channel)
        {
            if (!string.IsNullOrWhiteSpace(channel.Registry.Name))
                return channel.Registry.Name;
            return string.Format("{0} {1}-{2}", Settings.DefaultUnitName, channel.CfmModel.Id, channel.Number);
        }

        internal static void EditName(CfmChannel channel)
        {
            using (NameForm form = new NameForm(NameOf(channel), Properties.Resources.tick, Properties.Resources.cross))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(MdiParent) != DialogResult.OK)
                    return;

                channel.Registry.Name = form.TheName.Trim();
                channel.CfmModel.Registry.Save();
                MdiParent.RefreshLabels();
            }
        }

        /// <summary>
        /// Gives a new channel the stored colours; the advanced SPC button only where a device
        /// window handles it.
        /// </summary>
        internal static void MakePretty(CfmChannel channel, bool isLogView)
        {
            channel.SetColors(CfmColorRegistry.CurveColors, CfmColorRegistry.ThumbColors, CfmColorRegistry.TrendColors);
            channel.Trends[0].ShowSPCAdvanceBtn(!isLogView);
        }

        /// <summary>
        /// Brings the owner up full size with the target controls in front.
        /// </summary>
        internal static void GoIntoZoomMode(Form owner, CfmDeviceModel[] models, Control[] targets)
        {
            owner.WindowState = FormWindowState.Maximized;
            foreach (Control c in targets)
                c.BringToFront();
        }

        #endregion

        #region Devices and views

        /// <summary>
        /// A new device model; without an id the lowest id from 1 that no device uses.
        /// </summary>
        internal static CfmDeviceModel InitializeNewModel(int id = -1)
        {
            if (id < 0)
            {
                HashSet<int> used = new HashSet<int>(CfmRegistry.GetDeviceIds());
                foreach (CfmDeviceModel m in Models)
                    used.Add(m.Id);
                for (id = 1; used.Contains(id); id++)
                {
                }
            }

            CfmDeviceModel model = new CfmDeviceModel(id);
            lock (Models)
                Models.Add(model);
            AutoProfiler.Add(model);
            model.Disposed += (s, e) =>
            {
                lock (Models)
                    Models.Remove(model);
            };
            return model;
        }

        /// <summary>
        /// A new device window, listed until it is disposed.
        /// </summary>
        internal static DeviceForm GenerateDeviceForm(CfmDeviceModel model)
        {
            DeviceForm df = new DeviceForm(model);
            DeviceForms.Add(df);
            df.Disposed += (s, e) => DeviceForms.Remove(df);
            return df;
        }

        /// <summary>
        /// Redraws a newly shown window with all its tabs at once.
        /// </summary>
        internal static void ResumeDrawing(Control c)
        {
            c.Refresh();
        }

        internal static IEnumerable<DeviceForm> GetAllDeviceForms()
        {
            return DeviceForms.ToArray();
        }

        internal static IEnumerable<CfmDeviceModel> GetAllDeviceModels()
        {
            lock (Models)
                return Models.ToArray();
        }

        internal static IEnumerable<ChannelControl> GetAllChannelControls()
        {
            return DeviceForms.SelectMany(df => df.ChannelControls).ToArray();
        }

        internal static MiniView InitializeNewMiniview(CfmChannel channel)
        {
            MiniView mv = new MiniView(channel);
            lock (_miniviews)
                _miniviews.Add(mv);
            mv.Disposed += (s, e) =>
            {
                lock (_miniviews)
                    _miniviews.Remove(mv);
            };
            return mv;
        }

        internal static void OpenForceView()
        {
            _context.OpenForceView();
        }

        /// <summary>
        /// Stops watching the ports once no device waits for a connection.
        /// </summary>
        internal static void StopPolling()
        {
            if (GetAllDeviceModels().All(m => m.ConnectionArgs != null || m.UserDisconnected))
                PortPoller.Stop();
        }

        #endregion

        #region Popups

        internal static void ShowAllPopups(bool show)
        {
            foreach (DeviceForm df in GetAllDeviceForms())
            {
                foreach (ChannelControl cc in df.ChannelControls.ToArray())
                    df.ShowPopup(cc, show, true);
            }

            if (!show && PopupOverviewForm != null)
                PopupOverviewForm.Close();
        }

        internal static void SetAllPopupsTopMost(bool topMost)
        {
            foreach (Form f in FindPopups())
                f.TopMost = topMost;
        }

        internal static bool IsPopups()
        {
            return FindPopups().Any();
        }

        internal static IEnumerable<Form> FindPopups()
        {
            List<Form> popups = new List<Form>();
            foreach (ChannelControl cc in GetAllChannelControls())
            {
                if (cc.PopupForm != null)
                    popups.Add(cc.PopupForm);
            }
            if (PopupOverviewForm != null)
                popups.Add(PopupOverviewForm);
            return popups;
        }

        #endregion

        #region Connections

        private static void OnPollerPortsChanged(object sender, EventArgs e)
        {
            MethodInvoker handler = PortsChanged;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// The connect choices: each serial port, each USB device and Ethernet.
        /// </summary>
        internal static void GenerateConnectOptions(ConnectHandlers ch, out List<CommConnection> list)
        {
            list = new List<CommConnection>();
            foreach (string port in SerialPort.GetPortNames().OrderBy(p => p))
                list.Add(new CommConnection(port, ConnectionType.Serial) { Click = ch.Serial });

            foreach (FT_DeviceInfo info in FT_DeviceInfo.GetDevices())
                list.Add(new CommConnection(info.ToString(), ConnectionType.Usb) { Tag = info, Click = ch.Usb });

            list.Add(new CommConnection(RM.GetString("SC_Ethernet"), ConnectionType.Ethernet) { Click = ch.Ethernet });
        }

        /// <summary>
        /// The IP addresses the devices are connected to.
        /// </summary>
        internal static string[] GetAllUsedIPs()
        {
            List<string> ips = new List<string>();
            foreach (CfmDeviceModel m in GetAllDeviceModels())
            {
                ConnectEventArgs args = m.ConnectionArgs;
                if (args != null && args.ConnectionInfo.IPAddress != null
                    && (args.ConnectionType == ConnectionType.Ethernet || args.ConnectionType == ConnectionType.SocketRelay))
                    ips.Add(args.ConnectionInfo.IPAddress.ToString());
            }
            return ips.ToArray();
        }

        internal static bool IsIPAssigned(string ip)
        {
            return GetAllUsedIPs().Contains(ip);
        }

        /// <summary>
        /// Shows the parent's connection status box (modal with buttons, else without); false when
        /// the parent already has one.
        /// </summary>
        internal static bool ShowConnectionStatusBox(Form parent, CfmDeviceModel m, string msg, bool modal)
        {
            if (MdiParent.InvokeRequired)
            {
                MdiParent.BeginInvoke(new MethodInvoker(() => ShowConnectionStatusBox(parent, m, msg, modal)));
                return true;
            }

            if (_statusBoxes.ContainsKey(parent))
                return false;

            FormStatusBox box = new FormStatusBox(parent, msg, !modal, !modal);
            box.Text = m.ToString();
            if (modal)
            {
                box.ShowDialog(parent);
                box.Dispose();
                return true;
            }

            _statusBoxes.Add(parent, box);
            box.FormClosed += (s, e) => _statusBoxes.Remove(parent);
            box.Show();
            return true;
        }

        internal static void RepromptCommStatusBox(Form parent)
        {
            if (MdiParent.InvokeRequired)
            {
                MdiParent.BeginInvoke(new MethodInvoker(() => RepromptCommStatusBox(parent)));
                return;
            }

            FormStatusBox box;
            if (_statusBoxes.TryGetValue(parent, out box))
            {
                box.Show();
                box.Activate();
            }
        }

        internal static void DestroyCommStatusBox(Form parent)
        {
            if (MdiParent.InvokeRequired)
            {
                MdiParent.BeginInvoke(new MethodInvoker(() => DestroyCommStatusBox(parent)));
                return;
            }

            FormStatusBox box;
            if (_statusBoxes.TryGetValue(parent, out box))
            {
                _statusBoxes.Remove(parent);
                box.Close();
                box.Dispose();
            }
        }

        #endregion

        #region Files and logs

        private static string PresetFolder
        {
            get { return Path.Combine(CfmRegistry.DirPath, "presets"); }
        }

        /// <summary>
        /// The default channel settings (Load/Save Defaults of the settings dialog).
        /// </summary>
        internal static string DefaultAnalysisFile
        {
            get { return Path.Combine(PresetFolder, "default.settings"); }
        }

        internal static void CreatePresetFolder()
        {
            Directory.CreateDirectory(PresetFolder);
        }

        /// <summary>
        /// The product's default preset with the extension: its path if it exists, else "";
        /// savePath is where it is saved.
        /// </summary>
        internal static string GetDefaultFilePath(ProductId id, string ext, out string savePath)
        {
            CreatePresetFolder();
            savePath = Path.Combine(PresetFolder, id.ToString() + ext);
            return File.Exists(savePath) ? savePath : "";
        }

        /// <summary>
        /// Deletes the files in dir matching pattern last written more than days ago.
        /// </summary>
        internal static void ClearFilesByDate(string dir, int days, string pattern)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return;

            DateTime limit = DateTime.Now.AddDays(-days);
            foreach (string file in Directory.GetFiles(dir, pattern, SearchOption.AllDirectories))
            {
                try
                {
                    if (File.GetLastWriteTime(file) < limit)
                        File.Delete(file);
                }
                catch (IOException)
                {
                    // a log still open stays
                }
            }
        }

        internal static void ClearBackgroundHistoryByDate()
        {
            ClearFilesByDate(Settings.AutoLogFolderPath, Settings.BackgroundLogHistorDays, "*.fvdb");
        }

        /// <summary>
        /// Asks for a file and saves the device's channel settings and learn curves to it.
        /// </summary>
        internal static void ExportSettings(CfmDeviceModel model)
        {
            SaveFileDialog.Title = RM.GetString("DF_ExportChannelSettings");
            SaveFileDialog.Filter = "CFM Settings|*.settings";
            SaveFileDialog.DefaultExt = "settings";
            SaveFileDialog.AddExtension = true;
            SaveFileDialog.FileName = NameOf(model.Channels[0]);
            SaveFileDialog.InitialDirectory = Settings.ProfileFolder;
            if (SaveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            IChannelSettings[] cs = model.Channels.Select(c => c.Memory.ChannelSettings).ToArray();
            ICurveResponse[] learn = model.Channels.Select(c => c.Memory.LearnCurve).ToArray();
            VersionInfo ver = new VersionInfo();
            ver.FirmwareVer = model.FirmwareVersion;
            ver.ProductID = model.ProductID.ToString();
            ver.SoftwareVer = Application.ProductVersion;
            ver.ProtocolVer = model.ProtocolVersion.ToString();

            if (CfmFiles.SaveSettings(SaveFileDialog.FileName, model.ProductID, learn, cs, model.Memory.DeviceSettings, ver))
                CfmMessages.SettingsSaved();
            else
                CfmMessages.FileSaveError();
        }

        /// <summary>
        /// Asks for a log file (filter set by the caller), remembers its folder and opens it in
        /// the log viewer.
        /// </summary>
        internal static void LogOpen(string initialDir, bool isAutoLog)
        {
            if (!string.IsNullOrEmpty(initialDir))
                OpenFileDialog.InitialDirectory = initialDir;
            OpenFileDialog.FileName = "";
            if (OpenFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string path = OpenFileDialog.FileName;
            if (isAutoLog)
                Settings.PrevAutoLogFolderPath = Path.GetDirectoryName(path);
            else
                Settings.PrevLogFolderPath = Path.GetDirectoryName(path);
            Settings.Save();

            ShowLogViewer(path, null, null, FormWindowState.Maximized);
        }

        /// <summary>
        /// Shows a log that CfmOps.LogOpen has loaded in a new log viewer.
        /// </summary>
        internal static void OnCallLogViewer(List<CfmLogEntry> entries, string logPath, LogHeader header, FormWindowState windowState)
        {
            if (entries.Count == 0)
                CfmMessages.NoEntries();
            else
                ShowLogViewer(logPath, entries, header, windowState);
        }

        /// <summary>
        /// Loads the log into a read-only model, one channel per logged channel, and shows it in
        /// a log viewer inside the main window; entries and header, when given, are the log as
        /// already read.
        /// </summary>
        internal static LogViewForm ShowLogViewer(string path, List<CfmLogEntry> entries, LogHeader header, FormWindowState windowState)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            CfmDeviceModel model = new CfmDeviceModel(LogModelId, true, false);
            model.Disposed += (s, e) => model.Registry.Delete();
            CfmChannel[] channels;
            LogHeader loadedHeader;
            int maxRecs;
            List<CfmLogEntry> loaded = model.LogOpen(path, MdiParent, ext == ".fvdb" ? null : ext, -1, out maxRecs, out channels, out loadedHeader);
            if (loaded == null || loaded.Count == 0)
            {
                model.Dispose();
                CfmMessages.NoEntries();
                return null;
            }

            LogViewForm viewer = new LogViewForm(model, entries ?? loaded, header ?? loadedHeader, path);
            viewer.MdiParent = MdiParent;
            viewer.LoadLog(channels, path, header ?? loadedHeader);
            viewer.WindowState = windowState;
            viewer.Show();
            return viewer;
        }

        /// <summary>
        /// Writes an application event to the Windows event log, elsewhere (or without the right to
        /// register the source) to events.log in the configuration folder.
        /// </summary>
        internal static void EventLogWriter(string message)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    EventLog.WriteEntry(Name, message, EventLogEntryType.Information);
                    return;
                }
                catch (Exception)
                {
                    // the file below
                }
            }
            File.AppendAllText(Path.Combine(CfmRegistry.DirPath, "events.log"),
                DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
        }

        /// <summary>
        /// Opens the user guide beside the program; where no viewer takes it, the error goes to the events log.
        /// </summary>
        internal static void OpenHelpManual()
        {
            string path = Path.Combine(Application.StartupPath, "ForceView User Guide.pdf");
            if (File.Exists(path))
            {
                try
                {
                    Process.Start(path);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    EventLogWriter(ex.ToString());
                }
            }
            else
                CfmMessages.FileNotFound(path);
        }

        /// <summary>
        /// Waits ms milliseconds while the windows keep working.
        /// </summary>
        internal static void WaitDelay(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        #endregion
    }
}
