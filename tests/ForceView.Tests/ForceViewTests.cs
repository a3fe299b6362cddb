/*
 * Drives ForceView's `Program`, its windows and its settings the way the running program does. The
 * module initializer `TestProcess.Start` runs once when the assembly loads: it makes a unique temp
 * start-up folder holding `colors.ini`, initializes the registry and colours, and deletes the
 * folder at process exit. `ForceViewTests` runs in a collection with parallelization disabled
 * because `Program` is static. Each test's constructor loads a fresh user file and the windows and
 * signs in "operator", and `Dispose` closes device windows, deletes their models' registry
 * entries, stops the device and re-initializes the registry. Helpers pump the Windows Forms
 * message loop until a condition holds, answer modal dialogs from timers, and connect device
 * windows to a local `Device` over loopback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Xunit;
using Device = CfmDeviceStandIn.Device;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared under this name in this namespace so that C# treats `TestProcess.Start` as a module
    /// initializer, run once before any test code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace ForceView.Tests
{
    /// <summary>
    /// The test process starts as the program does, before any test: its start-up folder (holding the
    /// colour seed) fixes the configuration folder and the colours once for every test. Windows made by
    /// tests install no synchronization context on the test threads (the tests pump their messages
    /// themselves), so background work started later on such a thread still completes.
    /// </summary>
    internal static class TestProcess
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test run gets its own folder
        /// and runs do not share files.
        /// </summary>
        internal static readonly string StartupDir = Path.Combine(Path.GetTempPath(), "fvstart-" + Guid.NewGuid().ToString("N"));

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            // Has to be off before the first control is created, because a control installs the
            // context when it is made.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            string programDir = Path.GetDirectoryName(typeof(TestProcess).Assembly.Location);
            Directory.CreateDirectory(StartupDir);
            // the colour seed where CfmColorRegistry looks for it, with MONO_IOMAP and without
            File.Copy(Path.Combine(programDir, "colors.ini"), StartupDir + "\\colors.ini", true);
            File.Copy(Path.Combine(programDir, "colors.ini"), Path.Combine(StartupDir, "colors.ini"), true);
            // An empty argument list, with the fresh folder as start-up folder.
            ForceViewRegistry.Initialize(new string[0], StartupDir);
            // Forces `CfmColorRegistry`'s static constructor to run now, after the seed has been
            // copied, instead of at its first use in some test.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CfmColorRegistry).TypeHandle);
            // without MONO_IOMAP the backslash paths are names beginning with the folder's name
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                // The pattern matches both the folder and any files whose names begin with the
                // folder's name; directories are deleted recursively.
                string pattern = Path.GetFileName(StartupDir) + "*";
                foreach (string file in Directory.GetFiles(Path.GetTempPath(), pattern))
                    File.Delete(file);
                foreach (string dir in Directory.GetDirectories(Path.GetTempPath(), pattern))
                    Directory.Delete(dir, true);
            };
        }
    }

    /// <summary>
    /// Program's state is the process's: these tests run alone, after the parallel tests.
    /// </summary>
    [CollectionDefinition("ForceView", DisableParallelization = true)]
    public class ForceViewCollection
    {
    }

    /// <summary>
    /// The main-window and device-window jobs, through ForceView's own start-up pieces.
    /// </summary>
    [Collection("ForceView")]
    public partial class ForceViewTests : IDisposable
    {
        private static readonly string StartupDir = TestProcess.StartupDir;
        /// <summary>
        /// One users file per test instance, so password changes in one test never reach another;
        /// `ChangedPasswordIsKeptByTheUserStore` reads this file back.
        /// </summary>
        private readonly string _usersFile = Path.Combine(StartupDir, "users-" + Guid.NewGuid().ToString("N") + ".txt");
        /// <summary>
        /// Shared by all instances and raised with `Interlocked`, so model ids run 201, 202 and so
        /// on and never repeat within a run.
        /// </summary>
        private static int _nextId;
        private Device _device;

        /// <summary>
        /// Runs once, before the first instance is made, so strings are loaded for every test.
        /// </summary>
        static ForceViewTests()
        {
            Program.InitializeStrings(Path.Combine(Path.GetDirectoryName(typeof(ForceViewTests).Assembly.Location), "language.db"));
        }

        /// <summary>
        /// Users must be loaded before `Program.User` is looked up. Signing in "operator" gives the
        /// baseline that the sign-in tests fall back to.
        /// </summary>
        public ForceViewTests()
        {
            Program.InitializeUsers(_usersFile);
            Program.InitializeWindows();
            Program.Settings.AutoLogFolderPath = Path.Combine(StartupDir, "autolog");
            Program.User = Program.UserDatabase.GetUser("operator");
        }

        public void Dispose()
        {
            // The model list is copied to an array first, so the registry entries can still be
            // deleted after their forms are disposed.
            CfmDeviceModel[] models = Program.GetAllDeviceModels().ToArray();
            foreach (DeviceForm df in Program.GetAllDeviceForms())
                df.Dispose();
            foreach (CfmDeviceModel m in models)
                m.Registry.Delete();
            if (_device != null)
                _device.Dispose();
            // Clearing `CfmOps.Control` and the viewer handler, and disposing the main window,
            // leaves nothing from this test for the next one's `InitializeWindows`.
            CfmOps.Control = null;
            CfmOps.CallLogViewer -= Program.OnCallLogViewer;
            Program.MdiParent.Dispose();
            Talrenix.Cfm.Library.Interop2.Stop();
            // Resets the configuration to the start-up folder so every test begins from the same
            // registry state.
            ForceViewRegistry.Initialize(new string[0], StartupDir);
        }

        /// <summary>
        /// Tests create no synchronization context, so timers, `Shown` events and marshalled work
        /// only run while `DoEvents` pumps. The loop checks every 20 ms for at most 15 s by
        /// default, then asserts `done()` once more, so a timeout shows up as a failed assertion.
        /// </summary>
        private static void PumpUntil(Func<bool> done, int ms = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Shows the main window and waits until it is shown.
        /// </summary>
        private static void ShowMainWindow()
        {
            bool shown = false;
            // Subscribing before `Show` makes sure the `Shown` event cannot be missed.
            Program.MdiParent.Shown += (s, e) => shown = true;
            Program.MdiParent.Show();
            PumpUntil(() => shown);
        }

        /// <summary>
        /// Answers the next modal dialog: fills its text boxes and presses OK (or Cancel).
        /// </summary>
        private static void AnswerNextDialog(bool ok, params string[] texts)
        {
            // A Windows Forms timer still ticks while a modal dialog's own message loop runs, so
            // it can answer a dialog that blocks the caller. It checks every 100 ms for a
            // `LoginForm` and disposes itself once it finds one, so it answers only once. `texts`
            // fill the text boxes in `Controls` order, so there must be at least as many boxes as
            // texts.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<LoginForm>().FirstOrDefault();
                if (dialog == null)
                    return;
                t.Dispose();
                TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < texts.Length; i++)
                    boxes[i].Text = texts[i];
                ((IButtonControl)(ok ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
            };
            t.Start();
        }

        /// <summary>
        /// Add Device as the main window does it, connected to the device stand-in over Ethernet.
        /// </summary>
        private DeviceForm ConnectDeviceWindow(int channels = 2, ProductId product = ProductId.Unknown)
        {
            // Kept in `_device` so `Dispose` stops it even if the test fails.
            _device = new Device(0, channels) { PushInterval = 300, Product = product };
            _device.Start();

            // The main window's handle marshals to this thread (not shown: it would start the configured devices).
            IntPtr handle = Program.MdiParent.Handle;
            CfmOps.Control = Program.MdiParent;
            // a device id that no other test's model takes
            CfmDeviceModel model = Program.InitializeNewModel(200 + System.Threading.Interlocked.Increment(ref _nextId));
            DeviceForm df = Program.GenerateDeviceForm(model);
            df.MdiParent = Program.MdiParent;
            df.Show();
            Program.ResumeDrawing(df);
            // Connects over Ethernet to the loopback port of the device started above.
            df.SetConnection(model, new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(IPAddress.Loopback, _device.Port, null), true), true);
            // Returns only after the model is connected and every channel's settings have been
            // read, which later tests rely on.
            PumpUntil(() => model.Connected && model.Channels.All(c => c.Memory.ChannelSettings != null));
            return df;
        }

        [Fact]
        public void SettingsDialogListsEachPageByName()
        {
            DeviceForm df = ConnectDeviceWindow();
            // Calls the private set-up through reflection to fill the dialog's controls without
            // showing it modally; the arguments are the model and 0.
            typeof(SettingsForm).GetMethod("InitShowDialog", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.SettingsForm, new object[] { df.CurrentModel, 0 });
            var pages = (ListBox)typeof(SettingsForm).GetField("_lstSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.SettingsForm);

            var names = pages.Items.Cast<object>().Select(pages.GetItemText).ToList();
            Assert.Contains("Sensor Settings", names);
            // Equal counts mean no page name appears twice.
            Assert.Equal(names.Count, names.Distinct().Count());
            df.Close();
        }

        [Fact]
        public void SettingsDialogChannelTabsStayInChannelOrder()
        {
            DeviceForm df = ConnectDeviceWindow();
            typeof(SettingsForm).GetMethod("InitShowDialog", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.SettingsForm, new object[] { df.CurrentModel, 0 });
            var tabs = (TabControl)typeof(SettingsForm).GetField("_tabChannels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.SettingsForm);

            // Selecting another tab must not reorder the tab pages.
            tabs.SelectedIndex = 1;

            Assert.Equal(df.CurrentModel.Channels.Select(Program.NameOf), tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            df.Close();
        }

        [Fact]
        public void ExportCsvInTheSettingsDialogWritesTheDialogsValues()
        {
            DeviceForm df = ConnectDeviceWindow();
            string csv = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".csv");
            // Runs once the settings dialog is shown. `ShowDialog` below blocks until `f.Close`,
            // so all work happens inside this callback. A tolerance of 7.7m is expected in the CSV
            // as "LearnTolerance, 7.7%".
            AnswerWhenShown<SettingsForm>(f =>
            {
                Find<NumericUpDown>(f, "_numTolerance").Value = 7.7m;
                AnswerFileDialog(Program.SaveFileDialog, csv);
                using (AnswerMessageBoxes(DialogResult.Yes))
                    RunHandler(f, "OnSaveFriendlyFormat");
                f.Close();
            });

            Program.SettingsForm.ShowDialog(df, df.CurrentModel, 0);

            Assert.Contains("LearnTolerance, 7.7%", File.ReadAllLines(csv));
        }

        [Fact]
        public void ProfileChosenInTheDeviceWindowIsLoadedIntoTheChannel()
        {
            // an unnamed single channel auto-logs into the root folder ("\\" + file name)
            Program.Settings.DisableAutoLog = true;
            DeviceForm df = ConnectDeviceWindow(1);
            CfmChannel channel = df.ChannelControls[0].CfmChannel;
            // Cloned so the tolerance of 77 goes only into the saved profile, not into the
            // channel's memory, until the profile is loaded.
            IChannelSettings cs = channel.Memory.ChannelSettings.Clone();
            cs.LearnTolerance = 77;
            Program.Settings.ProfileFolder = Path.Combine(StartupDir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.Settings.ProfileFolder);
            string profile = Path.Combine(Program.Settings.ProfileFolder, "part.settings");
            // The profile holds just this one channel's settings together with the device
            // settings.
            Assert.True(CfmFiles.SaveSettings(profile, df.CurrentModel.ProductID, new[] { cs }, df.CurrentModel.Memory.DeviceSettings, new VersionInfo()));
            // Signs in as admin before the profile is loaded.
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));

            // picks the profile and applies it; the messages that follow are answered
            System.Windows.Forms.Timer boxes = AnswerMessageBoxes(DialogResult.OK);
            AnswerWhenShown<ForceView.Forms.ProfileSelectionForm>(dialog =>
            {
                dialog.Controls.Find("_lstProfileList", true).OfType<ListBox>().Single().SelectedIndex = 0;
                dialog.Controls.Find("_cmdApply", true).OfType<Button>().Single().PerformClick();
                if (dialog.Visible)
                    dialog.Close();
            });
            // Blocks in the profile dialog while the timers set up above pick the profile and
            // answer the messages.
            DialogResult result = df.OnProfileLoad(channel);

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(profile, channel.Registry.ProfilePath);
            // Read back from the device until the loaded tolerance of 77 appears.
            PumpUntil(() => channel.ReadChannelSettings().LearnTolerance == 77);
            boxes.Dispose();
            // `Reload` drops the `DisableAutoLog` and `ProfileFolder` changes made at the start of
            // this test.
            Program.Settings.Reload();
        }

        [Fact]
        public void SignInTakesTheStoredPasswordOnly()
        {
            // A wrong password fails and leaves "operator" signed in.
            Assert.False(Program.SignInHandler("admin", "wrong"));
            Assert.Equal("operator", Program.User.Username);

            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            Assert.Equal("admin", Program.User.Username);
            Assert.Same(Program.User, CfmUser.CurrentUser);
        }

        [Fact]
        public void IdleTimeSignsASignedInUserOut()
        {
            Program.InitializeIdleTimer();
            // A 100 ms interval makes the idle sign-out happen within the 3 s wait.
            Program.IdleTimer.Interval = 100;
            Assert.True(Program.SignInHandler("maintenance", CfmUser.MaintPassword));

            PumpUntil(() => Program.User.Username == "operator", 3000);
            Program.IdleTimer.Dispose();
        }

        [Fact]
        public void ChangedPasswordIsKeptByTheUserStore()
        {
            Assert.True(Program.SignInHandler("maintenance", CfmUser.MaintPassword));
            // The private handler takes the old password, the new one and its confirmation.
            MethodInfo handler = typeof(MdiParent).GetMethod("ChangePasswordHandler", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.True((bool)handler.Invoke(Program.MdiParent, new object[] { CfmUser.MaintPassword, "n3w", "n3w" }));

            // A new `UserDatabase` reads the file from disk, which proves the change was written
            // out, not just held in memory.
            Assert.Equal("n3w", new UserDatabase(_usersFile).GetUser("maintenance").Password);
            Assert.True(Program.SignInHandler("maintenance", "n3w"));
        }

        [Fact]
        public void CheckAuthorizationRefusesUntilSomeoneSignsIn()
        {
            // `CheckAuthorization(true)` succeeds for the signed-in operator without showing the
            // login dialog.
            Assert.True(Program.CheckAuthorization(true));

            // The answer is queued before the call because `CheckAuthorization(false)` blocks in
            // the modal login dialog.
            AnswerNextDialog(false);
            Assert.False(Program.CheckAuthorization(false));
            Assert.Equal("operator", Program.User.Username);

            AnswerNextDialog(true, "admin", CfmUser.AdminPassword);
            Assert.True(Program.CheckAuthorization(false));
            Assert.Equal("admin", Program.User.Username);
        }

        [Fact]
        public void ProgramOptionsOpenWithTheDefaultsAndSurviveSaveAndReload()
        {
            Program.Settings.Reset();
            using (OptionsForm form = new OptionsForm())
                Assert.Equal(Program.Settings.AutoSignOutInterval / 1000, (int)form.Controls.Find("_numAutoSignOut", true).OfType<NumericUpDown>().Single().Value);

            Program.Settings.Reload();
            Program.Settings.BackgroundLogHistorDays = 30;
            Program.Settings.PopupBorderStyle = FormBorderStyle.None;
            Program.Settings.Save();
            // Changed without saving, so `Reload` must bring back the saved 30.
            Program.Settings.BackgroundLogHistorDays = 7;
            Program.Settings.Reload();

            Assert.Equal(30, Program.Settings.BackgroundLogHistorDays);
            Assert.Equal(FormBorderStyle.None, Program.Settings.PopupBorderStyle);
            // A value never touched keeps its default through the save and reload.
            Assert.Equal("CFM", Program.Settings.DefaultUnitName);
            Program.Settings.Reset();
        }

        [Fact]
        public void DeviceWindowReadsTheSettingsAndShowsPushedCurves()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.ChannelControls[0].CfmChannel;

            // Waiting for a first curve and then a different one shows that pushes keep arriving,
            // not just a single one.
            PumpUntil(() => channel.CurveImage.RunCurve != null);
            ICurveResponse shown = channel.CurveImage.RunCurve;
            PumpUntil(() => channel.CurveImage.RunCurve != shown);
            Assert.Equal(2, df.ChannelControls.Count);
            // Only the loopback address used by the connection counts as assigned.
            Assert.True(Program.IsIPAssigned("127.0.0.1"));
            Assert.False(Program.IsIPAssigned("127.0.0.2"));
        }

        [Fact]
        public void CurvesStillArriveAfterThePopupsClose()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.ChannelControls[0].CfmChannel;

            Program.ShowAllPopups(true);
            Assert.True(Program.IsPopups());
            // as MiniView Expand leaves popup mode
            Program.ShowAllPopups(false);
            PumpUntil(() => channel.CurveImage.RunCurve != null);
            ICurveResponse shown = channel.CurveImage.RunCurve;
            PumpUntil(() => channel.CurveImage.RunCurve != shown);
        }

        [Fact]
        public void AdvancedSpcGivesTheCurveAreaDeviationInTheDeviceWindowsUnits()
        {
            // A model with no device connection; the trend readings below are set directly.
            CfmDeviceModel model = Program.InitializeNewModel(200 + System.Threading.Interlocked.Increment(ref _nextId));
            CfmChannel channel = new CfmChannel(1);
            model.AddChannel(channel);
            Talrenix.Imaging.TrendGraph trend = channel.Trends[0];
            trend.State.Readings = new List<Talrenix.Imaging.TrendGraphReading>
            {
                new Talrenix.Imaging.TrendGraphReading { Value1 = 15 },
                new Talrenix.Imaging.TrendGraphReading { Value1 = 25 },
            };
            // The readings 15 and 25 average 20, shown as "2.0", and their maximum of 25 is shown
            // as "2.5", so the displayed values are a tenth of the readings.
            trend.State.Values.UpperLimit = 1000;

            using (FormAdvSPC spc = new FormAdvSPC(channel, trend))
            {
                Assert.Equal("2.0", spc.Controls.Find("_lblMeanVal", true).Single().Text);
                Assert.Equal("2.5", spc.Controls.Find("_lblMaxVal", true).Single().Text);
            }
        }

        [Fact]
        public void RecordedLogOpensInTheLogViewer()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            string path = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".fvdb");
            int free;
            bool low, critical;
            // The out values report free space and low or critical states; only the success result
            // is checked.
            Assert.True(model.LogStart(path, model.Channels[0], out free, out low, out critical));
            // Waits until the log file exists and holds at least two records.
            PumpUntil(() => File.Exists(path) && CfmDbLog.Count(path) >= 2);
            model.LogStop(true);

            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                TabControl tabs = viewer.Controls.Find("_tabChannels", true).OfType<TabControl>().Single();
                // `ConnectDeviceWindow` connects two channels by default.
                Assert.Equal(2, tabs.TabCount);
                Assert.Single(tabs.TabPages[0].Controls.OfType<LogChannelControl>());
            }
        }

        [Fact]
        public void DefaultPresetPathIsEmptyUntilAPresetIsSaved()
        {
            string savePath;
            // No preset file exists yet, so the result is empty, while `savePath` still gives the
            // path a preset would be saved to.
            Assert.Equal("", Program.GetDefaultFilePath(ProductId.CFM4103, ".machine", out savePath));

            // Writing a file at that path makes it the default returned next time.
            File.WriteAllText(savePath, "<Settings />");
            Assert.Equal(savePath, Program.GetDefaultFilePath(ProductId.CFM4103, ".machine", out savePath));
            // Deleted so later runs again start with no preset.
            File.Delete(savePath);
        }
    }
}
