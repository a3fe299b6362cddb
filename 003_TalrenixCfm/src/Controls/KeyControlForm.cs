using System;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.FeatureKeyControl
{
    /// <summary>
    /// The feature key editor: shows the device's CFM ID and the state of the OPC feature, and
    /// sends a key code the user enters. Only the admin may give the device a new CFM ID, since
    /// that voids the keys issued for the old one.
    /// </summary>
    public class KeyControlForm : Form
    {
        private readonly CfmDeviceModel _model;
        private readonly TextBox _txtCfmID;
        private readonly Button _btnNewID;
        private readonly Label _lblFeatureState;
        private readonly TextBox _txtKeyCode;
        private readonly Button _btnSend;

        public KeyControlForm(CfmDeviceModel model, CfmUser user)
        {
            _model = model;

            Text = CfmOps.RM.GetString("fk_Title");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var table = new TableLayoutPanel() { AutoSize = true, ColumnCount = 3, RowCount = 3, Padding = new Padding(8) };

            _txtCfmID = new TextBox() { ReadOnly = true, Width = 280 };
            _btnNewID = new Button() { Text = CfmOps.RM.GetString("fk_NewID"), AutoSize = true };
            _btnNewID.Enabled = string.Compare(user.Username, CfmUser.AdminUsername, true) == 0;
            _btnNewID.Click += OnNewID;
            table.Controls.Add(NewLabel(CfmOps.RM.GetString("fk_CfmID")), 0, 0);
            table.Controls.Add(_txtCfmID, 1, 0);
            table.Controls.Add(_btnNewID, 2, 0);

            _lblFeatureState = NewLabel(string.Empty);
            table.Controls.Add(NewLabel(CfmOps.RM.GetString("key_FeatureOPC")), 0, 1);
            table.Controls.Add(_lblFeatureState, 1, 1);

            _txtKeyCode = new TextBox() { MaxLength = FeatureKeyControlData.PayloadLen, Width = 280 };
            _btnSend = new Button() { Text = CfmOps.RM.GetString("fk_Send"), AutoSize = true };
            _btnSend.Click += OnSend;
            table.Controls.Add(NewLabel(CfmOps.RM.GetString("fk_KeyCode")), 0, 2);
            table.Controls.Add(_txtKeyCode, 1, 2);
            table.Controls.Add(_btnSend, 2, 2);

            Controls.Add(table);
            Load += delegate { ReadDevice(); };
        }

        private static Label NewLabel(string text)
        {
            return new Label() { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
        }

        /// <summary>
        /// Reads the CFM ID, the feature state and the current OPC key code from the device.
        /// </summary>
        private void ReadDevice()
        {
            Cursor = Cursors.WaitCursor;
            _txtCfmID.Text = _model.GetCfmID(KeyControl.CFMID);
            _txtKeyCode.Text = _model.GetKeyCode(KeyControl.KeyCode, KeyFeature.OPC);
            ShowFeatureState();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The state byte holds one bit per feature (KeyFeatureBitMask); -1 means it could not be read.
        /// </summary>
        private void ShowFeatureState()
        {
            int state = _model.GetFeatureSate();
            if (state < 0)
                _lblFeatureState.Text = CfmOps.RM.GetString("fk_Unknown");
            else if ((state & (int)KeyFeatureBitMask.OPC) != 0)
                _lblFeatureState.Text = CfmOps.RM.GetString("ON");
            else
                _lblFeatureState.Text = CfmOps.RM.GetString("OFF");
        }

        private void OnNewID(object sender, EventArgs e)
        {
            string id = _model.SetCfmID(KeyControl.CFMID);
            if (id != null)
                _txtCfmID.Text = id;
            ShowFeatureState();
        }

        private void OnSend(object sender, EventArgs e)
        {
            string code = _txtKeyCode.Text.Trim();
            if (code.Length == 0)
                return;

            Cursor = Cursors.WaitCursor;
            _model.SetKeyCode(code, KeyControl.KeyCode, KeyFeature.OPC);
            ShowFeatureState();
            Cursor = Cursors.Default;
        }
    }
}
