/*
 * A designer-built panel, disabled at start, that passes reference-channel settings to and from a
 * MultiReferenceController created with it and exposed through IController's Controller.
 */
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Protocol;

namespace ForceView.Settings
{
    public partial class MultiReferenceControl : UserControl, IController
    {
        public MultiReferenceController _c;
        public ControllerBase Controller { get { return _c; } }


        public MultiReferenceControl()
        {
            InitializeComponent();
            _c = new MultiReferenceController(this);
        }

        public void LoadRefChanValues(IChannelSettings cs)
        {
            _c.LoadValues(cs);
        }

        /// <summary>
        /// Both out values come from the controller's current properties, not straight from the
        /// panel's controls.
        /// </summary>
        public void GetRefChanValues(out ushort numRefChans, out MultiReferenceMode refMode)
        {
            numRefChans = _c.NumberRefChannels;
            refMode = _c.MultiRefMode;
        }
    }
}
