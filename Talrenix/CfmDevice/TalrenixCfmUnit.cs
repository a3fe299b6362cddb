using Talrenix.Cfm.Library;
using Talrenix.Communications;
using Talrenix.QpmToCfm.Interface;
using Talrenix.Utilities;

namespace Talrenix.CfmDevice
{
    /// <summary>
    /// One CFM driven without ForceView's windows: its device model, and the unit itself in the part
    /// ForceView's device window plays for a model (SetConnection). It passes on the model's
    /// connection states and tells when the device is online.
    /// </summary>
    public class TalrenixCfmUnit
    {
        public delegate void ConnectionStateChanged(object sender, ConnectionStateEventArgs e);

        public delegate void ConnectionEstablished(object sender);

        public delegate void NewCfmDataArrived(object response, CfmInterface.CfmProdCounts counts);

        public event ConnectionStateChanged ConnectStateChanged;

        public event ConnectionEstablished ConnectEstablished;

        internal TalrenixCfmUnit(CfmDeviceModel model)
        {
            Model = model;
            model.ConnectionStateChanged += OnModelConnectionStateChanged;
        }

        public CfmDeviceModel Model { get; private set; }

        /// <summary>
        /// What takes the connection requests of this unit: the unit itself, as there is no window.
        /// </summary>
        public TalrenixCfmUnit DeviceForm
        {
            get { return this; }
        }

        /// <summary>
        /// Connects the model where cea says; its poll thread makes and keeps the connection.
        /// </summary>
        public void SetConnection(CfmDeviceModel model, ConnectEventArgs cea)
        {
            model.ConnectionArgs = cea;
            model.UserDisconnected = false;
        }

        private void OnModelConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            if (ConnectStateChanged != null)
                ConnectStateChanged(sender, e);
            if (e.ConnectionState == ConnectionState.Online && ConnectEstablished != null)
                ConnectEstablished(Model);
        }
    }
}
