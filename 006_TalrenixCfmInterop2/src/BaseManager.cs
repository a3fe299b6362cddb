using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.Interop2
{
    /// <summary>
    /// Base of the managers ForceView hosts for an external client. Each manager is published
    /// for its interface on the local channel PortName under its ProgId, so a client on this
    /// machine reaches it as "ipc://talrenix.cfm.interop2/" + ProgId.
    /// </summary>
    [ComVisible(false)]
    public abstract class BaseManager : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Name of the local channel the managers are published on.
        /// </summary>
        public const string PortName = "talrenix.cfm.interop2";

        private static IChannel _channel;

        /// <summary>
        /// The window whose thread runs the calls that touch forms (ForceView's main window).
        /// </summary>
        public static Control Control { get; set; }

        /// <summary>
        /// Finds a channel by device id and one-based channel number; null when there is none.
        /// </summary>
        public static System.Func<int, int, CfmChannel> DeviceFinder { get; set; }

        protected BaseManager(Type interfaceType)
        {
            lock (typeof(BaseManager))
            {
                if (_channel == null)
                {
                    // Full filter level lets clients hand in their own objects (IChannelEvents sinks).
                    var sinks = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                    _channel = new IpcChannel(new Hashtable { { "portName", PortName } }, null, sinks);
                    ChannelServices.RegisterChannel(_channel, false);
                }
            }
            var progId = (ProgIdAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ProgIdAttribute));
            RemotingServices.Marshal(this, progId.Value, interfaceType);
        }

        /// <summary>
        /// Published for as long as ForceView runs, not for a lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// The key of a device channel in per-channel tables.
        /// </summary>
        protected static string KeyOf(int id, int channel)
        {
            return id + ":" + channel;
        }

        /// <summary>
        /// Runs the call on the thread of Control.
        /// </summary>
        protected static object OnUiThread(Delegate method, params object[] args)
        {
            return Control.InvokeRequired ? Control.Invoke(method, args) : method.DynamicInvoke(args);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Withdraws the manager from the channel.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            RemotingServices.Disconnect(this);
        }
    }
}
