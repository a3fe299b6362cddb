using System.ComponentModel;
using System.Windows.Forms;

namespace ForceView.Settings
{
	public partial class CfmIPSettingsControl
	{
        /// <summary> 
		/// Required designer variable.
		/// </summary>
        private Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._grpEthernet = new GroupBox();
            this._txtGateway = new TextBox();
            this._lblInstruction = new Label();
            this._btnRefreshIP = new Button();
            this._lblNetworkStatus = new Label();
            this._pbarNetworkStatus = new ProgressBar();
            this._lblMAC = new Label();
            this._txtMAC = new TextBox();
            this._lblSubnet = new Label();
            this._txtSubnet = new TextBox();
            this._lblIPAddress = new Label();
            this._txtIPAddr = new TextBox();
            this._radStaticIP = new RadioButton();
            this._radDHCP = new RadioButton();
            this._lblGateway = new Label();

            this._grpEthernet.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grpEthernet
            // 
            this._grpEthernet.Controls.Add(this._txtGateway);
            this._grpEthernet.Controls.Add(this._lblInstruction);
            this._grpEthernet.Controls.Add(this._btnRefreshIP);
            this._grpEthernet.Controls.Add(this._lblNetworkStatus);
            this._grpEthernet.Controls.Add(this._pbarNetworkStatus);
            this._grpEthernet.Controls.Add(this._lblMAC);
            this._grpEthernet.Controls.Add(this._txtMAC);
            this._grpEthernet.Controls.Add(this._lblSubnet);
            this._grpEthernet.Controls.Add(this._txtSubnet);
            this._grpEthernet.Controls.Add(this._lblIPAddress);
            this._grpEthernet.Controls.Add(this._txtIPAddr);
            this._grpEthernet.Controls.Add(this._radStaticIP);
            this._grpEthernet.Controls.Add(this._radDHCP);
            this._grpEthernet.Controls.Add(this._lblGateway);
            this._grpEthernet.Location = new System.Drawing.Point(3, 3);
            this._grpEthernet.Name = "_grpEthernet";
            this._grpEthernet.Size = new System.Drawing.Size(345, 225);
            this._grpEthernet.TabIndex = 0;
            this._grpEthernet.TabStop = false;
            // 
            // txtGateway
            // 
            this._txtGateway.Location = new System.Drawing.Point(135, 127);
            this._txtGateway.Name = "_txtGateway";
            this._txtGateway.Size = new System.Drawing.Size(190, 20);
            this._txtGateway.TabIndex = 5;
            this._txtGateway.Text = "0.0.0.0";
            this._txtGateway.Enabled = false;

            // _lblInstruction
            // 
            this._lblInstruction.BackColor = System.Drawing.Color.Yellow;
            this._lblInstruction.Location = new System.Drawing.Point(132, 44);
            this._lblInstruction.Name = "_lblInstruction";
            this._lblInstruction.Size = new System.Drawing.Size(189, 16);
            this._lblInstruction.TabIndex = 12;
            this._lblInstruction.Text = "Click Refresh to update.";

            // 
            // _btnRefreshIP
            // 
            this._btnRefreshIP.Location = new System.Drawing.Point(251, 179);
            this._btnRefreshIP.Name = "_btnRefreshIP";
            this._btnRefreshIP.Size = new System.Drawing.Size(74, 31);
            this._btnRefreshIP.TabIndex = 11;
            this._btnRefreshIP.Text = "button1";
            this._btnRefreshIP.UseVisualStyleBackColor = true;
            this._btnRefreshIP.Visible = false;
            this._btnRefreshIP.Click += new System.EventHandler(this.OnRefresh);
            // 
            // _lblNetworkStatus
            // 
            this._lblNetworkStatus.AutoSize = true;
            this._lblNetworkStatus.Location = new System.Drawing.Point(132, 26);
            this._lblNetworkStatus.Name = "_lblNetworkStatus";
            this._lblNetworkStatus.Size = new System.Drawing.Size(102, 13);
            this._lblNetworkStatus.TabIndex = 10;
            this._lblNetworkStatus.Text = "Resetting network...";
            this._lblNetworkStatus.Visible = false;
            // 
            // _pbarNetworkStatus
            // 
            this._pbarNetworkStatus.Location = new System.Drawing.Point(135, 42);
            this._pbarNetworkStatus.Name = "_pbarNetworkStatus";
            this._pbarNetworkStatus.Size = new System.Drawing.Size(189, 16);
            this._pbarNetworkStatus.Style = ProgressBarStyle.Marquee;
            this._pbarNetworkStatus.TabIndex = 9;
            this._pbarNetworkStatus.Visible = false;
            // 
            // lblMAC
            // 
            this._lblMAC.AutoSize = true;
            this._lblMAC.Location = new System.Drawing.Point(16, 155);
            this._lblMAC.Name = "_lblMAC";
            this._lblMAC.Size = new System.Drawing.Size(71, 13);
            this._lblMAC.TabIndex = 8;
            this._lblMAC.Text = "MAC Address";
            // 
            // txtMAC
            // 
            this._txtMAC.BackColor = System.Drawing.Color.WhiteSmoke;
            this._txtMAC.Location = new System.Drawing.Point(135, 153);
            this._txtMAC.Name = "_txtMAC";
            this._txtMAC.Size = new System.Drawing.Size(190, 20);
            this._txtMAC.TabIndex = 7;
            this._txtMAC.Text = "00:00:00:00:00:00";
            // 
            // lblSubnet
            // 
            this._lblSubnet.AutoSize = true;
            this._lblSubnet.Location = new System.Drawing.Point(16, 103);
            this._lblSubnet.Name = "_lblSubnet";
            this._lblSubnet.Size = new System.Drawing.Size(70, 13);
            this._lblSubnet.TabIndex = 4;
            this._lblSubnet.Text = "Subnet Mask";
            // 
            // txtSubnet
            // 
            this._txtSubnet.Location = new System.Drawing.Point(135, 101);
            this._txtSubnet.Name = "_txtSubnet";
            this._txtSubnet.Size = new System.Drawing.Size(190, 20);
            this._txtSubnet.TabIndex = 3;
            this._txtSubnet.Text = "0.0.0.0";
            this._txtSubnet.Enabled = false;

            // lblIPAddress
            // 
            this._lblIPAddress.AutoSize = true;
            this._lblIPAddress.Location = new System.Drawing.Point(16, 77);
            this._lblIPAddress.Name = "_lblIPAddress";
            this._lblIPAddress.Size = new System.Drawing.Size(58, 13);
            this._lblIPAddress.TabIndex = 2;
            this._lblIPAddress.Text = "IP Address";

            // 
            // txtIPAddr
            // 
            this._txtIPAddr.Location = new System.Drawing.Point(135, 75);
            this._txtIPAddr.Name = "_txtIPAddr";
            this._txtIPAddr.Size = new System.Drawing.Size(190, 20);
            this._txtIPAddr.TabIndex = 1;
            this._txtIPAddr.Text = "0.0.0.0";
            this._txtIPAddr.Enabled = false;
            // 
            // _radStaticIP
            // 
            this._radStaticIP.AutoSize = true;
            this._radStaticIP.Location = new System.Drawing.Point(6, 42);
            this._radStaticIP.Name = "_radStaticIP";
            this._radStaticIP.Size = new System.Drawing.Size(87, 17);
            this._radStaticIP.TabIndex = 0;
            this._radStaticIP.Text = "Use Static IP";
            this._radStaticIP.UseVisualStyleBackColor = true;
            // 
            // radDHCP
            // 
            this._radDHCP.AutoSize = true;
            this._radDHCP.Checked = true;
            this._radDHCP.Location = new System.Drawing.Point(6, 19);
            this._radDHCP.Name = "_radDHCP";
            this._radDHCP.Size = new System.Drawing.Size(77, 17);
            this._radDHCP.TabIndex = 0;
            this._radDHCP.TabStop = true;
            this._radDHCP.Text = "Use DHCP";
            this._radDHCP.UseVisualStyleBackColor = true;
            // 
            // _lblGateway
            // 
            this._lblGateway.AutoSize = true;
            this._lblGateway.Location = new System.Drawing.Point(16, 129);
            this._lblGateway.Name = "_lblGateway";
            this._lblGateway.Size = new System.Drawing.Size(86, 13);
            this._lblGateway.TabIndex = 6;
            this._lblGateway.Text = "Default Gateway";

            // 
            // CfmIPSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._grpEthernet);
            this.Name = "CfmIPSettingsControl";
            this.Size = new System.Drawing.Size(354, 231);
            this.Enabled = false;
            this._grpEthernet.ResumeLayout(false);
            this._grpEthernet.PerformLayout();
            this.ResumeLayout(false);
		}

        #endregion

        private GroupBox _grpEthernet;
        private RadioButton _radStaticIP;
        private RadioButton _radDHCP;
        private TextBox _txtIPAddr;

        private Label _lblMAC;
        private TextBox _txtMAC;
        private Label _lblGateway;
        private TextBox _txtGateway;
        private Label _lblSubnet;
        private TextBox _txtSubnet;
        private Label _lblIPAddress;

        private Label _lblNetworkStatus;
        private ProgressBar _pbarNetworkStatus;
        private Button _btnRefreshIP;
        private Label _lblInstruction;


    }
}
