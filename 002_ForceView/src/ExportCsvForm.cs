using System;
using System.Windows.Forms;
using Talrenix.Cfm.Controls;
using Talrenix.Cfm.Library;

namespace ForceView
{
    /// <summary>
    /// Exports the CFM log file data to a comma-delimited (CSV) format for analysis
    /// in Excel.
    /// </summary>
    public partial class ExportCsvForm : Form
    {
        public ExportCsvController Controller
        {
            get { return _c; }
        }
        ExportCsvController _c;
        
        #region Constructors
        
        public ExportCsvForm()
        {
            InitializeComponent();
            // No source file or start folder is given. Channel and record default to 1, as in the
            // other constructor.
            _c = new ExportCsvController(this, null, null, 1, 1);
            _c.ExportSuccess += _c_ExportSuccess;
        }

        public ExportCsvForm(string sourceFile, string initDir, int channelNum=1, int recID=1)
        {
            InitializeComponent();
            _c = new ExportCsvController(this, sourceFile, initDir, channelNum, recID);
            _c.ExportSuccess += _c_ExportSuccess;
        }
        #endregion
        
        /// <summary>
        /// Closes the form when the Export was successful.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _c_ExportSuccess(object sender, EventArgs e)
        {
            // The controller passes the outcome as the sender, a boxed bool, rather than in the
            // event args. Any other sender is ignored and the form stays open.
            if (sender is bool)
            {
                var isSuccess = (bool)sender;
                if (isSuccess)
                    Close();
            }
        }
    }
}
