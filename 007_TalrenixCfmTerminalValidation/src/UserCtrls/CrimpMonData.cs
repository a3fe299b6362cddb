/*
 * A user control that shows a crimp monitor's manufacturer, type and two version strings, copied
 * to and from a Validation.Information object. The constructor translates the static labels and
 * then fills the text boxes through UpdateControls, which empties them when given null.
 * GetControlData writes the edited text back using the same box-to-property mapping. When
 * IsCPM5000 is set, the firmware and software rows hold the LogExport and CPM5000 versions
 * instead. EnableClearButton switches the Clear button and the editability of all four boxes
 * together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Resm = Talrenix.Utilities.ResourceManager;

namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    public partial class CrimpMonData : UserControl
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public CrimpMonData(Validation.Information validInfo = null)
        {
            // Must run before Translate, which writes to the labels and button created here.
            InitializeComponent();

            // Translate the static text
            Translate(CfmOps.RM, Resm.CultureInfo);

            // Remember the validation information
            _validInfo = validInfo;

            // Validation information may be null
            UpdateControls(validInfo);
        }

        /// <summary>
        /// Apply the current language
        /// </summary>
        private void Translate(Resm rM, CultureInfo cultureInfo)
        {
            // Only the title lookup passes the culture; the other lookups use the overload without
            // one.
            _lblCrimpMonitorTitle.Text = rM.GetString("tmv_CrimpMonitor", cultureInfo);
            _lblCfmManuf.Text = rM.GetString("tmv_Manufacturer");
            _lblCfmType.Text = rM.GetString("tmv_CFMType");
            _lblCfmFirmware.Text = rM.GetString("tmv_FirmwareVersion");
            _lblCfmSoftware.Text = rM.GetString("tmv_SoftwareVersion");

            // The Clear button
            _cmdClear.Text = rM.GetString("MDI_Clear");
        }
        #endregion - Construction - //

        #region Methods
        /// <summary>
        /// Update the controls with CFM data
        /// </summary>
        public void UpdateControls(Validation.Information validInfo = null)
        {
            if (validInfo != null)
            {
                _txtCfmFirmware.Text = validInfo.CFM_FirmwareVer;
                _txtCfmManuf.Text = validInfo.CFM_Manufacturer;
                _txtCfmType.Text = validInfo.CFM_Type;

                // This branch overwrites the firmware box set above and relabels its row; a later
                // non-CPM5000 update does not restore the label text.
                if (validInfo.IsCPM5000)
                {
                    _lblCfmFirmware.Text = "LogExport.Dll";
                    _txtCfmFirmware.Text = validInfo.CFM_LogExportVer;
                    _txtCfmSoftware.Text = validInfo.CFM_CPM5000Ver;
                }
                else
                {
                    _txtCfmFirmware.Text = validInfo.CFM_FirmwareVer;
                    _txtCfmSoftware.Text = validInfo.CFM_SoftwareVer;
                }
            }
            else
            {
                // Null input empties all four boxes but leaves the labels unchanged.
                _txtCfmFirmware.Text = "";
                _txtCfmManuf.Text = "";
                _txtCfmSoftware.Text = "";
                _txtCfmType.Text = "";
            }
        }

        /// <summary>
        /// Update the control's data
        /// </summary>
        public void GetControlData(Validation.Information validInfo)
        {
            // Null input is ignored. The mapping mirrors UpdateControls, so for a CPM5000 the
            // firmware box goes to CFM_LogExportVer and the software box to CFM_CPM5000Ver.
            if (validInfo != null)
            {
                validInfo.CFM_Manufacturer = _txtCfmManuf.Text;
                validInfo.CFM_Type = _txtCfmType.Text;

                if (validInfo.IsCPM5000)
                {
                    validInfo.CFM_LogExportVer = _txtCfmFirmware.Text;
                    validInfo.CFM_CPM5000Ver = _txtCfmSoftware.Text;
                }
                else
                {
                    validInfo.CFM_FirmwareVer = _txtCfmFirmware.Text;
                    validInfo.CFM_SoftwareVer = _txtCfmSoftware.Text;
                }
            }
        }

        private void OnClear(object sender, EventArgs e)
        {
            // Only the text boxes are emptied; no Validation.Information object changes until
            // GetControlData copies the empty text into it.
            UpdateControls(null);
        }

        public void EnableClearButton(bool enable = true)
        {
            _cmdClear.Enabled = enable;

            // The colour is read before ReadOnly changes and written back afterwards, so the boxes
            // keep their previous background instead of the read-only one.
            Color _color = _txtCfmFirmware.BackColor;
            _txtCfmFirmware.ReadOnly = !enable;
            _txtCfmManuf.ReadOnly = !enable;
            _txtCfmSoftware.ReadOnly = !enable;
            _txtCfmType.ReadOnly = !enable;

            if (!enable)
            {
                _txtCfmFirmware.BackColor = _color;
                _txtCfmManuf.BackColor = _color;
                _txtCfmSoftware.BackColor = _color;
                _txtCfmType.BackColor = _color;
            }
        }
        #endregion - Methods - //
    }
}
