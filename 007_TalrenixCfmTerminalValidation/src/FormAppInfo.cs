/*
 * Collects a study's application information and keeps it between studies. The constructor loads
 * the saved information into _validation and stamps its version and monitor fields from the
 * assemblies and an optional channel. It then fills the header boxes and the three data controls
 * from that information. Nothing is written back until the form closes with OK. OnFormClosing then
 * gathers every entry into the information and saves it, and only in that case does
 * GetValidationData hand the Validation out.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.TerminalValidation.UserCtrls;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// The application information a study starts with: who tests where and when, the cable, the
    /// crimp monitor and the machine. It opens with the last study's information (Appinfo.xml in
    /// the validation folder) and the connected CFM's type and versions; OK saves it back there.
    /// </summary>
    public class FormAppInfo : Form
    {
        /// <summary>
        /// Each dialog owns its own Validation, whose DirPath and DefaultFile give the file read at
        /// start.
        /// </summary>
        private readonly Validation _validation = new Validation();
        private readonly TextBox _txtCompany = new TextBox();
        private readonly TextBox _txtLocation = new TextBox();
        private readonly TextBox _txtTestBy = new TextBox();
        private readonly DateTimePicker _dtpDate = new DateTimePicker();
        private readonly CableData _ctrlCableData;
        private readonly CrimpMonData _ctrlCrimpMon;
        private readonly MachineData _ctrlMachData;

        public FormAppInfo(CfmChannel channel)
        {
            _validation.CurrentSavePath = Path.Combine(_validation.DirPath, _validation.DefaultFile);
            // When Load fails, the information already held by _validation is kept, so a first
            // study starts from those values.
            if (_validation.Load(_validation.CurrentSavePath, out object saved))
                _validation.ApplicationInfo = (Validation.Information)saved;

            Validation.Information info = _validation.ApplicationInfo;
            // The validation tool's own version is stamped on every open, replacing whatever the
            // saved file held.
            info.CFM_ValidationVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Without a channel, the CPM5000 flag, monitor type and versions keep the values
            // loaded from the previous study's file.
            if (channel != null)
            {
                info.IsCPM5000 = false;
                info.CFM_Type = channel.CfmModel.ProductID.ToString();
                info.CFM_FirmwareVer = channel.CfmModel.FirmwareVersion;
                // GetEntryAssembly returns null when the process was started from unmanaged code,
                // so the executing assembly's version is used then.
                info.CFM_SoftwareVer = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
            }

            Text = $"CrimpAbility - {CfmOps.RM.GetString("tmv_ApplicationInfo")}";
            Font = new Font("Trebuchet MS", 9.75F);
            BackColor = Color.White;
            ClientSize = new Size(640, 720);
            MinimizeBox = false;

            var header = new TableLayoutPanel { ColumnCount = 2, RowCount = 4, Dock = DockStyle.Top, Height = 130 };
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            AddRow(header, 0, "tmv_CompanyName", _txtCompany, info.CompanyName);
            AddRow(header, 1, "tmv_TestLocation", _txtLocation, info.PlantLocation);
            AddRow(header, 2, "tmv_TestBy", _txtTestBy, info.PerformedBy);
            // Passing null leaves the picker's text alone, and the next line sets the date to now,
            // so a saved date is never shown.
            AddRow(header, 3, "tmv_ReportDate", _dtpDate, null);
            _dtpDate.Value = DateTime.Now;

            _ctrlCableData = new CableData(info) { Dock = DockStyle.Top };
            _ctrlCrimpMon = new CrimpMonData(info) { Dock = DockStyle.Top };
            _ctrlMachData = new MachineData(info) { Dock = DockStyle.Top };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 45, FlowDirection = FlowDirection.RightToLeft };
            var cmdCancel = new Button { Text = CfmOps.RM.GetString("CP_Cancel"), DialogResult = DialogResult.Cancel, Size = new Size(100, 35) };
            var cmdOK = new Button { Text = CfmOps.RM.GetString("RD_OK"), DialogResult = DialogResult.OK, Size = new Size(100, 35) };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;

            var body = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            // WinForms docks the control added last first, so adding in reverse puts the header at
            // the top with cable, crimp monitor and machine below it. Likewise the button strip,
            // added after body, takes the bottom before body fills the rest.
            body.Controls.Add(_ctrlMachData);
            body.Controls.Add(_ctrlCrimpMon);
            body.Controls.Add(_ctrlCableData);
            body.Controls.Add(header);
            Controls.Add(body);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Each of the four rows gets 25% of the header's 130 pixels, with the label in column 0
        /// and the input in column 1. A null text leaves the input's own text untouched, which the
        /// date row relies on.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, int row, string key, Control input, string text)
        {
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            table.Controls.Add(new Label { Text = CfmOps.RM.GetString(key), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, row);
            input.Dock = DockStyle.Fill;
            if (text != null)
                input.Text = text;
            table.Controls.Add(input, 1, row);
        }

        /// <summary>
        /// On OK the entries go into the study's information, which is saved for the next study.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel, Escape and the close box all end with a result other than OK, so they leave
            // the saved file as it was.
            if (DialogResult == DialogResult.OK)
            {
                Validation.Information info = _validation.ApplicationInfo;
                info.CompanyName = _txtCompany.Text;
                info.PlantLocation = _txtLocation.Text;
                info.PerformedBy = _txtTestBy.Text;
                info.DateOfValidation = _dtpDate.Value;
                // Each data control copies its own fields into the same information object, after
                // the header entries.
                _ctrlCableData.GetControlData(info);
                _ctrlCrimpMon.GetControlData(info);
                _ctrlMachData.GetControlData(info);
                _validation.Save();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The study's validation data, complete once the dialog closed with OK.
        /// </summary>
        public Validation GetValidationData()
        {
            // Null for any close other than OK, so callers can tell a cancelled dialog apart.
            return DialogResult == DialogResult.OK ? _validation : null;
        }
    }
}
