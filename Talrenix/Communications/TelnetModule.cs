using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Talrenix.Communications
{
    /// <summary>
    /// A telnet console session with a network module: plain text lines, option negotiation refused.
    /// </summary>
    public abstract class TelnetModule : ITalrenixTelnet
    {
        private const byte IAC = 255;

        /// <summary>
        /// Milliseconds to wait for an expected prompt.
        /// </summary>
        protected const int PromptTimeout = 5000;

        public event EventHandler NetReady;

        public abstract bool GetNetworkSettings(string ip, out NetSettings ns);

        public abstract bool SetNetworkConfiguration(string ip, NetSettings s, out string response);

        protected void OnNetReady()
        {
            if (NetReady != null)
                NetReady(this, EventArgs.Empty);
        }

        /// <summary>
        /// The first dotted address after label in text, leading zeros dropped ("255.255.255.000" gives "255.255.255.0").
        /// </summary>
        protected static string FindAddress(string text, string label)
        {
            Match m = Regex.Match(text, Regex.Escape(label) + @"[^0-9\r\n]*(\d{1,3})\.(\d{1,3})\.(\d{1,3})\.(\d{1,3})", RegexOptions.IgnoreCase);
            if (!m.Success)
                return null;
            return string.Join(".", int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value),
                int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value));
        }

        /// <summary>
        /// One open console connection.
        /// </summary>
        protected sealed class Session : IDisposable
        {
            private readonly TcpClient _client;
            private readonly NetworkStream _stream;
            private readonly StringBuilder _log = new StringBuilder();

            public Session(string ip, int port)
            {
                _client = new TcpClient();
                if (!_client.ConnectAsync(ip, port).Wait(PromptTimeout))
                {
                    _client.Close();
                    throw new SocketException((int)SocketError.TimedOut);
                }
                _stream = _client.GetStream();
                _stream.ReadTimeout = PromptTimeout;
            }

            /// <summary>
            /// Everything the module has sent so far.
            /// </summary>
            public string Log
            {
                get { return _log.ToString(); }
            }

            public void Send(string text)
            {
                byte[] b = Encoding.ASCII.GetBytes(text);
                _stream.Write(b, 0, b.Length);
            }

            /// <summary>
            /// Reads until the text since the call holds one of the markers; returns its index, or -1 on timeout or close.
            /// </summary>
            public int WaitFor(params string[] markers)
            {
                int start = _log.Length;
                Stopwatch sw = Stopwatch.StartNew();
                byte[] buf = new byte[512];
                while (sw.ElapsedMilliseconds < PromptTimeout)
                {
                    string seen = _log.ToString(start, _log.Length - start);
                    for (int i = 0; i < markers.Length; i++)
                    {
                        if (seen.IndexOf(markers[i], StringComparison.OrdinalIgnoreCase) >= 0)
                            return i;
                    }
                    int n;
                    try
                    {
                        n = _stream.Read(buf, 0, buf.Length);
                    }
                    catch (System.IO.IOException)
                    {
                        return -1;
                    }
                    if (n <= 0)
                        return -1;
                    Append(buf, n);
                }
                return -1;
            }

            /// <summary>
            /// Keeps the text and answers each option request with a refusal (DO x gets WONT x, WILL x gets DONT x).
            /// </summary>
            private void Append(byte[] buf, int n)
            {
                for (int i = 0; i < n; i++)
                {
                    if (buf[i] == IAC && i + 2 < n && buf[i + 1] >= 251)
                    {
                        byte reply = buf[i + 1] == 253 ? (byte)252 : (byte)254;
                        if (buf[i + 1] == 251 || buf[i + 1] == 253)
                            _stream.Write(new byte[] { IAC, reply, buf[i + 2] }, 0, 3);
                        i += 2;
                    }
                    else if (buf[i] != 0)
                    {
                        _log.Append((char)buf[i]);
                    }
                }
            }

            public void Dispose()
            {
                _client.Close();
            }
        }
    }
}
