/*
 * Shows and edits calibration details: the monitor serial number, the limit, part and serial
 * numbers for each sensor, the calibrating device and the company. Each record is kept as an XML
 * file named after its monitor serial number. All edits go into one shared record,
 * _calibrate.CalibrationInfo: UpdateCalibInfo copies the controls into it, and SaveCalibrationFile
 * writes it to disk. UpdateSave runs both, in that order, before and after the per-channel
 * CalibrationForm dialog and again on close. Choosing a serial in the combo box loads that file
 * through the parallel _xmlDataFiles array and refills the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Calibration
{
    public class CalibInfoForm : Form
    {
        #region CONSTANTS

        /// <summary>
        /// Prefix of every data file name. SaveCalibrationFile adds it and PopulateComboBox strips
        /// exactly PREFIX.Length characters, so both must use the same value.
        /// </summary>
        private const string PREFIX = "CFM_SN_";
        private const string EXT = ".xml";

        #endregion

        #region FIELDS

        /// <summary>
        /// Paths from GetAllXmlFiles, in the same order as the combo box items, so a combo
        /// SelectedIndex is also an index into this array. It stays null if the Load handler's
        /// lookup fails.
        /// </summary>
        private string[] _xmlDataFiles;

        #endregion

        private Talrenix.Cfm.Library.CfmDeviceModel _model;
        /// <summary>
        /// Holds the record being edited and the data directory. The same instance is passed to
        /// CalibrationForm, and OnClearInfo replaces it with a fresh one.
        /// </summary>
        private Calibrate _calibrate;

        public CalibInfoForm(Talrenix.Cfm.Library.CfmDeviceModel model)
        {
            InitializeComponent();

            _model = model;
            _cmdCalPress1.Enabled = model.Connected;
            // The second press button needs a connection and exactly two channels.
            _cmdCalPress2.Enabled = model.Connected && model.ChannelCount == 2;

            _calibrate = new Calibrate();

            if (model.Memory.DeviceSettings != null)
            {
                // The panel also contains the second press button and the sensor-2 fields, so
                // disabling it disables all of them whatever the line above decided.
                _panChan2.Enabled = model.Memory.DeviceSettings.HardwareChannels > 1;
            }

            // The no-connection warning waits for the Shown event, so it appears over the visible
            // dialog rather than during construction.
            this.Shown += (e, o) =>
                {
                    if (!model.Connected)
                    {
                        CfmMessages.NoConnection();
                    }
                };

            // Only the title lookup passes the culture; the other labels use GetString without it.
            Translate(CfmOps.RM, ResourceManager.CultureInfo);

            Color backColor;
            // If channel memory or calibration settings are missing, the labels keep their
            // designer text and colour.
            if (_model.Channels[0].Memory != null && _model.Channels[0].Memory.CalibrationSettings != null)
            {
                _lblLastCalDate.Text = ValidateCalDate(_model.Channels[0].Memory.CalibrationSettings.DateStamp, out backColor);
                _lblLastCalDate.BackColor = backColor;

                UpdateSensorRangeModeInfo(_model.Channels[0], _lblCurSensRange);
            }

            // ChannelCount is checked before Channels[1] is indexed.
            if (_model.ChannelCount > 1 && _model.Channels[1].Memory != null && _model.Channels[1].Memory.CalibrationSettings != null)
            {
                _lblLastCalDate2.Text = ValidateCalDate(_model.Channels[1].Memory.CalibrationSettings.DateStamp, out backColor);
                _lblLastCalDate2.BackColor = backColor;

                UpdateSensorRangeModeInfo(_model.Channels[1], _lblCurSensRange2);
            }
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            this.Text = resources.GetString("Cal_CalibInfo", culture);

            _grpCFM.Text = resources.GetString("Cal_CfmMonitor");
            _lblCfmSerNo.Text = resources.GetString("Cal_SerialNo");
            _lblCalLimit.Text = resources.GetString("Cal_CalLimit") + " (+/-%)";

            _grpSensor.Text = resources.GetString("Cal_Sensor") + " 1";
            _grpSensor2.Text = resources.GetString("Cal_Sensor") + " 2";
            _lblSensPartNo.Text = resources.GetString("DF_Profile");
            _lblSensPartNo2.Text = resources.GetString("DF_Profile");
            _lblSensSerNo.Text = resources.GetString("Cal_SerialNo");
            _lblSensSerNo2.Text = resources.GetString("Cal_SerialNo");

            _grpDevice.Text = resources.GetString("Cal_CalibrateDev");
            _lblCalDevMake.Text = resources.GetString("Cal_Make");
            _lblCalDevModel.Text = resources.GetString("Cal_Model");
            _lblCalDevSerNo.Text = resources.GetString("Cal_SerialNo");
            _lblCalDevCode.Text = resources.GetString("Cal_DateCode");

            _grpCompany.Text = resources.GetString("Cal_CompInfo");
            _lblCompName.Text = resources.GetString("Cal_Name");
            _lblCompAddress.Text = resources.GetString("Cal_Address");

            _cmdReset.Text = resources.GetString("Cal_ClearInfo");
            _cmdCalPress1.Text = resources.GetString("Cal_CalPress") + "#1...";
            _cmdCalPress2.Text = resources.GetString("Cal_CalPress") + "#2...";
            _cmdCancel.Text = resources.GetString("UM_Close");
            _lblLastCal.Text = resources.GetString("Cal_LastCalibData");
            _lblLastCal2.Text = resources.GetString("Cal_LastCalibData");
        }

        #region EVENT HANDLERS

        /// <summary>
        /// The combo list is filled only when GetAllXmlFiles reports success; otherwise it stays
        /// empty and _xmlDataFiles stays null.
        /// </summary>
        private void CalibInfoForm_Load(object sender, EventArgs e)
        {
            String[] xmlDataFiles = null;
            if (_calibrate.GetAllXmlFiles(ref xmlDataFiles))
            {
                _xmlDataFiles = xmlDataFiles;
                PopulateComboBox(xmlDataFiles);
            }
        }

        /// <summary>
        /// The label shows the sensor range, the units and the first value EnumKeyReader returns
        /// for the mode. For example, range 11120, units N and first value "AC Tension" give "11120
        /// N (AC Tension)". ranges[0] assumes at least one value comes back. The label is left
        /// alone when Memory is null.
        /// </summary>
        public void UpdateSensorRangeModeInfo(CfmChannel chan, Label lblSensRange)
        {
            if (chan.Memory != null)
            {
                var ranges = new List<string>();
                ranges.AddRange(EnumKeyReader.ValuesOf(chan.Memory.ChannelSettings.SensorMode));
                lblSensRange.Text = string.Format("{0} {1} ({2})", chan.Memory.ChannelSettings.SensorRange, chan.Memory.ChannelSettings.SensorUnits, ranges[0]);
            }
        }

        #endregion

        /// <summary>
        /// Reverses the naming in SaveCalibrationFile: "CFM_SN_AB-12.xml" becomes "CFM_SN_AB-12",
        /// then "AB-12", then "AB/12". Items are added in array order, which keeps combo indexes
        /// aligned with _xmlDataFiles.
        /// </summary>
        private void PopulateComboBox(String[] fileNames)
        {
            _cboCfmSerNo.Items.Clear();
            foreach (String fileName in fileNames)
            {
                String serNo = Path.GetFileNameWithoutExtension(fileName);
                serNo = serNo.Remove(0, PREFIX.Length);
                // Saving turned '/' into '-', so this turns it back. A serial that really
                // contained '-' also shows with '/'.
                serNo = serNo.Replace('-', '/');

                _cboCfmSerNo.Items.Add(serNo);
            }
        }

        #region EVENT HANDLERS
        /// <summary>
        /// Connection is checked again at click time, not only when the buttons were enabled.
        /// </summary>
        private void OnCalibPress1(object sender, EventArgs e)
        {
            if (!_model.Connected)
            {
                CfmMessages.NoConnection();
                return;
            }

            ShowCalibrateForm(0);
        }

        private void OnCalibPress2(object sender, EventArgs e)
        {
            if (!_model.Connected)
            {
                CfmMessages.NoConnection();
                return;
            }

            ShowCalibrateForm(1);
        }

        /// <summary>
        /// A serial must be selected or typed first. Otherwise the user is prompted and focus
        /// returns to the combo box. Only channel indexes 0 and 1 go further.
        /// </summary>
        private void ShowCalibrateForm(int channelIndex)
        {
            if (_cboCfmSerNo.SelectedIndex == -1 && String.IsNullOrEmpty(_cboCfmSerNo.Text))
            {
                MessageBox.Show(CfmOps.RM.GetString("msg_EnterSerialNo"), "ForceView3",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _cboCfmSerNo.Focus();
                return;
            }

            if (channelIndex < 0 || channelIndex > 1)
            {
                return;
            }

            // Saves before CalibrationForm receives the shared _calibrate, so the record and the
            // file hold the fields currently on screen.
            UpdateSave();
            using (var dlgCalib = new CalibrationForm(_model, channelIndex, _calibrate))
            {
                // The dialog is shown only if PromptToClearCFM returns true. Otherwise nothing is
                // saved afterwards and no label changes.
                if (dlgCalib.PromptToClearCFM(true))
                {
                    dlgCalib.ShowDialog();
                    // Saves again to store whatever the calibration dialog changed in the shared
                    // record.
                    UpdateSave();

                    // The date label update is posted to the form's message queue instead of
                    // running inline, and it updates only the label for the calibrated channel.
                    this.BeginInvoke((MethodInvoker)(() =>
                        {
                            Color backColor;
                            if (channelIndex == 0)
                            {
                                _lblLastCalDate.Text = ValidateCalDate(dlgCalib.CalibrationDate, out backColor);
                                _lblLastCalDate.BackColor = backColor;
                            }
                            else
                            {
                                _lblLastCalDate2.Text = ValidateCalDate(dlgCalib.CalibrationDate, out backColor);
                                _lblLastCalDate2.BackColor = backColor;
                            }
                        }));
                }
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult Cancel, but this handler saves and sets OK.
        /// As the form's CancelButton, Escape reaches this handler too.
        /// </summary>
        private void OnCalInfoClose(object sender, EventArgs e)
        {
            UpdateSave();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The controls must be copied into CalibrationInfo before saving, or the file would get
        /// stale values. Returns false when there is no serial number to name the file.
        /// </summary>
        private bool UpdateSave()
        {
            UpdateCalibInfo();
            return SaveCalibrationFile();
        }

        private Boolean SaveCalibrationFile()
        {
            if (String.IsNullOrEmpty(_calibrate.CalibrationInfo.CfmSerialNo))
            {
                return false;
            }

            // "AB/12" gives "CFM_SN_AB-12.xml" in _calibrate.DirPath; '/' is replaced so it is not
            // read as a path separator.
            String configFile = PREFIX + _calibrate.CalibrationInfo.CfmSerialNo.Replace('/', '-') + EXT;
            String path = Path.Combine(_calibrate.DirPath, configFile);

            return _calibrate.Save(path);
        }

        /// <summary>
        /// Returns null if Load fails or yields something other than Calibrate.Information.
        /// </summary>
        private Calibrate.Information LoadCalibrationFile(String dataPath)
        {
            Calibrate.Information calInfo = null;
            Object obj;

            if (_calibrate.Load(dataPath, out obj))
            {
                calInfo = obj as Calibrate.Information;
            }

            return calInfo;
        }

        /// <summary>
        /// A non-null record replaces _calibrate.CalibrationInfo and fills every field. Null only
        /// blanks the fields and leaves the record and the panel state unchanged.
        /// </summary>
        private void UpdateControls(Calibrate.Information calInfo)
        {
            if (calInfo != null)
            {
                this._calibrate.CalibrationInfo = calInfo;
                this._txtCfmCalLimit.Text = calInfo.CalibrationLimit.ToString();
                this._cboCfmSerNo.Text = calInfo.CfmSerialNo;
                this._txtCompAddress.Text = calInfo.CompanyAddress;
                this._txtCompName.Text = calInfo.CompanyName;
                this._txtSensPartNo.Text = calInfo.SensorPartNo1;
                this._txtSensSerNo.Text = calInfo.SensSerialNo1;

                this._txtSensPartNo2.Text = calInfo.SensorPartNo2;
                this._txtSensSerNo2.Text = calInfo.SensSerialNo2;

                this._txtCalDevCode.Text = calInfo.DevDateCode;
                this._txtCalDevMake.Text = calInfo.DevMake;
                this._txtCalDevModel.Text = calInfo.DevModel;
                this._txtCalDevSerNo.Text = calInfo.DevSerialNo;

                // A stored second sensor on a single-channel device disables the channel-2 panel.
                // Nothing here re-enables it.
                if (!string.IsNullOrWhiteSpace (calInfo.SensorPartNo2) && _model.ChannelCount == 1)
                {
                    _panChan2.Enabled = false;
                }
            }
            else
            {
                this._txtCfmCalLimit.Text = "";
                this._cboCfmSerNo.Text = "";
                this._txtCompAddress.Text = "";
                this._txtCompName.Text = "";
                this._txtSensPartNo.Text = "";
                this._txtSensSerNo.Text = "";

                this._txtSensPartNo2.Text = "";
                this._txtSensSerNo2.Text = "";

                this._txtCalDevCode.Text = "";
                this._txtCalDevMake.Text = "";
                this._txtCalDevModel.Text = "";
                this._txtCalDevSerNo.Text = "";
            }
        }

        /// <summary>
        /// Defaults to the "not calibrated" text on yellow. Only a non-blank stamp that parses with
        /// the current culture and has a year after 2015 becomes yyyy-MM-dd on lime.
        /// </summary>
        private string ValidateCalDate(String dateStamp, out Color backColor)
        {
            DateTime dt;
            string date = CfmOps.RM.GetString("Cal_NotCalibrated");
            backColor = Color.Yellow;

            if (!String.IsNullOrWhiteSpace(dateStamp)
                && DateTime.TryParse(dateStamp, out dt)
                && dt.Year > 2015)
            {
                date = dt.ToString("yyyy-MM-dd");
                backColor = Color.Lime;
            }

            return date;
        }

        private void UpdateCalibInfo()
        {
            // Text that does not parse, including an empty box, keeps the previous limit instead
            // of overwriting it.
            float fOut;
            if (float.TryParse(_txtCfmCalLimit.Text, out fOut))
            {
                _calibrate.CalibrationInfo.CalibrationLimit = fOut;
            }

            // The serial is upper-cased, so the file name is too. An empty box keeps the previous
            // serial, which is why SaveCalibrationFile can still find one.
            var serNo = _cboCfmSerNo.Text.ToUpper();
            if (!String.IsNullOrEmpty(serNo))
            {
                _calibrate.CalibrationInfo.CfmSerialNo = serNo;
            }

            // The remaining fields are copied as they are, so an empty text box clears the stored
            // value.
            _calibrate.CalibrationInfo.CompanyAddress = _txtCompAddress.Text;
            _calibrate.CalibrationInfo.CompanyName = _txtCompName.Text;
            _calibrate.CalibrationInfo.SensorPartNo1 = _txtSensPartNo.Text;
            _calibrate.CalibrationInfo.SensSerialNo1 = _txtSensSerNo.Text;

            _calibrate.CalibrationInfo.SensorPartNo2 = _txtSensPartNo2.Text;
            _calibrate.CalibrationInfo.SensSerialNo2 = _txtSensSerNo2.Text;

            _calibrate.CalibrationInfo.DevDateCode = _txtCalDevCode.Text;
            _calibrate.CalibrationInfo.DevMake = _txtCalDevMake.Text;
            _calibrate.CalibrationInfo.DevModel = _txtCalDevModel.Text;
            _calibrate.CalibrationInfo.DevSerialNo = _txtCalDevSerNo.Text;
        }

        private void OnCfmSerialSelect(object sender, EventArgs e)
        {
            var serNoCBo = sender as ComboBox;
            if (serNoCBo != null)
            {
                // Typed text that matches no item gives -1, so nothing is loaded. A failed load
                // leaves the controls as they were.
                int index = serNoCBo.SelectedIndex;
                if (index != -1)
                {
                    String path = _xmlDataFiles[index];
                    if (!String.IsNullOrEmpty(path))
                    {
                        var calInfo = LoadCalibrationFile(path);
                        if (calInfo != null)
                        {
                            UpdateControls(calInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The confirmation defaults to No. On Yes, a new Calibrate replaces the shared one and the
        /// fields are blanked; no file is deleted here.
        /// </summary>
        private void OnClearInfo(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(CfmOps.RM.GetString("msg_ClearAllInformation"), "ForceView3",
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                     MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                this._calibrate = new Calibrate();
                UpdateControls(null);
            }
        }
        #endregion

        #region Generated Methods

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Releases the designer's component container along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

     /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibInfoForm));
            this._grpCompany = new System.Windows.Forms.GroupBox();
            this._txtCompName = new System.Windows.Forms.TextBox();
            this._lblCompAddress = new System.Windows.Forms.Label();
            this._txtCompAddress = new System.Windows.Forms.TextBox();
            this._lblCompName = new System.Windows.Forms.Label();
            this._grpDevice = new System.Windows.Forms.GroupBox();
            this._txtCalDevCode = new System.Windows.Forms.TextBox();
            this._lblCalDevCode = new System.Windows.Forms.Label();
            this._txtCalDevSerNo = new System.Windows.Forms.TextBox();
            this._lblCalDevSerNo = new System.Windows.Forms.Label();
            this._txtCalDevModel = new System.Windows.Forms.TextBox();
            this._lblCalDevModel = new System.Windows.Forms.Label();
            this._txtCalDevMake = new System.Windows.Forms.TextBox();
            this._lblCalDevMake = new System.Windows.Forms.Label();
            this._lblLastCalDate = new System.Windows.Forms.Label();
            this._lblLastCal = new System.Windows.Forms.Label();
            this._grpSensor = new System.Windows.Forms.GroupBox();
            this._txtSensSerNo = new System.Windows.Forms.TextBox();
            this._lblSensSerNo = new System.Windows.Forms.Label();
            this._txtSensPartNo = new System.Windows.Forms.TextBox();
            this._lblSensPartNo = new System.Windows.Forms.Label();
            this._grpCFM = new System.Windows.Forms.GroupBox();
            this._cboCfmSerNo = new System.Windows.Forms.ComboBox();
            this._txtCfmCalLimit = new System.Windows.Forms.TextBox();
            this._lblCalLimit = new System.Windows.Forms.Label();
            this._lblCfmSerNo = new System.Windows.Forms.Label();
            this._cmdCancel = new System.Windows.Forms.Button();
            this._cmdReset = new System.Windows.Forms.Button();
            this._cmdCalPress2 = new System.Windows.Forms.Button();
            this._cmdCalPress1 = new System.Windows.Forms.Button();
            this._grpSensor2 = new System.Windows.Forms.GroupBox();
            this._txtSensSerNo2 = new System.Windows.Forms.TextBox();
            this._lblSensSerNo2 = new System.Windows.Forms.Label();
            this._txtSensPartNo2 = new System.Windows.Forms.TextBox();
            this._lblSensPartNo2 = new System.Windows.Forms.Label();
            this._lblLastCal2 = new System.Windows.Forms.Label();
            this._lblLastCalDate2 = new System.Windows.Forms.Label();
            this._panChan2 = new System.Windows.Forms.Panel();
            this._lblCurSensRange = new System.Windows.Forms.Label();
            this._lblCurSensRange2 = new System.Windows.Forms.Label();
            this._grpCompany.SuspendLayout();
            this._grpDevice.SuspendLayout();
            this._grpSensor.SuspendLayout();
            this._grpCFM.SuspendLayout();
            this._grpSensor2.SuspendLayout();
            this._panChan2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grpCompany
            // 
            this._grpCompany.Controls.Add(this._txtCompName);
            this._grpCompany.Controls.Add(this._lblCompAddress);
            this._grpCompany.Controls.Add(this._txtCompAddress);
            this._grpCompany.Controls.Add(this._lblCompName);
            this._grpCompany.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpCompany.Location = new System.Drawing.Point(333, 276);
            this._grpCompany.Margin = new System.Windows.Forms.Padding(4);
            this._grpCompany.Name = "_grpCompany";
            this._grpCompany.Padding = new System.Windows.Forms.Padding(4);
            this._grpCompany.Size = new System.Drawing.Size(313, 158);
            this._grpCompany.TabIndex = 2;
            this._grpCompany.TabStop = false;
            this._grpCompany.Text = "Company Information";
            // 
            // _txtCompName
            // 
            this._txtCompName.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCompName.Location = new System.Drawing.Point(21, 50);
            this._txtCompName.Name = "_txtCompName";
            this._txtCompName.Size = new System.Drawing.Size(271, 23);
            this._txtCompName.TabIndex = 1;
            // 
            // _lblCompAddress
            // 
            this._lblCompAddress.AutoSize = true;
            this._lblCompAddress.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCompAddress.Location = new System.Drawing.Point(18, 76);
            this._lblCompAddress.Name = "_lblCompAddress";
            this._lblCompAddress.Size = new System.Drawing.Size(54, 18);
            this._lblCompAddress.TabIndex = 2;
            this._lblCompAddress.Text = "Address";
            // 
            // _txtCompAddress
            // 
            this._txtCompAddress.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCompAddress.Location = new System.Drawing.Point(21, 97);
            this._txtCompAddress.Multiline = true;
            this._txtCompAddress.Name = "_txtCompAddress";
            this._txtCompAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtCompAddress.Size = new System.Drawing.Size(271, 50);
            this._txtCompAddress.TabIndex = 3;
            // 
            // _lblCompName
            // 
            this._lblCompName.AutoSize = true;
            this._lblCompName.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCompName.Location = new System.Drawing.Point(18, 29);
            this._lblCompName.Name = "_lblCompName";
            this._lblCompName.Size = new System.Drawing.Size(41, 18);
            this._lblCompName.TabIndex = 0;
            this._lblCompName.Text = "Name";
            // 
            // _grpDevice
            // 
            this._grpDevice.Controls.Add(this._txtCalDevCode);
            this._grpDevice.Controls.Add(this._lblCalDevCode);
            this._grpDevice.Controls.Add(this._txtCalDevSerNo);
            this._grpDevice.Controls.Add(this._lblCalDevSerNo);
            this._grpDevice.Controls.Add(this._txtCalDevModel);
            this._grpDevice.Controls.Add(this._lblCalDevModel);
            this._grpDevice.Controls.Add(this._txtCalDevMake);
            this._grpDevice.Controls.Add(this._lblCalDevMake);
            this._grpDevice.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpDevice.Location = new System.Drawing.Point(13, 179);
            this._grpDevice.Margin = new System.Windows.Forms.Padding(4);
            this._grpDevice.Name = "_grpDevice";
            this._grpDevice.Padding = new System.Windows.Forms.Padding(4);
            this._grpDevice.Size = new System.Drawing.Size(312, 256);
            this._grpDevice.TabIndex = 1;
            this._grpDevice.TabStop = false;
            this._grpDevice.Text = "Calibrate Device";
            // 
            // _txtCalDevCode
            // 
            this._txtCalDevCode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCalDevCode.Location = new System.Drawing.Point(21, 221);
            this._txtCalDevCode.Name = "_txtCalDevCode";
            this._txtCalDevCode.Size = new System.Drawing.Size(271, 23);
            this._txtCalDevCode.TabIndex = 7;
            // 
            // _lblCalDevCode
            // 
            this._lblCalDevCode.AutoSize = true;
            this._lblCalDevCode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCalDevCode.Location = new System.Drawing.Point(18, 200);
            this._lblCalDevCode.Name = "_lblCalDevCode";
            this._lblCalDevCode.Size = new System.Drawing.Size(68, 18);
            this._lblCalDevCode.TabIndex = 6;
            this._lblCalDevCode.Text = "Date Code";
            // 
            // _txtCalDevSerNo
            // 
            this._txtCalDevSerNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCalDevSerNo.Location = new System.Drawing.Point(21, 162);
            this._txtCalDevSerNo.Name = "_txtCalDevSerNo";
            this._txtCalDevSerNo.Size = new System.Drawing.Size(271, 23);
            this._txtCalDevSerNo.TabIndex = 5;
            // 
            // _lblCalDevSerNo
            // 
            this._lblCalDevSerNo.AutoSize = true;
            this._lblCalDevSerNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCalDevSerNo.Location = new System.Drawing.Point(18, 141);
            this._lblCalDevSerNo.Name = "_lblCalDevSerNo";
            this._lblCalDevSerNo.Size = new System.Drawing.Size(90, 18);
            this._lblCalDevSerNo.TabIndex = 4;
            this._lblCalDevSerNo.Text = "Serial Number";
            // 
            // _txtCalDevModel
            // 
            this._txtCalDevModel.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCalDevModel.Location = new System.Drawing.Point(21, 103);
            this._txtCalDevModel.Name = "_txtCalDevModel";
            this._txtCalDevModel.Size = new System.Drawing.Size(271, 23);
            this._txtCalDevModel.TabIndex = 3;
            // 
            // _lblCalDevModel
            // 
            this._lblCalDevModel.AutoSize = true;
            this._lblCalDevModel.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCalDevModel.Location = new System.Drawing.Point(18, 82);
            this._lblCalDevModel.Name = "_lblCalDevModel";
            this._lblCalDevModel.Size = new System.Drawing.Size(42, 18);
            this._lblCalDevModel.TabIndex = 2;
            this._lblCalDevModel.Text = "Model";
            // 
            // _txtCalDevMake
            // 
            this._txtCalDevMake.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCalDevMake.Location = new System.Drawing.Point(21, 44);
            this._txtCalDevMake.Name = "_txtCalDevMake";
            this._txtCalDevMake.Size = new System.Drawing.Size(271, 23);
            this._txtCalDevMake.TabIndex = 1;
            // 
            // _lblCalDevMake
            // 
            this._lblCalDevMake.AutoSize = true;
            this._lblCalDevMake.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCalDevMake.Location = new System.Drawing.Point(18, 23);
            this._lblCalDevMake.Name = "_lblCalDevMake";
            this._lblCalDevMake.Size = new System.Drawing.Size(39, 18);
            this._lblCalDevMake.TabIndex = 0;
            this._lblCalDevMake.Text = "Make";
            // 
            // _lblLastCalDate
            // 
            this._lblLastCalDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblLastCalDate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLastCalDate.Location = new System.Drawing.Point(661, 50);
            this._lblLastCalDate.Name = "_lblLastCalDate";
            this._lblLastCalDate.Size = new System.Drawing.Size(178, 21);
            this._lblLastCalDate.TabIndex = 8;
            this._lblLastCalDate.Text = "Not calibrated";
            this._lblLastCalDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblLastCal
            // 
            this._lblLastCal.AutoSize = true;
            this._lblLastCal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._lblLastCal.Location = new System.Drawing.Point(658, 28);
            this._lblLastCal.Name = "_lblLastCal";
            this._lblLastCal.Size = new System.Drawing.Size(157, 18);
            this._lblLastCal.TabIndex = 7;
            this._lblLastCal.Text = "Sensor last calibrated on:";
            // 
            // _grpSensor
            // 
            this._grpSensor.Controls.Add(this._txtSensSerNo);
            this._grpSensor.Controls.Add(this._lblSensSerNo);
            this._grpSensor.Controls.Add(this._txtSensPartNo);
            this._grpSensor.Controls.Add(this._lblSensPartNo);
            this._grpSensor.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpSensor.Location = new System.Drawing.Point(334, 13);
            this._grpSensor.Margin = new System.Windows.Forms.Padding(4);
            this._grpSensor.Name = "_grpSensor";
            this._grpSensor.Padding = new System.Windows.Forms.Padding(4);
            this._grpSensor.Size = new System.Drawing.Size(312, 124);
            this._grpSensor.TabIndex = 3;
            this._grpSensor.TabStop = false;
            this._grpSensor.Text = "Sensor 1";
            // 
            // _txtSensSerNo
            // 
            this._txtSensSerNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtSensSerNo.Location = new System.Drawing.Point(21, 91);
            this._txtSensSerNo.Name = "_txtSensSerNo";
            this._txtSensSerNo.Size = new System.Drawing.Size(271, 23);
            this._txtSensSerNo.TabIndex = 3;
            // 
            // _lblSensSerNo
            // 
            this._lblSensSerNo.AutoSize = true;
            this._lblSensSerNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSensSerNo.Location = new System.Drawing.Point(18, 70);
            this._lblSensSerNo.Name = "_lblSensSerNo";
            this._lblSensSerNo.Size = new System.Drawing.Size(90, 18);
            this._lblSensSerNo.TabIndex = 2;
            this._lblSensSerNo.Text = "Serial Number";
            // 
            // _txtSensPartNo
            // 
            this._txtSensPartNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtSensPartNo.Location = new System.Drawing.Point(21, 44);
            this._txtSensPartNo.Name = "_txtSensPartNo";
            this._txtSensPartNo.Size = new System.Drawing.Size(271, 23);
            this._txtSensPartNo.TabIndex = 1;
            // 
            // _lblSensPartNo
            // 
            this._lblSensPartNo.AutoSize = true;
            this._lblSensPartNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSensPartNo.Location = new System.Drawing.Point(18, 23);
            this._lblSensPartNo.Name = "_lblSensPartNo";
            this._lblSensPartNo.Size = new System.Drawing.Size(80, 18);
            this._lblSensPartNo.TabIndex = 0;
            this._lblSensPartNo.Text = "Part Number";
            // 
            // _grpCFM
            // 
            this._grpCFM.Controls.Add(this._cboCfmSerNo);
            this._grpCFM.Controls.Add(this._txtCfmCalLimit);
            this._grpCFM.Controls.Add(this._lblCalLimit);
            this._grpCFM.Controls.Add(this._lblCfmSerNo);
            this._grpCFM.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpCFM.Location = new System.Drawing.Point(13, 13);
            this._grpCFM.Margin = new System.Windows.Forms.Padding(4);
            this._grpCFM.Name = "_grpCFM";
            this._grpCFM.Padding = new System.Windows.Forms.Padding(4);
            this._grpCFM.Size = new System.Drawing.Size(312, 158);
            this._grpCFM.TabIndex = 0;
            this._grpCFM.TabStop = false;
            this._grpCFM.Text = "CFM Monitor";
            // 
            // _cboCfmSerNo
            // 
            this._cboCfmSerNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._cboCfmSerNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cboCfmSerNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cboCfmSerNo.FormattingEnabled = true;
            this._cboCfmSerNo.Location = new System.Drawing.Point(20, 50);
            this._cboCfmSerNo.Name = "_cboCfmSerNo";
            this._cboCfmSerNo.Size = new System.Drawing.Size(271, 26);
            this._cboCfmSerNo.TabIndex = 1;
            this._cboCfmSerNo.SelectedIndexChanged += new System.EventHandler(OnCfmSerialSelect);
            // 
            // _txtCfmCalLimit
            // 
            this._txtCfmCalLimit.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtCfmCalLimit.Location = new System.Drawing.Point(20, 118);
            this._txtCfmCalLimit.Name = "_txtCfmCalLimit";
            this._txtCfmCalLimit.Size = new System.Drawing.Size(271, 23);
            this._txtCfmCalLimit.TabIndex = 3;
            // 
            // _lblCalLimit
            // 
            this._lblCalLimit.AutoSize = true;
            this._lblCalLimit.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCalLimit.Location = new System.Drawing.Point(17, 97);
            this._lblCalLimit.Name = "_lblCalLimit";
            this._lblCalLimit.Size = new System.Drawing.Size(148, 18);
            this._lblCalLimit.TabIndex = 2;
            this._lblCalLimit.Text = "Calibration Limit (+/-%)";
            // 
            // _lblCfmSerNo
            // 
            this._lblCfmSerNo.AutoSize = true;
            this._lblCfmSerNo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCfmSerNo.Location = new System.Drawing.Point(17, 29);
            this._lblCfmSerNo.Name = "_lblCfmSerNo";
            this._lblCfmSerNo.Size = new System.Drawing.Size(119, 18);
            this._lblCfmSerNo.TabIndex = 0;
            this._lblCfmSerNo.Text = "CFM Serial Number";
            // 
            // _cmdCancel
            // 
            this._cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdCancel.Image = global::Talrenix.Cfm.Calibration.Properties.Resources.Close_x32;
            this._cmdCancel.Location = new System.Drawing.Point(661, 392);
            this._cmdCancel.Name = "_cmdCancel";
            this._cmdCancel.Size = new System.Drawing.Size(178, 42);
            this._cmdCancel.TabIndex = 5;
            this._cmdCancel.Text = "Close";
            this._cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdCancel.UseVisualStyleBackColor = true;
            this._cmdCancel.Click += new System.EventHandler(OnCalInfoClose);
            // 
            // _cmdReset
            // 
            this._cmdReset    .Image = global::Talrenix.Cfm.Calibration.Properties.Resources.refresh3_x24;
            this._cmdReset.Location = new System.Drawing.Point(661, 344);
            this._cmdReset.Name = "_cmdReset";
            this._cmdReset.Size = new System.Drawing.Size(178, 42);
            this._cmdReset.TabIndex = 6;
            this._cmdReset.Text = "Clear Information";
            this._cmdReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdReset.UseVisualStyleBackColor = true;
            this._cmdReset.Click += new System.EventHandler(OnClearInfo);
            // 
            // _cmdCalPress2
            // 
            this._cmdCalPress2.Image = global::Talrenix.Cfm.Calibration.Properties.Resources.wrench_orange;
            this._cmdCalPress2.Location = new System.Drawing.Point(330, 87);
            this._cmdCalPress2.Name = "_cmdCalPress2";
            this._cmdCalPress2.Size = new System.Drawing.Size(178, 42);
            this._cmdCalPress2.TabIndex = 1;
            this._cmdCalPress2.Text = "Calibrate Press #2";
            this._cmdCalPress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdCalPress2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdCalPress2.UseVisualStyleBackColor = true;
            this._cmdCalPress2.Click += new System.EventHandler(OnCalibPress2);
            // 
            // _cmdCalPress1
            // 
            this._cmdCalPress1.Image = global::Talrenix.Cfm.Calibration.Properties.Resources.wrench_orange;
            this._cmdCalPress1.Location = new System.Drawing.Point(661, 95);
            this._cmdCalPress1.Name = "_cmdCalPress1";
            this._cmdCalPress1.Size = new System.Drawing.Size(178, 42);
            this._cmdCalPress1.TabIndex = 5;
            this._cmdCalPress1.Text = "Calibrate Press #1";
            this._cmdCalPress1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdCalPress1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdCalPress1.UseVisualStyleBackColor = true;
            this._cmdCalPress1.Click += new System.EventHandler(OnCalibPress1);
            // 
            // _grpSensor2
            // 
            this._grpSensor2.Controls.Add(this._txtSensSerNo2);
            this._grpSensor2.Controls.Add(this._lblSensSerNo2);
            this._grpSensor2.Controls.Add(this._txtSensPartNo2);
            this._grpSensor2.Controls.Add(this._lblSensPartNo2);
            this._grpSensor2.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpSensor2.Location = new System.Drawing.Point(3, 5);
            this._grpSensor2.Margin = new System.Windows.Forms.Padding(4);
            this._grpSensor2.Name = "_grpSensor2";
            this._grpSensor2.Padding = new System.Windows.Forms.Padding(4);
            this._grpSensor2.Size = new System.Drawing.Size(312, 124);
            this._grpSensor2.TabIndex = 0;
            this._grpSensor2.TabStop = false;
            this._grpSensor2.Text = "Sensor 2";
            // 
            // _txtSensSerNo2
            // 
            this._txtSensSerNo2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtSensSerNo2.Location = new System.Drawing.Point(21, 91);
            this._txtSensSerNo2.Name = "_txtSensSerNo2";
            this._txtSensSerNo2.Size = new System.Drawing.Size(271, 23);
            this._txtSensSerNo2.TabIndex = 3;
            // 
            // _lblSensSerNo2
            // 
            this._lblSensSerNo2.AutoSize = true;
            this._lblSensSerNo2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSensSerNo2.Location = new System.Drawing.Point(18, 70);
            this._lblSensSerNo2.Name = "_lblSensSerNo2";
            this._lblSensSerNo2.Size = new System.Drawing.Size(90, 18);
            this._lblSensSerNo2.TabIndex = 2;
            this._lblSensSerNo2.Text = "Serial Number";
            // 
            // _txtSensPartNo2
            // 
            this._txtSensPartNo2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtSensPartNo2.Location = new System.Drawing.Point(21, 44);
            this._txtSensPartNo2.Name = "_txtSensPartNo2";
            this._txtSensPartNo2.Size = new System.Drawing.Size(271, 23);
            this._txtSensPartNo2.TabIndex = 1;
            // 
            // _lblSensPartNo2
            // 
            this._lblSensPartNo2.AutoSize = true;
            this._lblSensPartNo2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSensPartNo2.Location = new System.Drawing.Point(18, 23);
            this._lblSensPartNo2.Name = "_lblSensPartNo2";
            this._lblSensPartNo2.Size = new System.Drawing.Size(80, 18);
            this._lblSensPartNo2.TabIndex = 0;
            this._lblSensPartNo2.Text = "Part Number";
            // 
            // _lblLastCal2
            // 
            this._lblLastCal2.AutoSize = true;
            this._lblLastCal2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._lblLastCal2.Location = new System.Drawing.Point(327, 20);
            this._lblLastCal2.Name = "_lblLastCal2";
            this._lblLastCal2.Size = new System.Drawing.Size(157, 18);
            this._lblLastCal2.TabIndex = 2;
            this._lblLastCal2.Text = "Sensor last calibrated on:";
            // 
            // _lblLastCalDate2
            // 
            this._lblLastCalDate2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblLastCalDate2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLastCalDate2.Location = new System.Drawing.Point(330, 42);
            this._lblLastCalDate2.Name = "_lblLastCalDate2";
            this._lblLastCalDate2.Size = new System.Drawing.Size(178, 21);
            this._lblLastCalDate2.TabIndex = 3;
            this._lblLastCalDate2.Text = "Not calibrated";
            this._lblLastCalDate2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _panChan2
            // 
            this._panChan2.Controls.Add(this._lblCurSensRange2);
            this._panChan2.Controls.Add(this._lblLastCalDate2);
            this._panChan2.Controls.Add(this._lblLastCal2);
            this._panChan2.Controls.Add(this._grpSensor2);
            this._panChan2.Controls.Add(this._cmdCalPress2);
            this._panChan2.Location = new System.Drawing.Point(331, 140);
            this._panChan2.Name = "_panChan2";
            this._panChan2.Size = new System.Drawing.Size(522, 141);
            this._panChan2.TabIndex = 4;
            // 
            // _lblCurSensRange
            // 
            this._lblCurSensRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblCurSensRange.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCurSensRange.Location = new System.Drawing.Point(661, 71);
            this._lblCurSensRange.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCurSensRange.Name = "_lblCurSensRange";
            this._lblCurSensRange.Size = new System.Drawing.Size(178, 18);
            this._lblCurSensRange.TabIndex = 21;
            this._lblCurSensRange.Text = "11120 N (AC Tension)";
            this._lblCurSensRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblCurSensRange2
            // 
            this._lblCurSensRange2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblCurSensRange2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCurSensRange2.Location = new System.Drawing.Point(330, 63);
            this._lblCurSensRange2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCurSensRange2.Name = "_lblCurSensRange2";
            this._lblCurSensRange2.Size = new System.Drawing.Size(178, 18);
            this._lblCurSensRange2.TabIndex = 22;
            this._lblCurSensRange2.Text = "11120 N (AC Tension)";
            this._lblCurSensRange2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CalibInfoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this._cmdCancel;
            this.ClientSize = new System.Drawing.Size(856, 493);
            this.Controls.Add(this._lblCurSensRange);
            this.Controls.Add(this._panChan2);
            this.Controls.Add(this._lblLastCalDate);
            this.Controls.Add(this._lblLastCal);
            this.Controls.Add(this._cmdReset);
            this.Controls.Add(this._cmdCancel);
            this.Controls.Add(this._cmdCalPress1);
            this.Controls.Add(this._grpSensor);
            this.Controls.Add(this._grpCFM);
            this.Controls.Add(this._grpDevice);
            this.Controls.Add(this._grpCompany);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibInfoForm";
            this.Text = "4";
            this.Load += new System.EventHandler(this.CalibInfoForm_Load);
            this._grpCompany.ResumeLayout(false);
            this._grpCompany.PerformLayout();
            this._grpDevice.ResumeLayout(false);
            this._grpDevice.PerformLayout();
            this._grpSensor.ResumeLayout(false);
            this._grpSensor.PerformLayout();
            this._grpCFM.ResumeLayout(false);
            this._grpCFM.PerformLayout();
            this._grpSensor2.ResumeLayout(false);
            this._grpSensor2.PerformLayout();
            this._panChan2.ResumeLayout(false);
            this._panChan2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    private System.Windows.Forms.GroupBox _grpCompany;
    private System.Windows.Forms.Label _lblCompAddress;
    private System.Windows.Forms.TextBox _txtCompAddress;
    private System.Windows.Forms.Label _lblCompName;
    private System.Windows.Forms.GroupBox _grpDevice;
    private System.Windows.Forms.GroupBox _grpSensor;
    private System.Windows.Forms.TextBox _txtSensPartNo;
    private System.Windows.Forms.Label _lblSensPartNo;
    private System.Windows.Forms.GroupBox _grpCFM;
    private System.Windows.Forms.Label _lblCfmSerNo;
    private System.Windows.Forms.TextBox _txtCalDevMake;
    private System.Windows.Forms.Label _lblCalDevMake;
    private System.Windows.Forms.TextBox _txtSensSerNo;
    private System.Windows.Forms.Label _lblSensSerNo;
    private System.Windows.Forms.TextBox _txtCalDevCode;
    private System.Windows.Forms.Label _lblCalDevCode;
    private System.Windows.Forms.TextBox _txtCalDevSerNo;
    private System.Windows.Forms.Label _lblCalDevSerNo;
    private System.Windows.Forms.TextBox _txtCalDevModel;
    private System.Windows.Forms.Label _lblCalDevModel;
    private System.Windows.Forms.TextBox _txtCfmCalLimit;
    private System.Windows.Forms.Label _lblCalLimit;
    private System.Windows.Forms.Button _cmdCalPress1;
    private System.Windows.Forms.Button _cmdCalPress2;
    private System.Windows.Forms.Button _cmdCancel;
    /// <summary>
    /// Both a list and a free-text box. SelectedIndex drives loading, and Text is the serial used
    /// when saving.
    /// </summary>
    private System.Windows.Forms.ComboBox _cboCfmSerNo;
    private System.Windows.Forms.TextBox _txtCompName;
    private System.Windows.Forms.Button _cmdReset;
    private System.Windows.Forms.Label _lblLastCal;
    private System.Windows.Forms.Label _lblLastCalDate;
    private System.Windows.Forms.GroupBox _grpSensor2;
    private System.Windows.Forms.TextBox _txtSensSerNo2;
    private System.Windows.Forms.Label _lblSensSerNo2;
    private System.Windows.Forms.TextBox _txtSensPartNo2;
    private System.Windows.Forms.Label _lblSensPartNo2;
    private System.Windows.Forms.Label _lblLastCal2;
    private System.Windows.Forms.Label _lblLastCalDate2;
    /// <summary>
    /// Holds the sensor-2 group, the second press button and its date and range labels, so its
    /// Enabled state switches them together.
    /// </summary>
    private System.Windows.Forms.Panel _panChan2;
    private System.Windows.Forms.Label _lblCurSensRange2;
    private System.Windows.Forms.Label _lblCurSensRange;
    #endregion
    }
}
