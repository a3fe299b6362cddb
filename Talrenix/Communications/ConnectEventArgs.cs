using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// A request to connect a device: the kind of link and where the device is.
    /// </summary>
    public class ConnectEventArgs : EventArgs
    {
        public ConnectEventArgs(ConnectionType connectionType, ConnectionInfo connectionInfo)
            : this(connectionType, connectionInfo, false)
        {
        }

        /// <summary>
        /// autoConnect: remember the link in the device's settings so it is made again at start-up.
        /// </summary>
        public ConnectEventArgs(ConnectionType connectionType, ConnectionInfo connectionInfo, bool autoConnect)
        {
            ConnectionType = connectionType;
            ConnectionInfo = connectionInfo;
            AutoConnect = autoConnect;
        }

        public ConnectionType ConnectionType { get; private set; }

        public ConnectionInfo ConnectionInfo { get; private set; }

        public bool AutoConnect { get; private set; }

        /// <summary>
        /// Failed attempts counted by the caller before it tells the user.
        /// </summary>
        public int ConnectRetryCount { get; set; }
    }
}
