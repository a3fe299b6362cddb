/*
 * Hosts a settings panel of VR1–VR3 percentage fields, a CDA-L field and a curve image, and pairs
 * it with a SignatureAnalysisController that the IController contract exposes through Controller.
 */
using System;
using System.Windows.Forms;
using Talrenix.Cfm.Calibration;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Interop2;
using Talrenix.Cfm.Interface;
using Talrenix.QpmToCfm.Interface;
using ForceView.Properties;

namespace ForceView.Settings
{
    public partial class SignatureAnalysisControl : UserControl, IController
    {
        #region Data Members

        private SignatureAnalysisController _c;

        #endregion

        #region Constructors

        public SignatureAnalysisControl()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the child controls already exist when this
            // control is handed to the controller.
            _c = new SignatureAnalysisController(this);
        }

        public ControllerBase Controller
        {
            get { return _c; }
        }

        #endregion

        #region Properties
        public bool ShowAdvanceBotton
        {
            get { return _btnAdvanced.Visible; }
            // The designer leaves the Advanced button hidden, so setting true here is the only
            // shown way to reveal it.
            set { _btnAdvanced.Visible = value; }
        }

        #endregion

        private void _btnAdvanced_Click(object sender, EventArgs e)
        {

        } 

    }
}
