/*
 * Shows the six cable fields of a Validation.Information object for editing and copies them back.
 * The constructor translates the labels, keeps the passed object and fills the fields.
 * UpdateControls loads the fields from an object, or blanks them when given null. GetControlData
 * writes the field text into an object the caller supplies. The Clear button blanks the fields
 * through UpdateControls(null).
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    public partial class CableData : UserControl
    {
        private Validation.Information _validInfo = null;

        public CableData(Validation.Information validInfo = null)
        {
            InitializeComponent();
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
            _validInfo = validInfo;
            this.UpdateControls(validInfo);
        }

        // traduction
        private void Translate(Utilities.ResourceManager rM, CultureInfo cultureInfo)
        {
            // Only the title lookup passes cultureInfo; the other labels call GetString without a
            // culture argument.
            this._lblCableDataTitle.Text = rM.GetString("tmv_CableData", cultureInfo);
            this._lblCdManuf.Text = rM.GetString("tmv_Manufacturer");
            this._lblCdManuPartNo.Text = rM.GetString("tmv_ManufactPartNo");
            this._lblCdCustPartNo.Text = rM.GetString("tmv_CustomerPartNo");
            this._lblCdModelType.Text = rM.GetString("tmv_TypeModel");
            this._lblCdBatchCode.Text = rM.GetString("tmv_BatchLotCode");
            // The unit suffix is appended after the lookup, so it stays the same in every
            // language.
            this._lblCdCrossSec.Text = rM.GetString("tmv_CrossSection") + " (mm2)";

            this._cmdClear.Text = rM.GetString("MDI_Clear");
        }

        public void UpdateControls(Validation.Information validInfo = null)
        {
            // A null object blanks all six fields; OnClear relies on this.
            if (validInfo != null)
            {
                this._txtCdBatchCode.Text = validInfo.Cable_BatchCode;
                this._txtCdCrossSec.Text = validInfo.Cable_CrossSec;
                this._txtCdCustPartNo.Text = validInfo.Cable_CustPartNo;
                this._txtCdManuf.Text = validInfo.Cable_Manufufacturer;
                this._txtCdManuPartNo.Text = validInfo.Cable_ManuPartNo;
                this._txtCdModelType.Text = validInfo.Cable_Type;
            }
            else
            {
                this._txtCdBatchCode.Text = "";
                this._txtCdCrossSec.Text = "";
                this._txtCdCustPartNo.Text = "";
                this._txtCdManuf.Text = "";
                this._txtCdManuPartNo.Text = "";
                this._txtCdModelType.Text = "";
            }
        }

        public void GetControlData(Validation.Information validInfo)
        {
            // With a null target nothing is written. Text is copied as typed, with no trimming or
            // parsing, so the cross-section stays a string.
            if (validInfo != null)
            {
                validInfo.Cable_BatchCode = this._txtCdBatchCode.Text;
                validInfo.Cable_CrossSec = this._txtCdCrossSec.Text;
                validInfo.Cable_CustPartNo = this._txtCdCustPartNo.Text;
                validInfo.Cable_Manufufacturer = this._txtCdManuf.Text;
                validInfo.Cable_ManuPartNo = this._txtCdManuPartNo.Text;
                validInfo.Cable_Type = this._txtCdModelType.Text;
            }
        }

        private void OnClear(object sender, EventArgs e)
        {
            // Only the displayed text is cleared; an object keeps its values until GetControlData
            // copies the blanks into it.
            this.UpdateControls(null);
        }
    }
}
