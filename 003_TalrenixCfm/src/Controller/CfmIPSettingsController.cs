/*
 * Binds an IP settings panel to a device settings object in both directions. LoadValues copies the
 * object's octets into dotted text, with change handlers detached so loading doesn't count as an
 * edit. UpdateValues parses the text back into the object, validating the address and gateway.
 * GetChanges calls UpdateValues and lists the object when it reports itself modified. The text and
 * radio handlers record user edits in a flag that IsUserModified clears on each read. Labels carry
 * resource keys in their Tag, and Translate uses those keys to localize the panel.
 */
namespace Talrenix.Cfm.Controller
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Net;
  using System.Text;
  using System.Windows.Forms;
  using Library;
  using Protocol;
  using Utilities;

  //====================================================================
  // Name:        IPSettingsController.cs
  // Description: This class is used to handle the IPSettings
  //====================================================================
  /// <summary>
  /// This class is used to handle the IPSettings
  /// </summary>
  //--------------------------------------------------------------------
  public class CfmIPSettingsController : ITranslatable
  {
    #region Private Members

    private RadioButton _radDHCP;
    private RadioButton _radStaticIP;
    private TextBox _txtIPAddr;
    private TextBox _txtSubnet;
    private TextBox _txtGateway;
    private TextBox _txtMAC;
    private Label _lblIPAddress;
    private Label _lblSubnet;
    private Label _lblGateway;
    private Label _lblMAC;
    private Label _lblNetworkStatus;
    private Label _lblInstruction;
    private Button _btnRefreshIP;
    private Control _parent;
    private CfmDeviceModel _model;
    private ICfmIPSettings _ips;
    /// <summary>
    /// Set by the text and radio handlers; cleared by LoadValues and by each read of
    /// IsUserModified.
    /// </summary>
    private bool _isUserModified;

    #endregion Private Members

    #region Constructors

    /// <summary>
    /// Constructor for IPSettingsController.
    /// </summary>
    /// <param name="parent">The form.</param>
    /// <param name="model">The CfmDeviceModel.</param>
    public CfmIPSettingsController(Control parent, CfmDeviceModel model)
    {
      // The control fields are dereferenced right after this call, so it must come first.
      ReflectionCache.SetFields(this, parent);
      this._parent = parent;
      this._model = model;

      // Set label key to be translated
      this._radDHCP.Tag = "IO_UseDHCP";
      this._radStaticIP.Tag = "IO_UseStaticIP";
      this._lblIPAddress.Tag = "TCP_IPAddress";
      this._lblSubnet.Tag = "IO_SubnetMask";
      this._lblGateway.Tag = "IO_DefaultGateway";
      this._lblMAC.Tag = "TCP_MACAddress";
      this._lblNetworkStatus.Tag = "IO_ResetNetwork";
      this._lblInstruction.Tag = "ip_RefreshUpdate";
      this._btnRefreshIP.Tag = "TCP_Refresh";

      // Disable typing for MAC address.
      this._txtMAC.KeyDown += new KeyEventHandler(OnMacKeyDown);

      // Attaches the change handlers; this branch may also be called when they are already
      // attached.
      DisableEventHandlers(false);
      Translate(CfmOps.RM, ResourceManager.CultureInfo);
    }

    #endregion Constructors

    #region Properties

    private readonly Dictionary<ushort, CfmIPSettingsController> _cfmIPconfig =
      new Dictionary<ushort, CfmIPSettingsController>();

    /// <summary>
    /// Gets all of the CFM IP controllers.
    /// </summary>
    public IEnumerable<CfmIPSettingsController> CfmIPControllers
    {
      get
      {
        return _cfmIPconfig.Values;
      }
    }

    /// <summary>
    /// Gets the root control.
    /// </summary>
    public Control Control
    {
      get
      {
        return _parent;
      }
    }

    /// <summary>
    /// Gets the IP settings object
    /// </summary>
    public ICfmIPSettings Settings
    {
      get
      {
        return _ips;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the user modified any of the CFM setting profile.
    /// </summary>
    public bool IsUserModified
    {
      // Reading clears the flag, so two reads in a row give true then false; callers must keep the
      // first result.
      get
      {
        bool isModified = this._isUserModified;
        this._isUserModified = false;

        return isModified;
      }
      set
      {
        this._isUserModified = value;
      }
    }
    #endregion Properties

    #region Methods

    private void OnMacKeyDown(object sender, KeyEventArgs e)
    {
      // SuppressKeyPress also stops the character from reaching the box, so typing never alters
      // the MAC text.
      e.SuppressKeyPress = true;
      e.Handled = true;
    }

    /// <summary>
    /// Set this to true to disable.
    /// </summary>
    /// <param name="disable">Parameter to disable the handler.</param>
    private void DisableEventHandlers(bool disable = true)
    {
      if (disable)
      {
        this._radStaticIP.CheckedChanged -=
          new EventHandler(OnStaticIPCheckChanged);
        this._txtIPAddr.TextChanged -= new EventHandler(OnIPTextChanged);
        this._txtGateway.TextChanged -= new EventHandler(OnIPTextChanged);
        this._txtSubnet.TextChanged -= new EventHandler(OnIPTextChanged);
      }
      else
      {
        this._radStaticIP.CheckedChanged -=
            new EventHandler(OnStaticIPCheckChanged);
        this._txtIPAddr.TextChanged -= new EventHandler(OnIPTextChanged);
        this._txtGateway.TextChanged -= new EventHandler(OnIPTextChanged);
        this._txtSubnet.TextChanged -= new EventHandler(OnIPTextChanged);

        this._radStaticIP.CheckedChanged +=
            new EventHandler(OnStaticIPCheckChanged);
        this._txtIPAddr.TextChanged += new EventHandler(OnIPTextChanged);
        this._txtGateway.TextChanged += new EventHandler(OnIPTextChanged);
        this._txtSubnet.TextChanged += new EventHandler(OnIPTextChanged);
      }
    }

    private void OnIPTextChanged(object sender, EventArgs e)
    {
      if (sender is TextBox)
      {
        this._isUserModified = true;
      }
    }

    /// <summary>
    /// Updates the new/changed profile IP settings.
    /// </summary>
    public bool GetChanges(IList<ISettings> list,
      bool isModifiedByFile)
    {
      // With no settings loaded there is nothing to validate, so true lets the caller proceed.
      if (this._ips == null)
      {
        return true;
      }

      // The object is listed only when validation passed and its Modified flag is set. A false
      // return tells the caller the entered values were rejected.
      bool moveNext = this.UpdateValues();
      if (moveNext && this.HasChanges)
        list.Add(this._ips);
      
      return moveNext;
    }

    private void OnStaticIPCheckChanged(
        object sender,
        EventArgs e)
    {
      var rd = sender as RadioButton;
      if (rd != null)
      {
        // The address boxes are editable only while Static IP is checked.
        this._txtIPAddr.Enabled = rd.Checked;
        this._txtGateway.Enabled = rd.Checked;
        this._txtSubnet.Enabled = rd.Checked;

        this._isUserModified = true;
      }
    }

    /// <summary>
    /// Translate labels when localizing the cfm software.
    /// </summary>
    /// <param name="resources">Resource Manager</param>
    /// <param name="culture">This is to know the UI culture being used
    /// to render the labels.</param>
    public void Translate(
        ResourceManager resources,
        CultureInfo culture)
    {
      ControllerBase.TranslateLabels(resources, this);
    }

    #endregion Methods

    #region CFM IP config

    /// <summary>
    /// Loads the ip configuration values from CFM.
    /// </summary>
    /// <param name="ips">IP configuration settings for CFM.</param>
    public void LoadValues(ICfmIPSettings ips)
    {
      if (ips == null)
        return;

      // Called from another thread, the method re-enters itself on the UI thread with the same
      // settings and returns.
      if (_parent.InvokeRequired)
      {
        _parent.Invoke(new Action<CfmIPSettings>(LoadValues), ips);
        return;
      }
      try
      {
        this._ips = ips;

        // The radio buttons are set while the handlers are still attached, which can set
        // _isUserModified. The next lines detach the handlers and clear the flag, so loading never
        // counts as a user edit.
        this._radDHCP.Checked = ips.IpState == IpSate.DHCP;
        this._radStaticIP.Checked = ips.IpState == IpSate.Static;

        this.DisableEventHandlers(true);
        this._isUserModified = false;

        // Four octets form an IPv4 address, e.g. {192,168,1,10} displays as 192.168.1.10.
        var ipVal = new System.Net.IPAddress(
          new byte[]
        {
          ips.IpOctet1,
          ips.IpOctet2,
          ips.IpOctet3,
          ips.IpOctet4
        });
        this._txtIPAddr.Text = ipVal.ToString();

        ipVal = new System.Net.IPAddress(
          new byte[]
        {
          ips.SubMaskOctet1,
          ips.SubMaskOctet2,
          ips.SubMaskOctet3,
          ips.SubMaskOctet4
        });
        this._txtSubnet.Text = ipVal.ToString();

        ipVal = new System.Net.IPAddress(
          new byte[]
        {
          ips.GatewayOctet1,
          ips.GatewayOctet2,
          ips.GatewayOctet3,
          ips.GatewayOctet4
        });
        this._txtGateway.Text = ipVal.ToString();

        // The six MAC octets are joined with colons in octet order.
        var sb = new StringBuilder();
        sb.Append(ips.MacOctet1);
        sb.Append(":");
        sb.Append(ips.MacOctet2);
        sb.Append(":");
        sb.Append(ips.MacOctet3);
        sb.Append(":");
        sb.Append(ips.MacOctet4);
        sb.Append(":");
        sb.Append(ips.MacOctet5);
        sb.Append(":");
        sb.Append(ips.MacOctet6);
        this._txtMAC.Text = sb.ToString();
      }
      catch
      {
      }
      finally
      {
        // This runs even after a swallowed exception, so the handlers are always attached again.
        this.DisableEventHandlers(false);
      }
    }

    /// <summary>
    /// Indicator if the IP settings was modified.
    /// </summary>
    public bool HasChanges
    {
      get
      {
        // Reports the settings object's own Modified flag; it throws if no settings were loaded.
        return this._ips.Modified;
      }
    }

    /// <summary>
    /// Converts the entered values to actual values.
    /// </summary>
    /// <returns>true if the entered result is valid.</returns>
    public bool UpdateValues()
    {
      try
      {
        // The radio state is written back first; under DHCP no address text is parsed or checked.
        if (this._radDHCP.Checked)
          this._ips.IpState = IpSate.DHCP;
        else
          this._ips.IpState = IpSate.Static;

        if (this._ips.IpState == IpSate.DHCP)
          return true;

        byte[] ipBytes = new byte[4];

        IPAddress ipSegment;
        if (IPAddress.TryParse(this._txtIPAddr.Text, out ipSegment))
        {
          ipBytes = ipSegment.GetAddressBytes();

          this._ips.IpOctet1 = ipBytes[0];
          this._ips.IpOctet2 = ipBytes[1];
          this._ips.IpOctet3 = ipBytes[2];

          if (ipBytes[3] > 0 && ipBytes[3] < 255)
            this._ips.IpOctet4 = ipBytes[3];
          else
          {
            CfmMessages.InvalidIP_OctetValue();
            this._txtIPAddr.Focus();
            this._txtIPAddr.SelectAll();
            return false;
          }
        }
        else
        {
          CfmMessages.InvalidIPFormat();
          this._txtIPAddr.Focus();
          this._txtIPAddr.SelectAll();
          return false;
        }

        // Get the Subnet Mask
        if (IPAddress.TryParse(this._txtSubnet.Text, out ipSegment))
        {
          ipBytes = ipSegment.GetAddressBytes();

          this._ips.SubMaskOctet1 = ipBytes[0];
          this._ips.SubMaskOctet2 = ipBytes[1];
          this._ips.SubMaskOctet3 = ipBytes[2];
          this._ips.SubMaskOctet4 = ipBytes[3];
        }
        else
        {
          CfmMessages.InvalidIPFormat();
          this._txtSubnet.SelectAll();
          return false;
        }

        // Get the Default Gateway
        if (IPAddress.TryParse(this._txtGateway.Text, out ipSegment))
        {
          ipBytes = ipSegment.GetAddressBytes();

          this._ips.GatewayOctet1 = ipBytes[0];
          this._ips.GatewayOctet2 = ipBytes[1];
          this._ips.GatewayOctet3 = ipBytes[2];
          // The gateway's last byte follows the same 1 to 254 rule as the address.
          if (ipBytes[3] > 0 && ipBytes[3] < 255)
            this._ips.GatewayOctet4 = ipBytes[3];
          else
          {
            CfmMessages.InvalidIP_OctetValue();
            this._txtGateway.Focus();
            this._txtGateway.SelectAll();
            return false;
          }
        }
        else
        {
          CfmMessages.InvalidIPFormat();
          this._txtGateway.Focus();
          this._txtGateway.SelectAll();
          return false;
        }
      }
      catch
      {
        // Any exception, e.g. from a null settings object, counts as invalid input.
        return false;
      }

      return true;
    }

    #endregion CFM IP config
  }
}
