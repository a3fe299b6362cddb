using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// The kind of link to a device. Stored as an int in each device's auto-connect record, so the values are a file format.
    /// Several spellings name one kind.
    /// </summary>
    public enum ConnectionType
    {
        Serial = 0,
        Usb = 1,
        Ethernet = 2,
        /// <summary>
        /// A TCP link handed over by a socket relay; connects like Ethernet.
        /// </summary>
        SocketRelay = 3,

        CT_SERIALPORT = Serial,
        USB = Usb,
        CT_ANSIIWIN = Usb,
        Network = Ethernet,
        NetWork = Ethernet,
        Tcp = Ethernet,
        CT_ETHERNET = Ethernet,
        Logger = SocketRelay,
    }

    /// <summary>
    /// Serial line speeds; the value is the baud rate.
    /// </summary>
    public enum SerialBaudRate : uint
    {
        BAUD_9600 = 9600,
        BAUD_19200 = 19200,
        BAUD_38400 = 38400,
        BAUD_57600 = 57600,
        BAUD_115200 = 115200,
    }

    /// <summary>
    /// Why the last connect attempt failed.
    /// </summary>
    [Flags]
    public enum ConnectError
    {
        None = 0,
        /// <summary>
        /// The port is taken by another program or client.
        /// </summary>
        InvalidPortNumber = 1,
        /// <summary>
        /// Nothing answers at the address.
        /// </summary>
        InvalidIPAddress = 2,
        /// <summary>
        /// The serial port does not exist.
        /// </summary>
        InvalidComPort = 4,
        /// <summary>
        /// A USB device stopped answering while connected.
        /// </summary>
        TimeOutBit = 8,
    }
}
