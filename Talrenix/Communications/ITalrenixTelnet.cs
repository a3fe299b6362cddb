using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// Reads and writes the IP configuration of a serial-to-Ethernet module over its telnet console.
    /// </summary>
    public interface ITalrenixTelnet
    {
        /// <summary>
        /// Raised when the module at an address has answered and is ready for data again.
        /// </summary>
        event EventHandler NetReady;

        bool GetNetworkSettings(string ip, out NetSettings ns);

        /// <summary>
        /// Writes the settings and saves them in the module; response is the console's text.
        /// </summary>
        bool SetNetworkConfiguration(string ip, NetSettings s, out string response);
    }
}
