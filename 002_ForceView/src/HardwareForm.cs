using System;
using System.Windows.Forms;
using Talrenix.Cfm.Controls;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace ForceView
{
    /// <summary>
    /// The "Hardware Status" dialog: the device's inputs, outputs and sensors, polled while it is shown.
    /// </summary>
    public class HardwareForm : Form
    {
        private readonly CfmDeviceModel _model;
        private readonly BaseHardwareControl _hardware;

        public HardwareForm(CfmDeviceModel model)
        {
            _model = model;
            _hardware = new BaseHardwareControl(model);
            _hardware.Dock = DockStyle.Fill;
            _hardware.Translate(CfmOps.RM, ResourceManager.CultureInfo);

            Text = CfmOps.RM.GetString("HC_Title");
            ClientSize = _hardware.Size;
            Controls.Add(_hardware);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _hardware.StartPolling();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Polling starts only on a connected device; only then is there anything to stop.
            if (_model.Polling)
                _hardware.StopPolling();
            base.OnFormClosed(e);
        }
    }
}
