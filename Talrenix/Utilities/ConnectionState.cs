using System;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Where a device model stands with its connection. Several spellings name one state.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// Not connected: the link was closed or stopped answering.
        /// </summary>
        Offline,
        /// <summary>
        /// First connect attempts with new connection arguments.
        /// </summary>
        Searching,
        /// <summary>
        /// Connect attempts after a link was lost.
        /// </summary>
        Reconnecting,
        /// <summary>
        /// Connected and the device answered.
        /// </summary>
        Online,
        /// <summary>
        /// A connect attempt failed; the event's ConnectError tells why.
        /// </summary>
        Broken,

        Connected = Online,
        Open = Online,
        Disconnected = Offline,
    }

    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs(ConnectionState state, ConnectError error)
        {
            ConnectionState = state;
            ConnectError = error;
        }

        public ConnectionState ConnectionState { get; private set; }

        public ConnectError ConnectError { get; private set; }
    }
}
