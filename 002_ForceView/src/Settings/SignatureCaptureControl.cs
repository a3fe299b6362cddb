/*
 * Hosts the signature capture settings panel with start level, filter, pre-trigger, duration,
 * alignment and edge inputs, and hands itself to a SignatureCaptureController. That controller is
 * exposed through Controller and also receives alignment enable requests.
 */
using System.Windows.Forms;
using Talrenix.Cfm.Calibration;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Interface;
using Talrenix.Cfm.Interop2;
using Talrenix.QpmToCfm.Interface;
using ForceView.Properties;

namespace ForceView.Settings
{
    public partial class SignatureCaptureControl : UserControl, IController
    {
        #region Constructors

        public SignatureCaptureControl()
        {
            InitializeComponent();
            // This is created after InitializeComponent, so every designer control exists before
            // the controller receives this control.
            _c = new SignatureCaptureController(this);
        }

        public ControllerBase Controller
        {
            get { return _c; }
        }

        #endregion

        #region Properties

        
        public bool EnableAlignment
        {
            // Write-only: the value goes straight to the controller, and nothing is stored on this
            // control.
            set { _c.EnableAlignmentControl(value); }
        }

        #endregion

        #region Data Members

        private SignatureCaptureController _c;
        
        #endregion
    }
}
