using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CfmDeviceStandIn;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// ForceView connected to the device stand-in as device 1, its part-number interface on one end
    /// of a socat pty pair, the test as the machine controller on the other.
    /// </summary>
    public sealed class InterfaceFixture : IDisposable
    {
        public readonly Device Device = new Device(0, 4) { PushInterval = 600000 };
        public readonly CfmDeviceModel Model;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "fv-interface-" + Guid.NewGuid().ToString("N"));
        public readonly FileStream Controller;
        public readonly BlockingCollection<byte> Received = new BlockingCollection<byte>();
        private readonly Process _socat;

        public InterfaceFixture()
        {
            Directory.CreateDirectory(Dir);
            // CfmOps.RM and CfmUser.CurrentUser are process-wide statics; each is set only when it
            // is still null, so a value set earlier is kept.
            if (CfmOps.RM == null)
                CfmOps.RM = new Talrenix.Utilities.DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(InterfaceFixture).Assembly.Location), "language.db"));
            if (CfmUser.CurrentUser == null)
                CfmUser.CurrentUser = new CfmUser("operator");
            Device.Start();
            ForceViewRegistry.Initialize(new[] { "interface" }, Dir);
            // device 1 as ForceView makes it (Add Device, auto-connect)
            Model = Program.InitializeNewModel(1);
            Model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(IPAddress.Loopback, Device.Port, null));
            // Polls up to 200 × 50 ms, about 10 s, for a connection with device settings read;
            // SaveProfile later needs DeviceSettings, and a timeout here ends the loop without
            // failing.
            for (int i = 0; i < 200 && !(Model.Connected && Model.Memory.DeviceSettings != null); i++)
                Thread.Sleep(50);
            for (byte n = 1; n <= 4; n++)
                Model.AddChannel(new CfmChannel(n));

            // socat creates two linked raw ptys without echo, reached through the symlinks fv (the
            // interface's side) and plc (the controller's side) in Dir.
            _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Dir + "/fv pty,raw,echo=0,link=" + Dir + "/plc") { UseShellExecute = false });
            // socat makes the links after the process starts, so this waits up to 100 × 50 ms for
            // plc before opening it.
            for (int i = 0; i < 100 && !File.Exists(Dir + "/plc"); i++)
                Thread.Sleep(50);
            Assert.True(Talrenix.Cfm.Interface.Interface.Start(Dir + "/fv"));
            Controller = new FileStream(Dir + "/plc", FileMode.Open, FileAccess.ReadWrite);
            // ReadByte returns -1 at end of stream, and disposing Controller makes the read throw;
            // either ends the loop. IsBackground keeps the thread from holding the process open.
            new Thread(() =>
            {
                int b;
                try
                {
                    while ((b = Controller.ReadByte()) >= 0)
                        Received.Add((byte)b);
                }
                catch (Exception)
                {
                    // closed at the end
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // The interface is stopped before its pty goes away, and the controller stream is
            // closed before socat is killed. The model is disposed before the device it is
            // connected to.
            Talrenix.Cfm.Interface.Interface.Stop();
            Controller.Dispose();
            _socat.Kill();
            Model.Dispose();
            Device.Dispose();
        }
    }

    /// <summary>
    /// The interface and interop2 tests share ForceView's statics (switches, AutoProfiler, the
    /// published managers) and a device; they run alone, after the other tests.
    /// </summary>
    [CollectionDefinition("ForceView statics", DisableParallelization = true)]
    public class ForceViewStatics
    {
    }

    [Collection("ForceView statics")]
    public class InterfaceTests : IClassFixture<InterfaceFixture>
    {
        private readonly InterfaceFixture _f;

        public InterfaceTests(InterfaceFixture f)
        {
            _f = f;
        }

        /// <summary>
        /// Builds \x02 + data + a two-digit hex checksum + \x03. The checksum is the low byte of
        /// the sum of the \x02 and data bytes plus 3. For "0005": 2 + 48 + 48 + 48 + 53 = 199, plus
        /// 3 = 202 = CA.
        /// </summary>
        private static string Frame(string data)
        {
            return "\x02" + data + ((byte)(Encoding.ASCII.GetBytes("\x02" + data).Sum(b => b) + 3)).ToString("X2") + "\x03";
        }

        private void Send(string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            _f.Controller.Write(b, 0, b.Length);
            _f.Controller.Flush();
        }

        /// <summary>
        /// The next reply frame, or null when none comes within the time.
        /// </summary>
        private string Reply(int ms = 5000)
        {
            var sb = new StringBuilder();
            byte b;
            // Each TryTake waits up to ms for the next byte, so the timeout applies per byte and
            // not to the whole frame; bytes ahead of a frame end up in the returned text.
            while (_f.Received.TryTake(out b, ms))
            {
                sb.Append((char)b);
                if (b == 3)
                    return sb.ToString();
            }
            return null;
        }

        /// <summary>
        /// LearnCyclesMax marks the file, so a test can tell afterwards which profile reached the
        /// device; the slot list shows the name part{n} without its extension.
        /// </summary>
        private string SaveProfile(ushort learnCyclesMax)
        {
            IChannelSettings cs = _f.Model.Channels[0].ReadChannelSettings();
            cs.LearnCyclesMax = learnCyclesMax;
            string path = Path.Combine(_f.Dir, "part" + learnCyclesMax + ".settings");
            Assert.True(CfmFiles.SaveSettings(path, _f.Model.Memory.DeviceSettings.ProductID, new[] { cs }, _f.Model.Memory.DeviceSettings, new VersionInfo()));
            return path;
        }

        [Fact]
        public void AWriteFrameLoadsTheSlotsProfileIntoTheDeviceAndIsAcknowledged()
        {
            Talrenix.Cfm.Interface.Profiles.Instance[5] = SaveProfile(12);

            Send("\x02" + "0005CA\x03");

            // The acknowledgement's checksum is 2 + 65 + 48 + 48 + 53 = 216, plus 3 = 219 = DB.
            Assert.Equal("\x02" + "A005DB\x03", Reply());
            Assert.Equal(12, _f.Model.Channels[0].ReadChannelSettings().LearnCyclesMax);
            Assert.Equal(5, Talrenix.Cfm.Interface.Interface.GetProfileIndexOf(0));
        }

        [Fact]
        public void TheSlotListShowsEachSlotsFileName()
        {
            Talrenix.Cfm.Interface.Profiles.Instance[7] = SaveProfile(13);

            using (var form = new InterfaceForm())
            {
                var grid = (DataGridView)typeof(InterfaceForm).GetField("_dgprofiles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal("part13", grid.Rows[7].Cells[1].Value);
            }
        }

        [Fact]
        public void AFrameWithABadChecksumIsRefusedToDevice0()
        {
            // For "0305" the sum is 2 + 48 + 51 + 48 + 53 = 202, plus 3 = 205 = CD, so the CA sent
            // does not match.
            Send("\x02" + "0305CA\x03");

            Assert.Equal(Frame("E0"), Reply());
        }

        [Fact]
        public void NoiseBeforeStxIsDroppedAndAFrameInPiecesIsAnswered()
        {
            Talrenix.Cfm.Interface.Profiles.Instance[9] = SaveProfile(14);
            string frame = Frame("0009");

            // Noise, including a stray \x03, comes first. The frame then follows in two writes 200
            // ms apart, so the interface receives it in pieces.
            Send("xx\x03" + frame.Substring(0, 3));
            Thread.Sleep(200);
            Send(frame.Substring(3));

            Assert.Equal(Frame("A009"), Reply());
        }

        [Fact]
        public void AProfileThatCannotBeLoadedIsAnsweredWithAnErrorForThatDevice()
        {
            Talrenix.Cfm.Interface.Profiles.Instance[3] = SaveProfile(15);

            Send(Frame("0203"));

            Assert.Equal(Frame("E2"), Reply());
        }

        [Fact]
        public void ANonDecimalSlotIsAnsweredWithAnErrorForDevice0()
        {
            Send(Frame("01A0"));

            Assert.Equal(Frame("E0"), Reply());
        }

        [Fact]
        public void AReadFrameTellsTheSlotLastLoadedAndNothingForADeviceWithoutOne()
        {
            Talrenix.Cfm.Interface.Profiles.Instance[11] = SaveProfile(16);
            Send(Frame("0011"));
            Assert.Equal(Frame("A011"), Reply());

            // A frame starting with 1 asks for the slot last loaded; "14" gets no answer at all,
            // so Reply is given only 1000 ms.
            Send(Frame("10"));
            Assert.Equal(Frame("A011"), Reply());

            Send(Frame("14"));
            Assert.Null(Reply(1000));
        }
    }
}
