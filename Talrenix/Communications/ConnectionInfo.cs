using System.Net;

namespace Talrenix.Communications
{
    /// <summary>
    /// Where a device is: a serial port, a USB serial number, or an IP address and TCP port.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionInfo()
        {
        }

        public ConnectionInfo(string comPort, SerialBaudRate baudRate)
        {
            ComPort = comPort;
            BaudRate = (uint)baudRate;
        }

        public ConnectionInfo(string usbSerialNumber, uint baudRate)
        {
            UsbSerialNumber = usbSerialNumber;
            BaudRate = baudRate;
        }

        /// <summary>
        /// The third address (a relay's own end) is not needed to connect and is not kept.
        /// </summary>
        public ConnectionInfo(IPAddress ip, int tcpPort, IPAddress relayIP)
        {
            IPAddress = ip;
            TcpPort = tcpPort;
        }

        public string ComPort { get; private set; }

        public uint BaudRate { get; private set; }

        public string UsbSerialNumber { get; private set; }

        public IPAddress IPAddress { get; set; }

        public int TcpPort { get; private set; }

        /// <summary>
        /// The device's number behind a relay or bus; 0 for a direct link.
        /// </summary>
        public int DeviceNumber { get; set; }
    }
}
