using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Talrenix.Communications
{
    /// <summary>
    /// Raw TCP to a device or a serial-to-Ethernet module: the bytes of the serial protocol, nothing added.
    /// </summary>
    public class TcpConnection : Connection
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly IPEndPoint _endPoint;

        /// <summary>
        /// Connects at once; throws a SocketException when the device cannot be reached within connectTimeout ms.
        /// </summary>
        public TcpConnection(IPAddress ip, int port, int connectTimeout)
        {
            _endPoint = new IPEndPoint(ip, port);
            _client = new TcpClient(ip.AddressFamily) { NoDelay = true };
            try
            {
                if (!_client.ConnectAsync(ip, port).Wait(connectTimeout))
                    throw new SocketException((int)SocketError.TimedOut);
            }
            catch (System.AggregateException e)
            {
                _client.Close();
                throw e.InnerException;
            }
            catch (SocketException)
            {
                _client.Close();
                throw;
            }
            _stream = _client.GetStream();
            StartReceiving();
        }

        protected override Stream Stream
        {
            get { return _stream; }
        }

        protected override void Close()
        {
            base.Close();
            _client.Close();
        }

        public override string ToString()
        {
            return _endPoint.ToString();
        }
    }
}
