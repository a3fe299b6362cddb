using Talrenix.Cfm.Protocol;
using System.Windows.Forms;

namespace ForceView.Forms
{
    public partial class SignatureAdvancedForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cs">Channel Settings with signature info</param>
        public SignatureAdvancedForm(IChannelSettings cs)
        {
            InitializeComponent();

            // Dock the control
            var sigAdvControl = new ForceView.Settings.SignatureAdvancedControl();
            // Adding the control after InitializeComponent places it in this form, and Fill then
            // sizes it to the whole client area.
            Controls.Add(sigAdvControl);
            sigAdvControl.Dock = System.Windows.Forms.DockStyle.Fill;

            // Populate the fields
            sigAdvControl.LoadSigAdvValues(cs, false);
        }
    }
}
