/*
 * A small name-entry dialog; the constructor fills in the starting text and the button images, and
 * loads the localized captions for OK and Cancel. TheName reads the text box live, so the caller
 * checks the dialog result first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Cfm.Controls
{
    public partial class NameForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NameForm(string name, Image ok, Image close)
        {
            InitializeComponent();
            _txtName.Text = name;
            _btnOK.Image = ok;
            _btnClose.Image = close;
            _btnOK.Text = Library.CfmOps.RM.GetString("RD_OK");
            _btnClose.Text = Library.CfmOps.RM.GetString("CP_Cancel");
        }

        /// <summary>
        /// The user's name
        /// </summary>
        public string TheName
        {
            get { return _txtName.Text; }
        }
    }
}
