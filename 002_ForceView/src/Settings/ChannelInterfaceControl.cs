/*
 * A designer-built settings panel for one channel that creates its ChannelInterfaceController from
 * the given interface controller, channel index and model, and exposes it read-only.
 */
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;

namespace ForceView.Settings
{
    public partial class ChannelInterfaceControl : UserControl
    {
        private ChannelInterfaceController _c;
        public ChannelInterfaceController Controller { get { return _c; } }

        public ChannelInterfaceControl(InterfaceController infc, ushort chanIndex, CfmDeviceModel model)
        {
            InitializeComponent();
            _c = new ChannelInterfaceController(this, infc, chanIndex, model);
        }
    }
}
