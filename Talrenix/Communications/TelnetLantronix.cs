/*
 * Reads and sets the IP settings of a module through its menu-driven setup console on port 9999,
 * with one shared instance. EnterSetup waits for the banner, sends Enter and waits for the menu.
 * GetNetworkSettings then searches the listing and leaves without saving. SetNetworkConfiguration
 * answers the server menu's questions in order: address octets, whether to set a gateway, gateway
 * octets, netmask host bits, then "N" to the rest, and finally saves with 9. Exceptions make
 * either call return false.
 */
using System;
using System.Net;

namespace Talrenix.Communications
{
    /// <summary>
    /// The setup console of a Lantronix serial-to-Ethernet module (telnet port 9999): Enter starts setup mode,
    /// the configuration is listed, menu 0 edits the server settings, 9 saves and 8 leaves without saving.
    /// </summary>
    public class TelnetLantronix : TelnetModule
    {
        public const int SetupPort = 9999;
        private const string Choice = "Your choice ?";
        private static readonly TelnetLantronix _instance = new TelnetLantronix();

        private TelnetLantronix()
        {
        }

        public static TelnetLantronix Instance
        {
            get { return _instance; }
        }

        public override bool GetNetworkSettings(string ip, out NetSettings ns)
        {
            ns = null;
            try
            {
                using (Session s = new Session(ip, SetupPort))
                {
                    if (!EnterSetup(s))
                        return false;
                    // The whole log is searched, including the banner and the listing that
                    // EnterSetup waited through.
                    string text = s.Log;
                    string address = FindAddress(text, "IP addr");
                    if (address == null)
                        return false;
                    ns = new NetSettings
                    {
                        IPAddress = address,
                        IsAutoIP = address == "0.0.0.0" || text.IndexOf("DHCP", StringComparison.OrdinalIgnoreCase) >= 0,
                        Gateway = FindAddress(text, "gateway") ?? "0.0.0.0",
                        SubnetMask = FindAddress(text, "netmask") ?? "0.0.0.0",
                    };
                    // Choice 8 leaves without saving, so a read changes nothing in the module.
                    s.Send("8\r");
                }
                OnNetReady();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An auto-IP module gets the address 0.0.0.0, which makes it ask DHCP.
        /// </summary>
        public override bool SetNetworkConfiguration(string ip, NetSettings settings, out string response)
        {
            response = string.Empty;
            try
            {
                using (Session s = new Session(ip, SetupPort))
                {
                    try
                    {
                        if (!EnterSetup(s))
                            return false;
                        // Both addresses are parsed after setup mode is entered. The gateway is
                        // parsed even for auto-IP, so a null or malformed gateway throws, the
                        // catch returns false, and nothing is saved.
                        byte[] address = IPAddress.Parse(settings.IsAutoIP ? "0.0.0.0" : settings.IPAddress).GetAddressBytes();
                        byte[] gateway = IPAddress.Parse(settings.Gateway).GetAddressBytes();
                        s.Send("0\r");
                        if (s.WaitFor("IP Address") < 0)
                            return false;
                        SendOctets(s, address);
                        if (s.WaitFor("Gateway IP") < 0)
                            return false;
                        bool useGateway = !settings.IsAutoIP && gateway[0] != 0;
                        s.Send(useGateway ? "Y\r" : "N\r");
                        if (useGateway)
                        {
                            if (s.WaitFor("Gateway IP addr") < 0)
                                return false;
                            SendOctets(s, gateway);
                        }
                        if (s.WaitFor("Netmask") < 0)
                            return false;
                        s.Send(HostBits(settings.SubnetMask) + "\r");
                        // Remaining questions of the server menu keep their values until the menu returns.
                        while (s.WaitFor(Choice, "(N) ?") == 1)
                            s.Send("N\r");
                        // The save is judged by whether "Parameters stored" appears anywhere in
                        // the log, not by what WaitFor returns.
                        s.Send("9\r");
                        s.WaitFor("Parameters stored");
                        return s.Log.IndexOf("Parameters stored", StringComparison.OrdinalIgnoreCase) >= 0;
                    }
                    finally
                    {
                        response = s.Log;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool EnterSetup(Session s)
        {
            if (s.WaitFor("Setup Mode") < 0)
                return false;
            s.Send("\r");
            // Setup counts as entered only when the menu prompt, the single pattern given, is
            // matched.
            return s.WaitFor(Choice) == 0;
        }

        private static void SendOctets(Session s, byte[] octets)
        {
            // Adding a byte to a string writes it in decimal, so 168 becomes "168\r".
            foreach (byte b in octets)
                s.Send(b + "\r");
        }

        /// <summary>
        /// The module takes the netmask as the number of host bits: 255.255.255.0 gives 8.
        /// </summary>
        private static int HostBits(string mask)
        {
            byte[] b = IPAddress.Parse(mask).GetAddressBytes();
            uint m = ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
            int bits = 0;
            while (bits < 32 && (m & (1u << bits)) == 0)
                bits++;
            return bits;
        }
    }
}
