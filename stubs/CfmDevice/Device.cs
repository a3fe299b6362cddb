// The CFM device stand-in: the only CFM here, a plain stand-in and not a rebuilt device. It speaks the
// project's wire protocol on 127.0.0.1 (frames and checksums through the project's own Protocol and
// Communications classes), keeps every settings block written to it, and every few seconds pushes a
// run curve per channel computed from its state.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Talrenix.Autogen;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;

namespace CfmDeviceStandIn
{
    public class Device : IDisposable
    {
        public const int DefaultPort = 2101;
        private const byte STX = 0x02;
        private const byte DLE = 0x10;
        private const byte CR = 0x0D;
        private const int Inputs = 4;
        private const int Outputs = 4;
        private const int Samples = 300;
        private const int RealtimePacket = 32;
        /// <summary>
        /// The raw signal's ADC full scale (14 bits): the channel's sensor range.
        /// </summary>
        private const int AdcFullScale = 0x3FFF;
        /// <summary>
        /// The sensor reads this share of the true force, plus SensorOffset: a drifted sensor that the
        /// factory calibration (FactorySlope, FactoryIntercept) corrects.
        /// </summary>
        private const double SensorGain = 0.95;
        private const double SensorOffset = -10;
        private static readonly int FactorySlope = (int)Math.Round(10000 / SensorGain);
        private static readonly int FactoryIntercept = (int)Math.Round(-SensorOffset / SensorGain);
        /// <summary>
        /// The loads of a sweep, one in each of the eight calibration ranges (lbf).
        /// </summary>
        private static readonly double[] SweepLoads = { 400, 750, 1250, 1750, 2250, 2750, 3250, 3750 };
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        /// <summary>
        /// The part-number table of hydraulic and pneumatic units (the model's MAX_PROFILES).
        /// </summary>
        private const int MaxParts = 20;
        private const string NoPart = "<NONE>";

        private readonly TcpListener _listener;
        private readonly int _channels;
        private readonly object _sendLock = new object();
        private readonly Random _random = new Random();
        private readonly string[] _channelSettings;
        private readonly string[] _interface;
        private readonly string[] _qpmLink;
        private readonly string[] _calibration;
        private readonly uint[] _pass;
        private readonly uint[] _failSigma;
        private readonly uint[] _failGross;
        private readonly ushort[] _target;
        private readonly double[] _force;
        private readonly int[] _sweepStep;
        private readonly byte[][] _runCurve;
        private readonly ushort[][] _learnCurve;
        private readonly bool[] _waiting;
        private readonly string[] _partNames = new string[MaxParts];
        private readonly string[][] _partSettings = new string[MaxParts][];
        private readonly int[] _currentPart;
        private int _selectedPart = -1;
        private string _outputs;
        private string _inputs;
        private string _ip;
        private string _keyControl = new string('0', 38);
        private Stream _client;
        private Timer _push;
        private Timer _status;
        private Timer _trigger;
        private ushort[] _realtime;
        private int _realtimeSent;
        private volatile bool _stopped;
        private string _firmware = "3.0.0";
        private bool _autogen;
        private string _newFirmware;

        public Device(int port, int channels)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _channels = channels;
            _channelSettings = new string[channels + 1];
            _interface = new string[channels + 1];
            _qpmLink = new string[channels + 1];
            _calibration = new string[channels + 1];
            _pass = new uint[channels + 1];
            _failSigma = new uint[channels + 1];
            _failGross = new uint[channels + 1];
            _target = new ushort[channels + 1];
            _force = new double[channels + 1];
            _sweepStep = new int[channels + 1];
            _runCurve = new byte[channels + 1][];
            _learnCurve = new ushort[channels + 1][];
            _waiting = new bool[channels + 1];
            _currentPart = new int[channels + 1];
            PushInterval = 3000;
            FactoryDefaults();
            for (int ch = 1; ch <= channels; ch++)
            {
                _qpmLink[ch] = "000000000";
                _calibration[ch] = "0" + FactorySlope.ToString("X8") + FactoryIntercept.ToString("X8")
                    + DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + 335.ToString("X4");
            }
        }

        /// <summary>
        /// The port listened on, known after Start (port 0 picks a free one).
        /// </summary>
        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Milliseconds between pushed run curves (Timeout.Infinite: only when Cycle is called).
        /// </summary>
        public int PushInterval { get; set; }

        /// <summary>
        /// When set, each crimp's force steps through one load in each calibration range instead of the learned
        /// target: a reference load cell under the press for calibrating.
        /// </summary>
        public bool Sweep { get; set; }

        /// <summary>
        /// Raised for every crimp with its channel and true force (lbf), what a reference load cell would read.
        /// </summary>
        public event Action<int, double> Crimped;

        /// <summary>
        /// The true force (lbf) of the last crimp on a channel.
        /// </summary>
        public double ReferenceForce(int ch)
        {
            return _force[ch];
        }
        /// The product the device reports; by default a CFM4103 (more than 2 channels) or CFM2103.
        /// </summary>
        public ProductId Product { get; set; }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "CfmDevice" }.Start();
            _push = new Timer(state => Cycle(), null, PushInterval, PushInterval);
        }

        public void Dispose()
        {
            _stopped = true;
            if (_push != null)
                _push.Dispose();
            if (_status != null)
                _status.Dispose();
            if (_trigger != null)
                _trigger.Dispose();
            _listener.Stop();
            Stream c = _client;
            if (c != null)
                c.Close();
        }

        /// <summary>
        /// Factory settings of every block: the project's own defaults, channels in Run mode (range 2000) with a learned target.
        /// </summary>
        private void FactoryDefaults()
        {
            for (int ch = 1; ch <= _channels; ch++)
            {
                ChannelSettings cs = new ChannelSettings(ChannelSettings.Default.ToString());
                cs.Mode = Mode.Run;
                cs.SensorRange = 2000;
                _channelSettings[ch] = cs.ToString();
                _interface[ch] = InterfaceSettings.Default.ToString();
                _target[ch] = (ushort)(1000 + 200 * ch);
            }
            for (int ch = 1; ch <= _channels; ch++)
                _currentPart[ch] = -1;
            _outputs = OutputSettings.Default.ToString();
            _inputs = InputSettings.Default.ToString();
            // Its own address is the one it listens on, set as on a configured unit: static, with a gateway.
            ICfmIPSettings ip = CfmIPSettings.Default.Clone();
            ip.IpState = IpSate.Static;
            ip.IpOctet1 = 127;
            ip.IpOctet4 = 1;
            ip.SubMaskOctet1 = 255;
            ip.GatewayOctet1 = 127;
            ip.GatewayOctet4 = 254;
            _ip = ip.ToString();
        }

        /// <summary>
        /// One client at a time; its requests are answered in order.
        /// </summary>
        private void Serve()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                {
                    _client = client.GetStream();
                    try
                    {
                        Receive(_client);
                    }
                    catch (IOException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    _client = null;
                }
            }
        }

        /// <summary>
        /// Splits the byte stream into requests: STX ... CR, or DLE frames whose length field sits at offsets 6-7.
        /// </summary>
        private void Receive(Stream s)
        {
            byte[] buf = new byte[16384];
            int len = 0;
            while (true)
            {
                int n = s.Read(buf, len, buf.Length - len);
                if (n <= 0)
                    return;
                len += n;
                while (len > 0)
                {
                    if (_autogen && buf[0] != STX)
                    {
                        // In AutoGen mode the firmware comes as S-record lines.
                        int eol = Array.IndexOf(buf, CR, 0, len);
                        if (eol < 0)
                            break;
                        string line = CommOps.GetString(buf, 0, eol);
                        Buffer.BlockCopy(buf, eol + 1, buf, 0, len - eol - 1);
                        len -= eol + 1;
                        AutogenRecord(line);
                        continue;
                    }
                    int start = 0;
                    while (start < len && buf[start] != STX && buf[start] != DLE)
                        start++;
                    int end = -1;
                    if (start < len && buf[start] == DLE)
                    {
                        if (len - start >= 8)
                            end = Math.Min(start + 8 + (buf[start + 6] | buf[start + 7] << 8) + 1, buf.Length - 1);
                        if (end >= len)
                            end = -1;
                    }
                    else
                    {
                        end = Array.IndexOf(buf, CR, start, len - start);
                    }
                    if (end < 0)
                    {
                        Buffer.BlockCopy(buf, start, buf, 0, len - start);
                        len -= start;
                        break;
                    }
                    byte[] frame = new byte[end - start + 1];
                    Buffer.BlockCopy(buf, start, frame, 0, frame.Length);
                    Buffer.BlockCopy(buf, end + 1, buf, 0, len - end - 1);
                    len -= end + 1;
                    if (!Connection.DefaultTextChecksum(frame))
                        continue;
                    try
                    {
                        Handle(frame);
                    }
                    catch (FormatException)
                    {
                        // A request it cannot read goes unanswered, as on a device.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
        }

        private void Handle(byte[] frame)
        {
            string s = CommOps.GetString(frame);
            string cmd = s.Substring(1, 2);
            string body = s.Substring(3, s.Length - 5);
            if (frame[0] == DLE)
            {
                Playback(frame);
                return;
            }
            switch (cmd)
            {
                case "UG":
                case "UX":
                    // The start command (and the expert command) of the firmware programmer.
                    _autogen = true;
                    _newFirmware = null;
                    Send(new[] { ACK });
                    break;
                case "PF":
                    Settings(body[0] == '1', body[1], int.Parse(body.Substring(2, 1)), body.Substring(3));
                    break;
                case "CF":
                    int ch = int.Parse(body.Substring(2, 1));
                    if (ch < 1 || ch > _channels)
                        break;
                    // The learn curve read places its regions from the channel's current settings.
                    byte[] curve = body[1] == '5' ? _learnCurve[ch] == null ? null : Curve(ch, '5', _learnCurve[ch], TestResult.None) : _runCurve[ch];
                    Send(curve ?? Curve(ch, body[1], Shape(_target[ch]), TestResult.None));
                    break;
                case "P5":
                    Calibration(body.Substring(2));
                    break;
                case "PM":
                    if (body[1] == '1')
                        Library(body[0] == '1', int.Parse(body.Substring(2, 1)), body.Substring(3));
                    break;
                case "KC":
                    if (body[0] == '1')
                        _keyControl = body.Substring(3);
                    Reply("KC", body[0], '0', 1, _keyControl);
                    break;
                case "QL":
                    ch = int.Parse(body.Substring(2, 1));
                    if (body[0] == '1')
                        _qpmLink[ch] = body.Substring(3);
                    Reply("QL", body[0], '0', ch, _qpmLink[ch]);
                    break;
                case "DB":
                    // No debug commands here: the command comes back with its payload, acknowledged.
                    Reply("DB", '1', '0', int.Parse(body.Substring(2, 1)), body.Substring(3));
                    break;
                case "RS":
                    StartRealtime(body.Substring(2));
                    break;
                case "RA":
                    SendRealtimePacket();
                    break;
                case "RX":
                    _realtime = null;
                    Send(CommOps.GetBytes(new CommandStructure("WS", ProtocolStyle.Network, "0").Message));
                    break;
            }
        }

        /// <summary>
        /// One S record in AutoGen mode: a valid one is taken (ACK), any other refused (NAK). The header
        /// record names the new firmware; after the end record the device runs it and leaves AutoGen mode.
        /// </summary>
        private void AutogenRecord(string line)
        {
            SRecord record;
            try
            {
                record = SRecord.Parse(line);
            }
            catch (FormatException)
            {
                Send(new[] { NAK });
                return;
            }
            if (record.Type == '0')
                _newFirmware = CommOps.GetString(record.Data).Trim();
            if (record.IsEnd)
            {
                if (!string.IsNullOrEmpty(_newFirmware))
                    _firmware = _newFirmware;
                _autogen = false;
            }
            Send(new[] { ACK });
        }

        /// <summary>
        /// The PF blocks: a write stores the block, and every request is answered with the block held.
        /// </summary>
        private void Settings(bool write, char index, int ch, string data)
        {
            bool channelOk = ch >= 1 && ch <= _channels;
            switch (index)
            {
                case '0':
                    Reply("PF", write, '0', _channels, DeviceRecord());
                    if (data == "1" || data == "0")
                        HardwareStatus(data == "1");
                    break;
                case '1':
                    if (!channelOk)
                        break;
                    if (write)
                        _channelSettings[ch] = data;
                    Reply("PF", write, '1', ch, _channelSettings[ch]);
                    break;
                case '2':
                    if (write)
                        _outputs = data;
                    Reply("PF", write, '2', Outputs, _outputs);
                    break;
                case '3':
                    if (write)
                        _inputs = data;
                    Reply("PF", write, '3', Inputs, _inputs);
                    break;
                case '7':
                    if (!channelOk)
                        break;
                    if (write)
                        _interface[ch] = data;
                    Reply("PF", write, '7', ch, _interface[ch]);
                    break;
                case '8':
                    if (write)
                        _ip = data;
                    Reply("PF", write, '8', 1, _ip);
                    break;
                case '6':
                    SpecialFunction(ch, data);
                    break;
                case '9':
                    if (channelOk)
                        PartManager(write, ch, data);
                    break;
            }
        }

        /// <summary>
        /// "100" clears a channel's counters, "010"/"020" restore the factory settings (no channel runs a stored part
        /// then; "010" also empties the part-number table), "001"/"002" run auto-gain.
        /// </summary>
        private void SpecialFunction(int ch, string data)
        {
            lock (_sendLock)
            {
                if (data == "100" && ch >= 1 && ch <= _channels)
                    _pass[ch] = _failSigma[ch] = _failGross[ch] = 0;
                else if (data == "010" || data == "020")
                {
                    FactoryDefaults();
                    for (int i = 0; i < MaxParts && data == "010"; i++)
                        _partNames[i] = null;
                }
            }
            Reply("PF", '2', '6', ch, "0OK");
        }

        /// <summary>
        /// PF9, the part-number table (InstructionGenerator.RemoteCfmPartNumberManager): command digit, part index
        /// (hex, FF for none), name (19). Each command is answered on the channel asked with the command and the part
        /// it concerns, in CfmPartManager's layout; a part that is not there is answered as index FF, NoPart.
        /// </summary>
        private void PartManager(bool write, int ch, string data)
        {
            PMCommand cmd = (PMCommand)int.Parse(data.Substring(0, 1));
            int index = data.Substring(1, 2) == "FF" ? -1 : int.Parse(data.Substring(1, 2), NumberStyles.HexNumber);
            if (index >= MaxParts || index >= 0 && _partNames[index] == null)
                index = -1;
            switch (cmd)
            {
                case PMCommand.ReadAll:
                    // One reply per stored part; an empty table answers once, with no part.
                    bool any = false;
                    for (int i = 0; i < MaxParts; i++)
                    {
                        if (_partNames[i] != null)
                        {
                            PartReply(write, ch, cmd, i);
                            any = true;
                        }
                    }
                    if (!any)
                        PartReply(write, ch, cmd, -1);
                    return;
                case PMCommand.ReadCurrent:
                case PMCommand.Part_Exists_All:
                    index = _currentPart[ch];
                    break;
                case PMCommand.ReadSpecific:
                    // The library (PM1) reads and writes the part read last.
                    _selectedPart = index;
                    break;
                case PMCommand.Create:
                    // The channel's settings are stored under the name, and the channel runs the new part.
                    index = Array.IndexOf(_partNames, null);
                    if (index >= 0)
                    {
                        _partNames[index] = data.Substring(3);
                        _partSettings[index] = new string[_channels + 1];
                        _partSettings[index][1] = _channelSettings[ch];
                        _currentPart[ch] = _selectedPart = index;
                    }
                    break;
                case PMCommand.Load:
                    if (index >= 0)
                    {
                        _channelSettings[ch] = _partSettings[index][1];
                        _currentPart[ch] = index;
                    }
                    break;
                case PMCommand.Delete:
                    PartReply(write, ch, cmd, index);
                    if (index >= 0)
                    {
                        _partNames[index] = null;
                        for (int c = 1; c <= _channels; c++)
                            if (_currentPart[c] == index)
                                _currentPart[c] = -1;
                    }
                    return;
                case PMCommand.Rename:
                    // The part the channel runs takes the new name.
                    index = _currentPart[ch];
                    if (index >= 0)
                        _partNames[index] = data.Substring(3);
                    break;
            }
            PartReply(write, ch, cmd, index);
        }

        private void PartReply(bool write, int ch, PMCommand cmd, int index)
        {
            string part = index < 0 ? "FF" + NoPart : index.ToString("X2") + _partNames[index];
            Reply("PF", write, '9', ch, ((int)cmd).ToString("X") + part.PadRight(21).Substring(0, 21));
        }

        /// <summary>
        /// PM1, the library: the channel settings stored with the part read or created last, one slot per channel of
        /// the part (InstructionGenerator.RemoteCfmUpdateReadLibrary / RemoteCfmUpdateWriteToLibrary); a write
        /// replaces the slot. A slot the part has not got goes unanswered.
        /// </summary>
        private void Library(bool write, int slot, string data)
        {
            if (_selectedPart < 0 || _partNames[_selectedPart] == null || slot < 1 || slot > _channels)
                return;
            string[] settings = _partSettings[_selectedPart];
            if (write)
                settings[slot] = data;
            if (settings[slot] != null)
                Reply("PM", write, '1', slot, settings[slot]);
        }

        /// <summary>
        /// Firmware text (12), protocol 0x2F, product, inputs, outputs, input and output bits, sensor status
        /// (a bit per channel, every sensor connected), hardware channels, flags.
        /// </summary>
        private string DeviceRecord()
        {
            ProductId product = Product != ProductId.Unknown ? Product : _channels > 2 ? ProductId.CFM4103 : ProductId.CFM2103;
            return _firmware.PadRight(12).Substring(0, 12) + "2F" + ((int)product).ToString("X") + Inputs.ToString("X") + Outputs.ToString("X")
                + "00" + "00" + ((1 << Math.Min(_channels, 4)) - 1).ToString("X") + _channels.ToString("X") + "0";
        }

        /// <summary>
        /// The hardware-status window: device records every 200 ms until told to stop.
        /// </summary>
        private void HardwareStatus(bool on)
        {
            if (_status != null)
                _status.Dispose();
            _status = on ? new Timer(state => Reply("PF", '0', '0', _channels, DeviceRecord()), null, 200, 200) : null;
        }

        /// <summary>
        /// P5: channel (hex), read/write flag, slope, intercept, date, days to expiry; a write is kept.
        /// </summary>
        private void Calibration(string data)
        {
            int ch = int.Parse(data.Substring(0, 1), NumberStyles.HexNumber);
            if (ch < 1 || ch > _channels)
                return;
            if (data[1] == '1')
                _calibration[ch] = data.Substring(1, 31);
            Send(CommOps.GetBytes(new CommandStructure("P5", ProtocolStyle.Network, ch + _calibration[ch]).Message));
        }

        /// <summary>
        /// One crimp per channel in Run or Learn mode: the force varies a little around the learned target (or the
        /// sweep load), and a force off it by more than the learn tolerance (tenths of a percent) counts as a gross
        /// failure. The peak is what the calibrated sensor reads. A Learn cycle learns its peak as the target and
        /// leaves the channel Waiting: its next crimp is reported in that mode (not counted), and the channel is back
        /// in Run.
        /// </summary>
        public void Cycle()
        {
            // No crimps while the firmware is being programmed.
            if (_client == null || _autogen)
                return;
            for (int ch = 1; ch <= _channels; ch++)
            {
                ChannelSettings cs = new ChannelSettings(_channelSettings[ch]);
                if (cs.Mode != Mode.Run && cs.Mode != Mode.Learn && cs.Mode != Mode.NoLearn)
                    continue;
                double deviation = (_random.NextDouble() - 0.5) * 0.08;
                double load = Sweep ? SweepLoads[_sweepStep[ch]++ % SweepLoads.Length] : _target[ch];
                _force[ch] = load * (1 + deviation);
                ushort peak = Reading(ch, _force[ch]);
                if (Crimped != null)
                    Crimped(ch, _force[ch]);
                byte[] frame;
                lock (_sendLock)
                {
                    if (cs.Mode == Mode.Learn)
                    {
                        _target[ch] = peak;
                        cs.Mode = Mode.Run;
                        _channelSettings[ch] = cs.ToString();
                        frame = Curve(ch, '5', _learnCurve[ch] = Shape(peak), TestResult.None);
                        Send(frame);
                        _waiting[ch] = true;
                        continue;
                    }
                    if (_waiting[ch])
                    {
                        _waiting[ch] = false;
                        Send(WaitingCurve(ch, Shape(peak)));
                        continue;
                    }
                    bool fail = cs.Mode == Mode.Run && Math.Abs(deviation) * 1000 > cs.LearnTolerance;
                    if (fail)
                        _failGross[ch]++;
                    else
                        _pass[ch]++;
                    frame = _runCurve[ch] = Curve(ch, '4', Shape(peak), fail ? TestResult.GrossCDA : TestResult.None);
                }
                Send(frame);
            }
        }

        /// <summary>
        /// The peak the channel reports for a force: the sensor's reading through the calibration held (slope in
        /// ten-thousandths, intercept); slope 0 (a cleared calibration) reports the sensor's reading as it is.
        /// </summary>
        private ushort Reading(int ch, double force)
        {
            double raw = force * SensorGain + SensorOffset;
            int slope = int.Parse(_calibration[ch].Substring(1, 8), NumberStyles.HexNumber);
            int intercept = int.Parse(_calibration[ch].Substring(9, 8), NumberStyles.HexNumber);
            double reading = slope == 0 ? raw : raw * slope / 10000 + intercept;
            return (ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(reading)));
        }

        /// <summary>
        /// The crimp after a learn: reported in Waiting mode (the settings block has no digit for it) and not counted.
        /// </summary>
        private byte[] WaitingCurve(int ch, ushort[] samples)
        {
            byte[] f = Curve(ch, '4', samples, TestResult.None);
            f[8] = (byte)Mode.Waiting;
            f[f.Length - 1] = Instruction.GetChecksum(f, 0, f.Length - 1);
            return f;
        }

        /// <summary>
        /// A crimp force curve: a smooth rise and fall to peak in the middle of the samples, with a little noise.
        /// </summary>
        private ushort[] Shape(ushort peak)
        {
            ushort[] samples = new ushort[Samples];
            for (int i = 0; i < Samples; i++)
            {
                double x = (i - Samples * 0.2) / (Samples * 0.6);
                double v = x <= 0 || x >= 1 ? 0 : Math.Pow(Math.Sin(Math.PI * x), 2) * peak;
                samples[i] = (ushort)Math.Max(0, v + _random.Next(-3, 4));
            }
            samples[Samples / 2] = peak;
            return samples;
        }

        /// <summary>
        /// The binary curve frame (BinaryCurveResponse's layout, big-endian), checksummed like every frame.
        /// </summary>
        private byte[] Curve(int ch, char index, ushort[] samples, TestResult result)
        {
            ChannelSettings cs = new ChannelSettings(_channelSettings[ch]);
            int n = samples.Length;
            byte[] f = new byte[70 + 2 * n];
            f[0] = STX;
            f[1] = (byte)'C';
            f[2] = (byte)'F';
            f[3] = (byte)'0';
            f[4] = (byte)index;
            f[5] = (byte)('0' + ch);
            Put16(f, 6, f.Length);
            f[8] = (byte)cs.Mode;
            ushort peak = 0;
            foreach (ushort v in samples)
                peak = Math.Max(peak, v);
            Put16(f, 9, peak);
            Put16(f, 11, _target[ch]);
            Put16(f, 13, _target[ch]);
            // The CDA, in 0.1 % steps of the target, is never 0.
            Put16(f, 15, Math.Max(1, (int)(Math.Abs(peak - _target[ch]) * 1000.0 / Math.Max(1, (int)_target[ch]))));
            Put16(f, 17, (int)result);
            Put32(f, 21, _pass[ch]);
            Put32(f, 25, _failSigma[ch]);
            Put32(f, 29, _failGross[ch]);
            int vr0 = n / 5, vr100 = n - n / 5;
            // Each region lies where the curve first reaches its level (percent of the target), VR4 where it last is.
            ushort[] regions = { cs.VRegion1, cs.VRegion2, cs.VRegion3, cs.VRegion4 };
            for (int i = 0; i < 4; i++)
            {
                Predicate<ushort> reached = v => v >= _target[ch] * regions[i] / 100;
                Put16(f, 34 + 2 * i, Math.Max(0, i < 3 ? Array.FindIndex(samples, reached) : Array.FindLastIndex(samples, reached)));
            }
            Put16(f, 42, vr0);
            Put16(f, 44, vr100);
            Put16(f, 48, cs.AlignmentHeight);
            Put16(f, 62, n);
            f[64] = 1;
            Put16(f, 65, (int)Math.Min(cs.SensorRange, ushort.MaxValue));
            Put16(f, 67, 100);
            for (int i = 0; i < n; i++)
                Put16(f, 69 + 2 * i, samples[i]);
            f[f.Length - 1] = Instruction.GetChecksum(f, 0, f.Length - 1);
            return f;
        }

        /// <summary>
        /// A curve played back to the device (DLE "CR"): it is answered as a curve of its own samples.
        /// </summary>
        private void Playback(byte[] frame)
        {
            int ch = frame[5] - '0';
            int count = (frame[6] | frame[7] << 8) - 1;
            if (ch < 1 || ch > _channels || count < 0)
                return;
            ushort[] samples = new ushort[count / 2];
            for (int i = 0; i < samples.Length; i++)
                samples[i] = (ushort)(frame[9 + 2 * i] | frame[10 + 2 * i] << 8);
            Send(Curve(ch, (char)frame[4], samples, TestResult.None));
        }

        /// <summary>
        /// RS: confirms the capture settings: the gain level counted from 0 (asked from 1; a curve reports gains so),
        /// sample time and period, the trigger level (asked in tenths of a percent) in ADC counts and the ADC full
        /// scale. The press triggers a second later; one crimp's raw samples follow in RD packets, one per RA.
        /// </summary>
        private void StartRealtime(string data)
        {
            int ch = int.Parse(data.Substring(0, 1), NumberStyles.HexNumber);
            if (ch < 1 || ch > _channels)
                return;
            int gain = int.Parse(data.Substring(1, 1), NumberStyles.HexNumber) - 1;
            int trigger = int.Parse(data.Substring(14, 4), NumberStyles.HexNumber) * AdcFullScale / 1000;
            Send(CommOps.GetBytes(new CommandStructure("RS", ProtocolStyle.Network, ch + gain.ToString("X") + data.Substring(2, 12)
                + trigger.ToString("X4") + AdcFullScale.ToString("X4")).Message));
            ChannelSettings cs = new ChannelSettings(_channelSettings[ch]);
            _realtime = Shape((ushort)Math.Min(AdcFullScale, _target[ch] * AdcFullScale / Math.Max(1, cs.SensorRange)));
            _realtimeSent = 0;
            _trigger = new Timer(state => SendRealtimePacket(), null, 1000, Timeout.Infinite);
        }

        private void SendRealtimePacket()
        {
            ushort[] samples = _realtime;
            if (samples == null || _realtimeSent >= samples.Length)
                return;
            int n = Math.Min(RealtimePacket, samples.Length - _realtimeSent);
            string packet = "0" + (samples.Length - _realtimeSent - n).ToString("X4");
            for (int i = 0; i < n; i++)
                packet += Math.Min(samples[_realtimeSent + i], (ushort)AdcFullScale).ToString("X4");
            _realtimeSent += n;
            Send(CommOps.GetBytes(new CommandStructure("RD", ProtocolStyle.Network, packet).Message));
        }

        private void Reply(string cmd, bool write, char index, int ch, string data)
        {
            Reply(cmd, write ? '1' : '0', index, ch, data);
        }

        /// <summary>
        /// A text reply: type '0' answers a read, '2' a write.
        /// </summary>
        private void Reply(string cmd, char requestType, char index, int ch, string data)
        {
            char type = requestType == '0' ? '0' : '2';
            Send(CommOps.GetBytes(new CommandStructure(new MessageHeader(cmd, type, index, ch), data).Message));
        }

        private void Send(byte[] frame)
        {
            lock (_sendLock)
            {
                Stream c = _client;
                if (c == null)
                    return;
                try
                {
                    c.Write(frame, 0, frame.Length);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        private static void Put16(byte[] f, int offset, int value)
        {
            f[offset] = (byte)(value >> 8);
            f[offset + 1] = (byte)value;
        }

        private static void Put32(byte[] f, int offset, uint value)
        {
            Put16(f, offset, (int)(value >> 16));
            Put16(f, offset + 2, (int)value);
        }
    }
}
