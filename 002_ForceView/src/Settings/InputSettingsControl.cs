/*
 * A user control with three drop-down lists and labels whose behaviour lives in an
 * InputSettingsController built from this control, an interface controller, a number and a device
 * model.
 */
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;

namespace ForceView.Settings
{
    public partial class InputSettingsControl : System.Windows.Forms.UserControl
    {
        #region Private members

        private InputSettingsController _c;

        #endregion


        public InputSettingsController Controller
        {
            get
            {
                return _c;
            }
        }


        #region Constructor

        public InputSettingsControl(InterfaceController infc, int number, CfmDeviceModel model)
        {
            InitializeComponent();
            // InitializeComponent runs first, so the controller is handed a control whose child
            // controls already exist.
            _c = new InputSettingsController(this, infc, number, model);
        }

        #endregion

    }
}
