// The CFM device stand-in: the only CFM here. Usage: CfmDevice.exe [port] [--channels N] [--product NAME]
using System;
using System.Threading;
using Talrenix.Cfm.Protocol;

namespace CfmDeviceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Device.DefaultPort;
            int channels = 4;
            ProductId product = ProductId.Unknown;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--channels" && i + 1 < args.Length)
                    channels = int.Parse(args[++i]);
                else if (args[i] == "--product" && i + 1 < args.Length)
                    product = (ProductId)Enum.Parse(typeof(ProductId), args[++i], true);
                else
                    port = int.Parse(args[i]);
            }
            if (channels < 1 || channels > 9)
            {
                Console.Error.WriteLine("--channels must be 1 to 9");
                return 2;
            }
            using (Device device = new Device(port, channels) { Product = product })
            {
                device.Start();
                Console.WriteLine("CFM device stand-in, {0} channels, listening on 127.0.0.1:{1}", channels, device.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
