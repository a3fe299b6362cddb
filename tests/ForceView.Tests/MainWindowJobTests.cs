/*
 * Drives ForceView's main-window and device-window jobs by calling their private event handlers
 * through reflection, the way a menu item or button would. Because such a handler usually blocks
 * in a modal dialog, each test first arms a WinForms timer with AnswerWhenShown or
 * AnswerFileDialog, and only then calls the handler. The timer fills in and closes that dialog
 * from inside the dialog's own message loop. Find and reflection on private fields reach the
 * dialogs' controls. Each test then checks the outcome in a fresh read of a file, a settings store
 * or the device model, so the assertions see what was actually written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Talrenix.Cfm.Controls;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The main-window jobs and the device-window jobs behind a dialog, one test each, through the
    /// handlers ForceView runs for them.
    /// </summary>
    public partial class ForceViewTests
    {
        /// <summary>
        /// Only non-public instance members match these flags, so a private static handler or field
        /// would not be found and the lookup would return null.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Calls a private event handler as its menu item or button would.
        /// </summary>
        private static void RunHandler(object target, string handler, object sender = null)
        {
            // The handler must have the (object, EventArgs) signature. A missing name makes
            // GetMethod return null and this line throws, and an exception inside the handler
            // reaches the test wrapped in a TargetInvocationException.
            target.GetType().GetMethod(handler, Private).Invoke(target, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>
        /// Runs answer once on the first shown form of type T that matches (the dialog the next call opens).
        /// </summary>
        private static IDisposable AnswerWhenShown<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            // A Forms timer ticks on the UI thread's message loop, so it keeps ticking while the
            // handler under test sits in ShowDialog, every 100 ms.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // Hidden forms of type T are skipped, so a dialog created but not yet shown is
                // picked up on a later tick.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                // Nothing found yet: the timer keeps polling with no time limit until a match
                // appears or the returned timer is disposed.
                if (form == null)
                    return;
                // Disposed before answer runs, so a tick raised while answer pumps messages (a
                // nested dialog, DoEvents) cannot run answer a second time.
                t.Dispose();
                answer(form);
            };
            t.Start();
            // Returning the timer lets a caller wrap the wait in using, which stops the polling if
            // the dialog never showed.
            return t;
        }

        /// <summary>
        /// Types path into the next showing of a (Mono) file dialog and presses Save/Open.
        /// </summary>
        private static void AnswerFileDialog(FileDialog dialog, string path)
        {
            // The form held in CommonDialog's private "form" field is the window this dialog
            // shows. Matching it by reference keeps other open forms from being answered.
            Form form = (Form)typeof(CommonDialog).GetField("form", Private).GetValue(dialog);
            // The returned timer is dropped here, so polling goes on until this dialog is next
            // shown.
            AnswerWhenShown<Form>(f =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
            }, f => f == form);
        }

        /// <summary>
        /// The window's control of that field (or, in a child control, of that name).
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // A private field of the parent wins. Otherwise Controls.Find searches all nested
            // children, and Single throws unless exactly one control of type T has that name.
            FieldInfo field = parent.GetType().GetField(name, Private);
            return field != null ? (T)field.GetValue(parent) : parent.Controls.Find(name, true).OfType<T>().Single();
        }

        /// <summary>
        /// The settings as XML, without the channel number: a settings file keeps each block's data, not the
        /// reply header that numbers the channel (the blocks' order does).
        /// </summary>
        private static string Xml(ISettings settings)
        {
            StringBuilder sb = new StringBuilder();
            // Fragment conformance lets WriteXmlElements emit several top-level elements. The
            // using block flushes the writer into sb before it is read.
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
                settings.WriteXmlElements(w);
            // For example "<Channel>2</Channel><LearnTolerance>77</LearnTolerance>" becomes
            // "<LearnTolerance>77</LearnTolerance>", so equal settings from different channels
            // compare equal.
            return Regex.Replace(sb.ToString(), "<Channel>[0-9]+</Channel>", "");
        }

        [Fact]
        public void PermissionChangedInTheUserManagerIsKeptByTheUserStore()
        {
            // the service accounts' permissions are fixed; the operator's are stored
            bool learn = new UserDatabase(_usersFile).GetUser("operator").Learn;
            // Armed before the handler at the RunHandler call, because that handler does not
            // return until the UserManager closes.
            AnswerWhenShown<UserManager>(um =>
            {
                ListBox users = um.Controls.OfType<ListBox>().Single();
                // If "operator" were absent, IndexOf would give -1 and the list would end with no
                // selection.
                users.SelectedIndex = users.Items.Cast<object>().Select(users.GetItemText).ToList().IndexOf("operator");
                // clicked: under Mono only a click (not the Checked setter) raises the CheckStateChanged the panel takes
                typeof(CheckBox).GetMethod("OnClick", Private).Invoke(Find<CheckBox>(um, "chkLearn"), new object[] { EventArgs.Empty });
                ((IButtonControl)um.AcceptButton).PerformClick();
            });

            RunHandler(Program.MdiParent, "OnSecurityUserManager");

            // A new UserDatabase reads the users file again, so the test checks the stored value,
            // which must be the opposite of the one read before the dialog ran.
            Assert.Equal(!learn, new UserDatabase(_usersFile).GetUser("operator").Learn);
        }

        [Fact]
        public void TickingAdvancedConfigurationGivesTheUserConfigurationToo()
        {
            AnswerWhenShown<UserManager>(um =>
            {
                ListBox users = um.Controls.OfType<ListBox>().Single();
                users.SelectedIndex = users.Items.Cast<object>().Select(users.GetItemText).ToList().IndexOf("operator");
                // Same click path as chkLearn above, here on the advanced-configuration box.
                typeof(CheckBox).GetMethod("OnClick", Private).Invoke(Find<CheckBox>(um, "chkAdvConfig"), new object[] { EventArgs.Empty });
                ((IButtonControl)um.AcceptButton).PerformClick();
            });

            RunHandler(Program.MdiParent, "OnSecurityUserManager");

            CfmUser stored = new UserDatabase(_usersFile).GetUser("operator");
            // Ticking only chkAdvConfig is expected to store both flags set for the operator.
            Assert.True(stored.AdvConfig);
            Assert.True(stored.Configuration);
        }

        [Fact]
        public void ServiceMenusShowForTheAccountsThatHoldThePasswordsTheyAreGiven()
        {
            // Mono has an active MDI child only in a shown main window
            ShowMainWindow();
            // The main window is shown just above, so the device window opened here becomes the
            // active MDI child the privileged menus are checked against.
            ConnectDeviceWindow(1, ProductId.PCM2020);
            // Both menu items are read from private fields of the main window through the shared
            // Field helper.
            ToolStripItem qpmLink = TerminalValidationTests.Field<ToolStripItem>(Program.MdiParent, "_tsQpmLinkDebugPanel");
            ToolStripItem calibrate = TerminalValidationTests.Field<ToolStripItem>(Program.MdiParent, "_tsCalibrate");

            Assert.True(Program.SignInHandler(CfmUser.QPMLinkCtrlUserName, CfmUser.QPMLinkCtrlPassword));
            // Available is read after UpdatePrivilegedUI refreshes the menus for the account that
            // just signed in.
            Program.MdiParent.UpdatePrivilegedUI();
            Assert.True(qpmLink.Available);

            Assert.True(Program.SignInHandler(CfmUser.TalrenixUsername, CfmUser.TalrenixPassword));
            Program.MdiParent.UpdatePrivilegedUI();
            Assert.True(calibrate.Available);
            // Signing in with the Talrenix account hides the QPM link item that the previous
            // account showed, so the two accounts' items do not carry over.
            Assert.False(qpmLink.Available);
        }

        [Fact]
        public void FileManagerExportsProfilesToTheFolderChosenInItsTreeAndImportsOneBackAsACopy()
        {
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            // Fresh GUID-named folders ("N" gives 32 hex digits, no hyphens) keep the profile list
            // down to the two files written below, and the export target empty.
            Program.Settings.ProfileFolder = Path.Combine(StartupDir, Guid.NewGuid().ToString("N"));
            string target = Path.Combine(StartupDir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.Settings.ProfileFolder);
            Directory.CreateDirectory(target);
            foreach (string name in new[] { "A", "B" })
                File.WriteAllText(Path.Combine(Program.Settings.ProfileFolder, name + ".settings"), name);
            AnswerWhenShown<ForceView.Forms.ProfileSelectionForm>(f =>
            {
                ListBox local = Find<ListBox>(f, "_lstProfileList");
                // Indices 0 and 1 select both profiles written above, the only two in the list.
                local.SetSelected(0, true);
                local.SetSelected(1, true);
                // the export folder picked in the tree, from the root down
                FileExplorer.FileExplorerCtrl explorer = Find<FileExplorer.FileExplorerCtrl>(f, "_fileExplorer");
                TreeView tree = Find<TreeView>(explorer, "_treeView");
                // Splitting on '/' walks a Unix path. Taking "/home/u/x" as an example gives {
                // "home", "u", "x" }: the root node "/home" is chosen, then its child "u", then
                // "x".
                string[] folders = target.Split('/').Where(n => n != "").ToArray();
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "/" + folders[0]);
                foreach (string folder in folders.Skip(1))
                    tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
                Find<Button>(f, "_cmdExport").PerformClick();
                ListView remote = Find<ListView>(explorer, "_listView");
                // Clearing first makes A the only remote selection, so one file is imported.
                remote.SelectedItems.Clear();
                remote.Items.Cast<ListViewItem>().Single(i => i.Text == "A").Selected = true;
                Find<Button>(f, "_cmdImport").PerformClick();
                // Closing the selection form ends the handler's ShowDialog, letting the RunHandler
                // call below return.
                f.Close();
            });

            RunHandler(Program.MdiParent, "OnImportExportFiles");

            // Sorted by name so the comparison does not depend on the order GetFiles returns.
            Assert.Equal(new[] { "A.settings", "B.settings" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
            // A already exists in the profile folder, so the import keeps it and writes the copy
            // under the " - Copy (1)" name with A's content.
            Assert.Equal("A", File.ReadAllText(Path.Combine(Program.Settings.ProfileFolder, "A - Copy (1).settings")));
            // Reload reads the settings store again in place of the ProfileFolder changed in
            // memory at the start of this test.
            Program.Settings.Reload();
        }

        [Fact]
        public void CurveDisplayOptionSavedIsReadBack()
        {
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            int before = CfmSettings.Instance.LineThickness;
            // The value is always 1..5 and never equals before for non-negative values: 3 gives 4,
            // 5 gives 1, 0 gives 1.
            int thickness = before % 5 + 1;
            AnswerWhenShown<CurveDisplayForm>(f =>
            {
                Find<NumericUpDown>(f, "_numThickness").Value = thickness;
                Find<Button>(f, "_btnSave").PerformClick();
            });

            RunHandler(Program.MdiParent, "OnOptionsCurve");

            // Zeroing the in-memory value means the assertion only passes if Reload reads the
            // saved thickness back from storage.
            CfmSettings.Instance.LineThickness = 0;
            CfmSettings.Instance.Reload();
            Assert.Equal(thickness, CfmSettings.Instance.LineThickness);
            // The original thickness is written back and saved, so the stored setting is as it was
            // before the test.
            CfmSettings.Instance.LineThickness = before;
            CfmSettings.Instance.Save();
        }

        [Fact]
        public void ExitWhileLoggingListsTheLogAndKeepsTheOneChosenForAppending()
        {
            // a device that never connected, before the one that logs
            Program.InitializeNewModel(200 + System.Threading.Interlocked.Increment(ref _nextId));
            DeviceForm df = ConnectDeviceWindow(4);
            CfmDeviceModel model = df.CurrentModel;
            string path = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".fvdb");
            model.LogStart(path);
            string[] listed = null;
            AnswerWhenShown<ForceView.Forms.FormLogAlert>(alert =>
            {
                CheckedListBox files = alert.GetFileCheckList();
                listed = files.Items.Cast<object>().Select(files.GetItemText).ToArray();
                // Each entry is selected and then checked, so every listed log is chosen for
                // appending.
                for (int i = 0; i < files.Items.Count; i++)
                {
                    files.SelectedIndex = i;
                    files.SetItemChecked(i, true);
                }
                Find<Button>(alert, "_cmdOK").PerformClick();
            });

            // the exit's prompt, as OnFormClosing asks it
            bool cancelled = (bool)typeof(MdiParent).GetMethod("IsPromptToAppendLogs", Private).Invoke(Program.MdiParent, null);

            Assert.False(cancelled);
            Assert.Equal(4, listed.Length);
            // Every entry listed names the log file started above, whatever else each line shows.
            Assert.All(listed, l => Assert.Contains(Path.GetFileNameWithoutExtension(path), l));
            // Answering the prompt turns logging off, while the registry keeps the path for later
            // appending.
            Assert.Equal(CfmLogState.Off, model.State.LogState);
            Assert.Equal(path, model.Registry.LogPath);
        }

        [Fact]
        public void ScreenCaptureWritesTheMainWindowAsJpeg()
        {
            string file = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".jpg");
            // The size is taken before the capture, which must produce an image with exactly these
            // dimensions.
            Size size = Program.MdiParent.Size;
            // The save dialog is answered before the handler that shows it runs.
            AnswerFileDialog(Program.SaveFileDialog, file);

            RunHandler(Program.MdiParent, "OnScreenCapture");

            using (Image image = Image.FromFile(file))
            {
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(size, image.Size);
            }
        }

        [Fact]
        public void AutogenOpensOnceTheDeviceAndLogWindowsAreClosed()
        {
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            DeviceForm df = ConnectDeviceWindow();
            string path = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".fvdb");
            int free;
            bool low, critical;
            // LogStart reports free space and low or critical flags through the out values, which
            // are not checked here.
            Assert.True(df.CurrentModel.LogStart(path, df.CurrentModel.Channels[0], out free, out low, out critical));
            // Logging is only stopped once the file exists and holds at least one record, so the
            // viewer below has something to open.
            PumpUntil(() => File.Exists(path) && CfmDbLog.Count(path) >= 1);
            df.CurrentModel.LogStop(true);
            LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal);
            CfmDeviceStandIn.Device first = _device;
            DeviceForm second = ConnectDeviceWindow();
            bool opened = false;
            AnswerWhenShown<AutogenNET.AutogenForm>(f => { opened = true; f.Close(); });

            // Every message box the Autogen job raises is answered OK while the handler runs.
            using (AnswerMessageBoxes(DialogResult.OK))
                RunHandler(Program.MdiParent, "OnRunAutogen");

            first.Dispose();
            Assert.True(opened);
            // Running Autogen is expected to dispose both device windows and the log viewer before
            // its form opens.
            Assert.True(df.IsDisposed && second.IsDisposed && viewer.IsDisposed);
        }

        [Fact]
        public void UserGuideIsShippedBesideTheProgram()
        {
            // Help opens it beside the program (Application.StartupPath, which in the test host is the SDK's host folder)
            string guide = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "ForceView User Guide.pdf"));

            Assert.StartsWith("%PDF-", guide);
            // A menu label "Help..." would be looked for as "(Help)": trailing dots are dropped
            // and the label is wrapped as a PDF text string.
            Assert.Contains("(" + Program.RM.GetString("menu_ForceViewHelp").TrimEnd('.') + ")", guide);
        }

        [Fact]
        public void CpmCsvLogOpensWithEachCrimpAsARecordOfItsChannel()
        {
            // rows of channel 2: the curves are built as channel 1's, and the log stands as a one-channel device
            string row = "{0},1,12/14/2026 07:0{0}:00,c,P1,0,2,0,0,0,10.0,1.5,100,100,100,100,100,100,50,100,150,200,60,61,"
                + "105,231,222,240,0,100,100,100,0,30,5,5,5,5,5,5,{2},5280,{1},0,10,2000,10";
            string path = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, new[]
            {
                "Date of Export,12/14/2026,07:00:00",
                "CPM5000,1.2.0",
                "RecID,MachID,DateStamp,Comment,PartNo,ErrorClass,Channel,TotalPass,TotalFail,PassFail,CDAL,CDA,ER1,ER2,ER3,"
                    + "CR1L,CR2L,CR3L,VR1,VR2,VR3,VR4,VR_0,VRLoc1,VRLoc2,VRLoc3,VRLoc4,VR_100,CMMEnable,CME1,CME2,CME3,"
                    + "SigmaEnabled,SigmaLim,R1Hi,R1Lo,R2Hi,R2Lo,R3Hi,R3Lo,Peak,PeakTarg,Mode,Alignment,Curve",
                string.Format(row, 1, "Learn", 5280),
                string.Format(row, 2, "Run", 5324),
                string.Format(row, 3, "Run", 5236),
            });
            // The open dialog is answered with the CSV path before the handler shows it.
            AnswerFileDialog(Program.OpenFileDialog, path);

            RunHandler(Program.MdiParent, "OnLogOpenCPM");

            // Single requires exactly one log viewer among the MDI children; using disposes it at
            // the end.
            using (LogViewForm viewer = Program.MdiParent.MdiChildren.OfType<LogViewForm>().Single())
            {
                CfmChannel channel = FirstLogChannel(viewer).CfmChannel;
                // Channel 2's rows still open as a single tab.
                Assert.Equal(1, Find<TabControl>(viewer, "_tabChannels").TabCount);
                // The product label ends with the name from the file's second line.
                Assert.EndsWith("CPM5000", Find<Label>(viewer, "_lblProdID").Text);
                // forces are stored in newtons and shown in pounds (/4.4)
                Assert.Equal(new[] { 1210, 1190 }, channel.LoggedEntries.Select(e => (int)e.RunCurve.ActPeak));
                // The curve image shows the first logged entry's run curve object itself, not a
                // copy with equal values.
                Assert.Same(channel.LoggedEntries[0].RunCurve, channel.CurveImage.RunCurve);
                Assert.NotNull(channel.CurveImage.LearnCurve);
            }
        }

        [Fact]
        public void MachineConfigurationDefaultsAppliedGiveEachChannelItsOwnInterfaceBlock()
        {
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            // the preset holds 500 ms on channel 1 and 123 ms on channel 2; the device then holds 250 ms on channel 2
            IInterfaceSettings[] infs = model.Channels.Select(c => c.ReadInterfaceSettings()).ToArray();
            infs[0].TrigExtTimeout = 500;
            infs[1].TrigExtTimeout = 123;
            string preset;
            // The preset file path for this product and the ".machine" extension comes back
            // through the out value.
            Program.GetDefaultFilePath(model.ProductID, ".machine", out preset);
            Assert.True(CfmFiles.SaveSettings(preset, model.ProductID, model.Memory.DeviceSettings, infs, model.ReadInputSettings(), model.ReadOutputSettings(), model.ReadCfmIPSettings(null), new VersionInfo()));
            // the file gives back the network settings saved in it
            CfmFiles.LoadSettings(preset, 0, out IDeviceSettings _, out IInterfaceSettings[] _, out IInputSettings _, out IOutputSettings _, out ICfmIPSettings savedIps);
            Assert.Equal(254, savedIps.GatewayOctet4);
            infs[1].TrigExtTimeout = 250;
            // The device now holds 250 on channel 2, so the 123 read back at the end can only come
            // from the loaded defaults.
            Assert.True(model.Write(infs[1]));
            string csv = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".csv");
            string gateway = null;
            AnswerWhenShown<MachConfigForm>(f =>
            {
                // Yes answers the confirmation boxes raised while loading the defaults and saving
                // the friendly-format file.
                using (AnswerMessageBoxes(DialogResult.Yes))
                {
                    RunHandler(f, "OnLoadDefaults");
                    AnswerFileDialog(Program.SaveFileDialog, csv);
                    RunHandler(f, "OnSaveFriendlyFormat");
                }
                // the IP tab reads the device's network settings on its own
                TabControl tabs = Find<TabControl>(f, "_tabChannels");
                // The last tab is the IP tab.
                tabs.SelectedIndex = tabs.TabCount - 1;
                // The gateway field is filled asynchronously, so messages are pumped for up to 50
                // × 20 ms, about one second.
                for (int i = 0; i < 50 && Find<TextBox>(f, "_txtGateway").Text != "127.0.0.254"; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                gateway = Find<TextBox>(f, "_txtGateway").Text;
                // Apply writes the loaded defaults to the device and ends the dialog.
                Find<Button>(f, "_btnApply").PerformClick();
            });

            RunHandler(df, "OnMachConfig");

            // Waits until the answer has run and the configuration form is hidden before reading
            // results.
            PumpUntil(() => gateway != null && !Program.MachConfigForm.Visible);
            File.Delete(preset);
            // Both channels hold the preset timeouts after Apply, channel 2 back from 250 to 123.
            Assert.Equal(new uint[] { 500, 123 }, model.Channels.Select(c => c.ReadInterfaceSettings().TrigExtTimeout));
            // The friendly-format CSV lists one TrigExtTimeout line per channel, in channel order.
            Assert.Equal(new[] { "TrigExtTimeout, 500 ms", "TrigExtTimeout, 123 ms" }, File.ReadAllLines(csv).Where(l => l.StartsWith("TrigExtTimeout")));
            Assert.Equal("127.0.0.254", gateway);
        }

        [Fact]
        public void ExportedChannelSettingsAreTheDevicesOwn()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            // A clone is changed and written, so the model's memory copy only changes through the
            // device.
            IChannelSettings second = model.Channels[1].Memory.ChannelSettings.Clone();
            second.LearnTolerance = 77;
            Assert.True(model.Write(second));
            string file = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".settings");
            AnswerFileDialog(Program.SaveFileDialog, file);
            // Closes the message box the export shows at its end; using stops the polling once the
            // export returns.
            using (AnswerWhenShown<Form>(box => box.Close(), box => box.GetType().Name == "MessageBoxForm"))
                Program.ExportSettings(model);

            IChannelSettings[] cs;
            IDeviceSettings ds;
            CfmFiles.LoadSettings(file, 0, out cs, out ds);
            // Channel numbers are stripped by Xml, so each channel's settings in the file must
            // match what the device reports, in the same order.
            Assert.Equal(model.Channels.Select(c => Xml(c.ReadChannelSettings())), cs.Select(Xml));
        }

        [Fact]
        public void LoggedRunCurvesSentFromTheLogViewerComeBackFromTheDeviceInOrder()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            string path = RecordLog(model, 14);
            List<ushort[]> received = new List<ushort[]>();
            // The list is locked here and in back(), which reads it while curves arrive.
            model.Channels[0].ObjectParsed += (s, o) => { lock (received) if (o is ICurveResponse) received.Add(((ICurveResponse)o).Data); };

            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                var bind = (ToolStripDropDownButton)typeof(LogViewForm).GetField("_tsComm", Private).GetValue(viewer);
                // The drop-down item tagged with this model binds the viewer to that device.
                bind.DropDownItems.Cast<ToolStripItem>().Single(i => i.Tag == model).PerformClick();
                CfmChannel channel = FirstLogChannel(viewer).CfmChannel;
                List<ushort[]> logged = channel.LoggedEntries.Select(e => e.RunCurve.Data).ToList();
                // the logged records of the first channel that came back, by their place in the log
                Func<int[]> back = () => { lock (received) return received.Select(d => logged.FindIndex(d.SequenceEqual)).Where(i => i >= 0).ToArray(); };

                // Each OnSendRun sends the next logged record, so after the i-th send the device
                // must have returned records 0..i-1.
                for (int i = 1; i <= 3; i++)
                {
                    RunHandler(viewer, "OnSendRun");
                    PumpUntil(() => back().SequenceEqual(Enumerable.Range(0, i)));
                }
                Find<CheckBox>(viewer, "_chkAutoStep").Checked = true;
                RunHandler(viewer, "OnAutoSendStart");
                // Auto sending runs until at least five records have come back, then is stopped.
                PumpUntil(() => back().Length >= 5);
                RunHandler(viewer, "OnAutoSendStop");
                // Take(5) ignores any records that arrived after the stop was requested.
                Assert.Equal(Enumerable.Range(0, 5), back().Take(5));

                // started again without looping, auto stepping sends the rest up to the log's last entry once and stops there
                Find<CheckBox>(viewer, "_chkLoop").Checked = false;
                var step = (System.Windows.Forms.Timer)typeof(LogViewForm).GetField("_timerStep", Private).GetValue(viewer);
                ((NumericUpDown)typeof(LogViewForm).GetField("_numTimer", Private).GetValue(viewer)).Value = 500;
                RunHandler(viewer, "OnAutoSendStart");
                // The upper bound of 20000 allows for the 500 ms step over the rest of the log.
                PumpUntil(() => back().Length >= logged.Count && !step.Enabled, 20000);
                DateTime settled = DateTime.Now.AddSeconds(1.5);
                // Waiting 1.5 s more shows that nothing else arrives once the step timer has
                // stopped.
                PumpUntil(() => DateTime.Now > settled);
                // Every logged record came back exactly once, in log order.
                Assert.Equal(Enumerable.Range(0, logged.Count), back());

                // Item 0 unbinds the viewer from the device.
                bind.DropDownItems[0].PerformClick();
                Assert.DoesNotContain(model.Connection.ToString(), viewer.Text);
                int pushed = received.Count;
                // Waits for three more curves from the device after unbinding.
                PumpUntil(() => received.Count > pushed + 2);
                // The channel's current run curve is still one of the logged entries' curves.
                Assert.Contains(channel.Memory.RunCurve, channel.LoggedEntries.Select(e => e.RunCurve));
            }
        }

        [Fact]
        public void DebugCommandShowsTheDevicesReply()
        {
            DeviceForm df = ConnectDeviceWindow();
            // The command form is bound to the connected model; using disposes it when the test
            // ends.
            using (CfmCommandForm form = new CfmCommandForm(df.CurrentModel, 1))
            {
                form.Show();
                Find<TextBox>(form, "_txtCmd").Text = "DB";
                Find<TextBox>(form, "_txtPayload").Text = "1234";
                // The history is read right after the click, so the send and its reply complete
                // within the click.
                Find<Button>(form, "_cmdSend").PerformClick();

                string history = Find<TextBox>(form, "_txtHistory").Text;
                Assert.Contains("Sent OK", history);
                Assert.Contains("IN <- Status Code", history);
            }
        }
    }
}
