/*
 * A user control that shows a device's Ethernet settings and hands the values to a controller it
 * creates from the device model. ShowNetworkProgress can be called from any thread; it re-posts
 * itself to the UI thread, shows or hides the busy indicator, disables the group while busy, and
 * then passes any settings to the controller. The refresh button only raises EventRefreshIPData,
 * so subscribers do the actual reload.
 */
using System;
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace ForceView.Settings
{
    public partial class CfmIPSettingsControl : UserControl
    {
        #region Public Events
        public event RefreshIPData EventRefreshIPData;
        public delegate void RefreshIPData();
        #endregion Public Events

        #region Class Level Declarations
        private CfmIPSettingsController _c;
        private bool _isConnected;
        #endregion Class Level Declarations

        #region Public Properties
        public CfmIPSettingsController Controller => _c;
        #endregion Public Properties

        public CfmIPSettingsControl(CfmDeviceModel model)
        {
            InitializeComponent();
            _isConnected = model.Connected;
            _c = new CfmIPSettingsController(this, model);
        }
        public CfmIPSettingsControl()
        {
            InitializeComponent();
        }
        public void ShowNetworkProgress(ICfmIPSettings ips, bool show = true)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker) (() => { ShowNetworkProgress(ips, show); }));
                return;
            }
            else
            {
                _lblNetworkStatus.Visible = show;
                _pbarNetworkStatus.Visible = show;
                _grpEthernet.Enabled = !show;
                // The instruction is hidden while busy or when the device is disconnected. Ending
                // progress on a connected device leaves the instruction's visibility unchanged.
                if (show || !_isConnected)
                {
                    _lblInstruction.Visible = false;
                }
            }

            // Reached only on the UI thread, because the cross-thread path returns after posting.
            if (ips != null)
            {
                _c.LoadValues(ips);
            }
        }

        private void OnMacKeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            e.Handled = true;
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            // With no subscribers the click does nothing.
            EventRefreshIPData?.Invoke();
        }
    }
}
