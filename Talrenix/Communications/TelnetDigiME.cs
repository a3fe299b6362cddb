/*
 * Reads and sets the IP settings of a module through its telnet command line, with one shared
 * instance. Each call opens a Session on port 23 and waits for the prompt. It sends one command
 * and judges only the text logged after that command. Any exception makes the call return false.
 * GetNetworkSettings calls OnNetReady only after a successful read, once the session has been
 * disposed.
 */
using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// The command line of a Digi Connect ME module (telnet port 23, prompt "#&gt;"): "show network" lists the IP
    /// settings, "set network" changes them. A module that asks for a login is refused: no password is kept here.
    /// </summary>
    public class TelnetDigiME : TelnetModule
    {
        public const int ConsolePort = 23;
        private const string Prompt = "#>";
        private static readonly TelnetDigiME _instance = new TelnetDigiME();

        private TelnetDigiME()
        {
        }

        public static TelnetDigiME Instance
        {
            get { return _instance; }
        }

        public override bool GetNetworkSettings(string ip, out NetSettings ns)
        {
            ns = null;
            try
            {
                using (Session s = new Session(ip, ConsolePort))
                {
                    // Only a result of 0 goes on. With "login:" given as the second pattern, a
                    // module that asks for a login, or that gives no prompt, ends the call here.
                    if (s.WaitFor(Prompt, "login:") != 0)
                        return false;
                    // The log length is noted before the command, so Substring(from) covers only
                    // the reply. Text in the greeting cannot then affect the address search or the
                    // DHCP test.
                    int from = s.Log.Length;
                    s.Send("show network\r");
                    if (s.WaitFor(Prompt) < 0)
                        return false;
                    string text = s.Log.Substring(from);
                    string address = FindAddress(text, "ip address");
                    if (address == null)
                        return false;
                    // A missing IP address fails the call, but a missing mask or gateway becomes
                    // 0.0.0.0. Auto-IP needs "dhcp" present and "static" absent, so a listing that
                    // names both counts as static.
                    ns = new NetSettings
                    {
                        IPAddress = address,
                        IsAutoIP = text.IndexOf("dhcp", StringComparison.OrdinalIgnoreCase) >= 0
                            && text.IndexOf("static", StringComparison.OrdinalIgnoreCase) < 0,
                        SubnetMask = FindAddress(text, "subnet mask") ?? "0.0.0.0",
                        Gateway = FindAddress(text, "gateway") ?? "0.0.0.0",
                    };
                    s.Send("exit\r");
                }
                OnNetReady();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool SetNetworkConfiguration(string ip, NetSettings settings, out string response)
        {
            response = string.Empty;
            try
            {
                using (Session s = new Session(ip, ConsolePort))
                {
                    try
                    {
                        if (s.WaitFor(Prompt, "login:") != 0)
                            return false;
                        int from = s.Log.Length;
                        // With auto-IP the address, mask and gateway in settings are not sent at
                        // all.
                        if (settings.IsAutoIP)
                            s.Send("set network dhcp=on static=off\r");
                        else
                            s.Send(string.Format("set network dhcp=off static=on ip={0} submask={1} gateway={2}\r",
                                settings.IPAddress, settings.SubnetMask, settings.Gateway));
                        if (s.WaitFor(Prompt) < 0)
                            return false;
                        // Success means no "error" text, in any case, after the command. A reply
                        // that reports a failure in other words still counts as success.
                        bool ok = s.Log.Substring(from).IndexOf("error", StringComparison.OrdinalIgnoreCase) < 0;
                        s.Send("exit\r");
                        return ok;
                    }
                    finally
                    {
                        // The finally block copies the whole session log into response even on an
                        // early false or an exception. Only a failure to open the session leaves
                        // response empty.
                        response = s.Log;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
