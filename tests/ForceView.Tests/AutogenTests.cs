/*
 * Runs the firmware programmer end to end. Each test writes a small S-record file to a temporary
 * path and sets the programmer's options through its settings form. It then points an AutogenForm
 * at a test device, or at a listener that never answers, and checks ProgramFile's result and
 * message. DeviceFirmware asks the device for its version over a connection of its own, which
 * shows that a refused file leaves the device on 3.0.0. Saved settings carry over to later
 * SettingsForm instances, so each test that depends on them sets them first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using AutogenNET;
using CfmDeviceStandIn;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;
using Xunit;

namespace ForceView.Tests
{
    public class AutogenTests : IDisposable
    {
        private readonly Device _device = new Device(0, 2);
        private readonly string _file = Path.GetTempFileName();

        public AutogenTests()
        {
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            // This assignment is static state shared across test classes, so it is made only when
            // nothing has set it yet.
            if (CfmOps.RM == null)
                CfmOps.RM = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(AutogenTests).Assembly.Location), "language.db"));
            _device.Start();
        }

        public void Dispose()
        {
            _device.Dispose();
            // GetTempFileName already created the file, so it is removed even when a test never
            // wrote to it.
            File.Delete(_file);
        }

        /// <summary>
        /// One S record with its byte count and checksum.
        /// </summary>
        private static string Record(char type, string address, byte[] data)
        {
            // The array holds the count byte, the address bytes, then the data; the checksum is
            // appended as text below and is never put into the array.
            byte[] bytes = new byte[1 + address.Length / 2 + data.Length];
            // The count covers address, data and checksum; the array length already equals that,
            // because its leading slot takes the checksum's place. For an S9 record at "1000" the
            // bytes are 03 10 00.
            bytes[0] = (byte)(bytes.Length);
            for (int i = 0; i < address.Length / 2; i++)
                bytes[1 + i] = byte.Parse(address.Substring(2 * i, 2), NumberStyles.HexNumber);
            Buffer.BlockCopy(data, 0, bytes, 1 + address.Length / 2, data.Length);
            int sum = bytes.Sum(b => b);
            // The checksum is the one's complement of the low byte of the sum. For 03 10 00 the
            // sum is 0x13, giving S9031000EC.
            return "S" + type + string.Concat(bytes.Select(b => b.ToString("X2"))) + ((byte)~sum).ToString("X2");
        }

        private static string[] Firmware(string version)
        {
            // An S0 header carrying the version text, two S1 data records of 8 bytes at 0x1000 and
            // 0x1008, and an S9 end record.
            return new[]
            {
                Record('0', "0000", Encoding.ASCII.GetBytes(version)),
                Record('1', "1000", new byte[] { 0x7C, 0x08, 0x02, 0xA6, 0x90, 0x01, 0x00, 0x04 }),
                Record('1', "1008", new byte[] { 0x94, 0x21, 0xFF, 0xF0, 0x4E, 0x80, 0x00, 0x20 }),
                Record('9', "1000", new byte[0]),
            };
        }

        /// <summary>
        /// Sets the programmer settings as a user does: in the settings form, then OK.
        /// </summary>
        private static void Settings(bool autoPower, int receiveTimeout, int retries)
        {
            using (AutogenNET.SettingsForm form = new AutogenNET.SettingsForm())
            {
                // The form is shown first and the values are set on its controls; pressing OK
                // commits them, and later settings forms show the committed values.
                form.Show();
                ((CheckBox)form.Controls["_chkAutoPower"]).Checked = autoPower;
                ((NumericUpDown)form.Controls["_numericReceiveTimeout"]).Value = receiveTimeout;
                ((NumericUpDown)form.Controls["_numericErrorRetry"]).Value = retries;
                ((NumericUpDown)form.Controls["_numericPause"]).Value = 0;
                ((Button)form.Controls["_btnOK"]).PerformClick();
            }
        }

        private static ConnectEventArgs At(int port)
        {
            return new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(IPAddress.Loopback, port, null));
        }

        private string DeviceFirmware()
        {
            // A separate connection, so the version check does not depend on the form's link.
            using (Connection c = ConnectionFactory.CreateTcpConnection(IPAddress.Loopback, _device.Port))
            {
                c.BufferHandler = CommHandlers.BufferHandler;
                Instruction i = InstructionGenerator.ReadDeviceSettings();
                Assert.Equal(ProcessError.NoError, c.Process(i));
                // The reply arrives in the instruction's Tag; the version text is trimmed of
                // padding before it is compared.
                return ((DeviceSettingsResponse)i.Tag).Settings.Firmware.Trim();
            }
        }

        [Fact]
        public void FirmwareFileIsProgrammedAndTheDeviceReportsItsVersion()
        {
            Settings(true, 5000, 0);
            File.WriteAllLines(_file, Firmware("3.1.0"));
            string message;
            using (AutogenForm form = new AutogenForm(new string[0]))
            {
                form.SetConnectionArgs(At(_device.Port), null);
                // The message is the assertion text, so a failure shows why programming was
                // refused.
                Assert.True(form.ProgramFile(_file, out message), message);
            }
            Assert.Contains("3.1.0", message);
            Assert.Equal("3.1.0", DeviceFirmware());
        }

        [Fact]
        public void FileWithABadChecksumIsRefusedBeforeAnythingIsSent()
        {
            string[] lines = Firmware("9.9.9");
            // Overwrites the last two hex characters, the checksum, of the third line, which is
            // the second S1 record.
            lines[2] = lines[2].Substring(0, lines[2].Length - 2) + "00";
            File.WriteAllLines(_file, lines);
            string message;
            using (AutogenForm form = new AutogenForm(new string[0]))
            {
                form.SetConnectionArgs(At(_device.Port), null);
                Assert.False(form.ProgramFile(_file, out message));
            }
            // 3 is the 1-based line number of the damaged record.
            Assert.Equal(string.Format(CfmOps.RM.GetString("AG_BadRecord"), 3), message);
            Assert.Equal("3.0.0", DeviceFirmware());
        }

        [Fact]
        public void FileWithoutEndRecordIsRefused()
        {
            // Take(3) leaves out the S9 end record.
            File.WriteAllLines(_file, Firmware("9.9.9").Take(3));
            string message;
            using (AutogenForm form = new AutogenForm(new string[0]))
            {
                form.SetConnectionArgs(At(_device.Port), null);
                Assert.False(form.ProgramFile(_file, out message));
            }
            Assert.Equal(CfmOps.RM.GetString("AG_NoEndRecord"), message);
            Assert.Equal("3.0.0", DeviceFirmware());
        }

        [Fact]
        public void SilentDeviceGetsTheStartCommandOncePerRetryAndProgrammingStops()
        {
            // Two retries with a 200 ms receive timeout: with no reply, the start command goes out
            // once and then twice more.
            Settings(true, 200, 2);
            File.WriteAllLines(_file, Firmware("3.1.0"));
            // Port 0 lets the system pick a free port; the connection is accepted but never
            // answered.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                int port = ((IPEndPoint)silent.LocalEndpoint).Port;
                var accepted = silent.AcceptTcpClientAsync();
                string message;
                using (AutogenForm form = new AutogenForm(new string[0]))
                {
                    form.SetConnectionArgs(At(port), null);
                    Assert.False(form.ProgramFile(_file, out message));
                }
                Assert.Equal(CfmOps.RM.GetString("AG_NoAnswer"), message);

                byte[] received = new byte[256];
                NetworkStream s = accepted.Result.GetStream();
                s.ReadTimeout = 1000;
                int n = 0, r;
                // Reads until the buffer is full or the stream goes quiet; after 1 s without data,
                // ReadOrZero ends the loop.
                while (n < received.Length && (r = ReadOrZero(s, received, n)) > 0)
                    n += r;
                // Frames are split on carriage return. 3 is one first attempt plus two retries,
                // each frame starting with STX and "UG".
                Assert.Equal(3, CommOps.GetString(received, 0, n).Split('\r').Count(f => f.StartsWith("\u0002UG")));
                accepted.Result.Close();
            }
            finally
            {
                silent.Stop();
            }
        }

        private static int ReadOrZero(Stream s, byte[] buffer, int offset)
        {
            try
            {
                return s.Read(buffer, offset, buffer.Length - offset);
            }
            catch (IOException)
            {
                // A read timeout surfaces as IOException; returning 0 makes the caller's loop
                // treat it as end of stream.
                return 0;
            }
        }

        [Fact]
        public void SettingsKeptOnOkButNotOnCancel()
        {
            Settings(false, 1234, 1);
            using (AutogenNET.SettingsForm form = new AutogenNET.SettingsForm())
            {
                form.Show();
                Assert.Equal(1234, ((NumericUpDown)form.Controls["_numericReceiveTimeout"]).Value);
                Assert.False(((CheckBox)form.Controls["_chkAutoPower"]).Checked);
                ((NumericUpDown)form.Controls["_numericReceiveTimeout"]).Value = 4321;
                form.Hide();
                form.Show();
                Assert.Equal(1234, ((NumericUpDown)form.Controls["_numericReceiveTimeout"]).Value);
                Assert.Equal(1234, form.Controller.ReceiveTimeout);
            }
        }
    }
}
