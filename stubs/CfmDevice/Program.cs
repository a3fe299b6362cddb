// The CFM device stand-in: the only CFM here. Usage: CfmDevice.exe [port] [--channels N] [--sweep] [--product NAME]
// --sweep: crimps step through one load in each calibration range; each crimp's true force is printed (the
// reading of the reference load cell, to enter when calibrating).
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
            bool sweep = false;
            ProductId product = ProductId.Unknown;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--channels" && i + 1 < args.Length)
                    channels = int.Parse(args[++i]);
                else if (args[i] == "--sweep")
                    sweep = true;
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
            using (Device device = new Device(port, channels) { Sweep = sweep, Product = product })
            {
                if (sweep)
                    device.Crimped += (ch, force) => Console.WriteLine("channel {0}: reference force {1:0.0} lbf", ch, force);
                device.Start();
                Console.WriteLine("CFM device stand-in, {0} channels, listening on 127.0.0.1:{1}", channels, device.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
