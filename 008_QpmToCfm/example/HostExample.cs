// The host's part of CfmInterface, as an example: start the interface with the address and port of
// App.config, connect, and print every new cycle the CFM reports until Enter is pressed.
using System;
using System.Configuration;
using Talrenix.QpmToCfm.Interface;

namespace HostExample
{
    public static class Program
    {
        public static int Main()
        {
            string ip = ConfigurationManager.AppSettings["CfmIP"];
            int port = int.Parse(ConfigurationManager.AppSettings["CfmPort"]);

            CfmInterface cfm = CfmInterface.Instance;
            Exception error;
            if (cfm.InitInterfaceInstance(ip, port, out error) == null)
            {
                Console.Error.WriteLine(error.Message);
                return 1;
            }
            cfm.ConnectEstablished += sender => Console.WriteLine("Connected to {0}", cfm.ConnectionString());
            cfm.NewCfmCycleData += (response, counts) =>
            {
                if (counts.IsNewData)
                    Console.WriteLine("Channel {0}: good {1}, fail {2}, {3}", counts.Channel + 1, counts.Good, counts.Fail, counts.IsPassed ? "pass" : "fail");
            };
            cfm.Connect();
            Console.WriteLine("Connecting to {0}; Enter ends.", cfm.ConnectionString());
            Console.ReadLine();
            cfm.Dispose();
            return 0;
        }
    }
}
