using System;
using System.Net.NetworkInformation;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ForceView.Controls;

using Talrenix.Cfm.Interface;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;

namespace ForceView
{
    /// <summary>
    /// Contains event handler methods for communications port manager events.
    /// </summary>
    internal struct ConnectHandlers
    {
        /// <summary>
        /// Each field defaults to null. Copying the struct copies the delegate references, so
        /// assigning a field on a copy leaves the original unchanged.
        /// </summary>
        public EventHandler Ethernet;
        public EventHandler Serial;
        public EventHandler Usb;
    }
}
