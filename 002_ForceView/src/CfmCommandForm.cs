/*
 * A debug dialog built in code with a two-character command box, a payload box of up to 20
 * characters, four channel buttons, a command list and a history box. The constructor lays out the
 * controls, replaces their captions with catalogue strings and then creates the controller with
 * the model and channel number. Send starts disabled, and only Close gets a click handler here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Library;

namespace ForceView
{
    /// <summary>
    /// The CFM Command Tool: sends a two-character command with a payload to one channel of the device
    /// and lists what went out and came back. CfmCommandController does the work; it finds the
    /// controls below by their field names.
    /// </summary>
    public class CfmCommandForm : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button _cmdSend;
        private Button _cmdClose;
        private TextBox _txtHistory;
        private TextBox _txtCmd;
        private TextBox _txtPayload;
        private RadioButton _radChan1;
        private RadioButton _radChan2;
        private RadioButton _radChan3;
        private RadioButton _radChan4;
        private ListBox _lstCommands;
        /// <summary>
        /// Kept in a field so it stays reachable as long as the form.
        /// </summary>
        private readonly CfmCommandController _controller;

        public CfmCommandForm(CfmDeviceModel model, int channelNumber)
        {
            InitializeComponent();

            Talrenix.Utilities.ResourceManager rm = CfmOps.RM;
            Text = rm.GetString("CMD_Title");
            label1.Text = rm.GetString("CMD_Command");
            label2.Text = rm.GetString("CMD_Payload");
            label3.Text = rm.GetString("CMD_Commands");
            label4.Text = rm.GetString("CMD_History");
            _cmdSend.Text = rm.GetString("CMD_Send");
            _cmdClose.Text = rm.GetString("UM_Close");
            _radChan1.Text = rm.GetString("IO_AssignedChannel1");
            _radChan2.Text = rm.GetString("IO_AssignedChannel2");
            _radChan3.Text = rm.GetString("IO_AssignedChannel3");
            _radChan4.Text = rm.GetString("IO_AssignedChannel4");

            // Created last, so every control and caption already exists when the controller
            // starts.
            _controller = new CfmCommandController(this, model, channelNumber);
            _cmdClose.Click += OnClose;
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each literal caption here is overwritten by the constructor. The channel buttons sit 90
        /// px apart from x = 90, so channel 3 is at 270.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            _cmdSend = new Button();
            _cmdClose = new Button();
            _txtHistory = new TextBox();
            _txtCmd = new TextBox();
            _txtPayload = new TextBox();
            _radChan1 = new RadioButton();
            _radChan2 = new RadioButton();
            _radChan3 = new RadioButton();
            _radChan4 = new RadioButton();
            _lstCommands = new ListBox();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Text = "Command";
            _txtCmd.Location = new Point(90, 12);
            _txtCmd.Size = new Size(40, 20);
            _txtCmd.MaxLength = 2;
            _txtCmd.TabIndex = 0;

            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Text = "Payload";
            _txtPayload.Location = new Point(90, 38);
            _txtPayload.Size = new Size(200, 20);
            _txtPayload.MaxLength = 20;
            _txtPayload.TabIndex = 1;

            _cmdSend.Location = new Point(300, 37);
            _cmdSend.Size = new Size(75, 23);
            _cmdSend.Enabled = false;
            _cmdSend.TabIndex = 2;
            _cmdSend.Text = "Send";

            RadioButton[] channels = { _radChan1, _radChan2, _radChan3, _radChan4 };
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i].AutoSize = true;
                channels[i].Location = new Point(90 + i * 90, 66);
                channels[i].Text = "Channel " + (i + 1);
                channels[i].TabIndex = 3 + i;
            }

            label3.AutoSize = true;
            label3.Location = new Point(12, 96);
            label3.Text = "Commands";
            _lstCommands.Location = new Point(12, 114);
            _lstCommands.Size = new Size(200, 250);
            _lstCommands.IntegralHeight = false;
            _lstCommands.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            _lstCommands.TabIndex = 7;

            label4.AutoSize = true;
            label4.Location = new Point(222, 96);
            label4.Text = "History";
            _txtHistory.Location = new Point(222, 114);
            _txtHistory.Size = new Size(400, 250);
            _txtHistory.Multiline = true;
            _txtHistory.ScrollBars = ScrollBars.Both;
            _txtHistory.WordWrap = false;
            _txtHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _txtHistory.TabIndex = 8;

            _cmdClose.Location = new Point(547, 374);
            _cmdClose.Size = new Size(75, 23);
            _cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cmdClose.TabIndex = 9;
            _cmdClose.Text = "Close";

            ClientSize = new Size(634, 409);
            Controls.AddRange(new Control[] { label1, _txtCmd, label2, _txtPayload, _cmdSend, _radChan1, _radChan2,
                _radChan3, _radChan4, label3, _lstCommands, label4, _txtHistory, _cmdClose });
            StartPosition = FormStartPosition.CenterParent;
            Text = "CFM Debug Command";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
