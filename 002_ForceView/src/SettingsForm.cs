namespace ForceView
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Reflection;
  using System.Text;
  using System.Windows.Forms;
  using Talrenix.Cfm.Controller;
  using Talrenix.Cfm.Interop2;
  using Talrenix.Cfm.Library;
  using Talrenix.Cfm.Protocol;
  using Talrenix.Communications;
  using Talrenix.Utilities;
  using ForceView.Forms;
  using ForceView.Settings;

  /// <summary>
  /// This form is used for work on settings configuration
  /// </summary>
  public partial class SettingsForm : Form, ITranslatable
  {
    #region Private Data

    private ResourceManager _resManager;
    private CultureInfo _culture;
    private CfmDeviceModel _model;
    private IList<CfmLogEntry> _logentries;
    private string[] _chanProfPath;
    private bool _isUserModified;
    private bool _isSaveApply;
    private IChannelSettings[] _cs;
    private IDeviceSettings _ds;
    private VersionInfo _verInfo;
    private CfmFriendlySettings _cfmSettings;
    private IController _previousControl;
    private DeviceForm _parentForm;

    /// <summary>
    /// List of all controller for the settings
    /// </summary>
    private readonly IList<IController> _settings = new List<IController>();

    // basic
    private LearnParametersControl _lrn = new LearnParametersControl();
    private SensorSettingsControl _sen = new SensorSettingsControl();
    private SignatureCaptureControl _cap = new SignatureCaptureControl();
    private SignatureAnalysisControl _san = new SignatureAnalysisControl();

    // advanced
    private SignatureAdvancedControl _adv = new SignatureAdvancedControl();
    private MultiReferenceControl _ref = new MultiReferenceControl();

    // log entry
    private int _previousIndex = -1;

    /// <summary>
    /// Gets or sets the range units
    /// </summary>
    public string RangeUnits { get; set; }

    /// <summary>
    /// Gets selected channel
    /// </summary>
    public int Channel { get; set; }

    /// <summary>
    /// Gets sensor alignment
    /// </summary>
    public int Alignment { get; set; }

    /// <summary>
    /// Raised when settings are saved
    /// </summary>
    public event Action<Pair<bool, CfmDeviceModel>> SettingsSaved;

    /// <summary>
    /// Raised before settings are saved
    /// </summary>
    public event Action<Pair<bool, CfmDeviceModel>> SettingsSaving;

    /// <summary>
    /// Gets the profile path of the channel
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetChannelProfilePath(int index)
    {
      // Indexes past the array return null instead of throwing; the array is sized to the channel
      // count when the dialog is shown.
      if (index < _chanProfPath.Length)
      {
        return _chanProfPath[index];
      }
      return null;
    }

    /// <summary>
    /// Gets or sets whether the settings form is modified
    /// </summary>
    public bool IsUserModified
    {
      get
      {
        return _isUserModified;
      }
      set
      {
        _isUserModified = value;
      }
    }

    /// <summary>
    /// Gets or sets whether settings form is visible
    /// </summary>
    public bool IsDialogVisible { get; set; }

    #endregion

    #region Public API

    /// <summary>
    /// Initialize and returns a new instance of the <see cref="SettingsForm"/> class
    /// </summary>
    public SettingsForm()
    {
      // The font set in InitializeComponent runs OnFontChanged before the constructor body, so
      // _settings is still the empty list from its initializer at that point.
      InitializeComponent();

      // Added to show the Importan Setting before show dialog happens.
      Shown += new EventHandler(OnSettingsForm_Shown);

      CancelButton = _btnCancel;

      // default window icon
      Program.SetIcon(this, ForceView.Properties.Resources.cog);

      // NOT BUG: 
      // User's can enable the entire ForceView UI to be modified without loading a file
      // The flag is used to force a save configuration to the file on new devices.
      IsModifiedByFile = false;

      // Initiate all the controllers
      _settings = new List<IController>(new IController[] {
        _lrn, _sen, _cap, _san }
      );
      // The sensor page calls this to get a calibrate login before clearing calibration.
      _sen.Event_LoginToClearCalibration += new SensorSettingsControl.LoginToClearCalibration(OnLoginToClearCalibration);
      // Every controller page is docked to fill _group on top of the others; OnSettingsChanged
      // picks which one is shown with BringToFront.
      foreach (IController ic in _settings)
      {
        ic.Controller.ParamUpdateEvent += new ControllerBase.ParameterUpdate(OnController_ParamUpdateEvent);

        // ParentControl must be a UserControl, or uc is null and the next line throws.
        UserControl uc = ic.Controller.ParentControl as UserControl;
        uc.AutoScroll = true;
        uc.Dock = DockStyle.Fill;
        _group.Controls.Add(uc);
      }
      _previousControl = _settings[0];

      // events
      _tabChannels.SelectedIndexChanged += new EventHandler(OnChannelChanged);
      _lstSettings.SelectedIndexChanged += new EventHandler(OnSettingsChanged);
      // Each page is listed by its controller's name; a DisplayMember of "Controller" fails under Mono,
      // which reads that property through the first page's type for every page.
      _lstSettings.Format += (s, e) => e.Value = ((IController)e.ListItem).Controller.ToString();

      // NOTE changing the font for the entire form
      // WHY? At the questionable resolution, the font sometimes gets messed up (i.e. Resolution 1600x900)
      // The font of child controls sometimes children don't inherit the font from the parent. 
      // The quickest to way to ensure it for all resolutions is to override.
      if (Screen.PrimaryScreen.Bounds.Width > 1024)
      {
        // The Font setter runs OnFontChanged, which passes it on to every page. The old font is
        // the shared default font, so it is not disposed.
        Font = new Font("Trebuchet MS", 12f);
      }

      // Implemented to support lower resolution for µand other devices.
      if (Screen.PrimaryScreen.Bounds.Height <= 768)
      {
        // On screens 768 pixels high or less, the form is kept 50 pixels shorter than the screen.
        Height = Screen.PrimaryScreen.Bounds.Height - 50; // hack to account tray space 
      }
    }

    private void OnSettingsForm_Shown(object sender, EventArgs e)
    {
      // Needs _model, so the form must be shown through one of the ShowDialog overloads.
      if (_sen != null)
      {
        _sen.DisableSensorControls(_model.Channels[Channel].CalibrationDate, _model.Channels[Channel].DaysToExpire, _model.Channels[Channel].IsCalibrated);
      }
    }

    /// <summary>
    /// Returns true only when a user named calibrate is logged in, confirms, and the device clears
    /// the data.
    /// </summary>
    private bool OnLoginToClearCalibration()
    {
      bool isLoggedIn = false;
      if (Program.User.Username.ToLower() != "calibrate")
      {
        // Keeps asking for a login until the calibrate user logs in or CheckAuthorization returns
        // false.
        while (!isLoggedIn)
        {
          if (!Program.CheckAuthorization(false, false))
          {
            break;
          }

          if (Program.User.Username == "calibrate")
          {
            isLoggedIn = true;
          }
        }
      }
      else
      {
        isLoggedIn = true;
      }


      if (isLoggedIn)
      {
        Program.MdiParent.ShowCalibrateMenuItem(true);
        if (CfmMessages.ClearCalibrationConfirm() == DialogResult.Yes)
        {
          string errorMsg;
          if (_model.Channels[Channel].ClearCFMCalibrationData(out errorMsg))
          {
            // Several hardware channels: only this channel is marked uncalibrated.
            if (_model.Memory.DeviceSettings.HardwareChannels > 1)
            {
              _model.Channels[Channel].IsCalibrated = false;
            }
            else  // Single Channel Multi-Reference
            {
              // Single hardware channel: all channels are marked when multi-reference is on;
              // otherwise only this channel is.
              if (_model.Channels[0].Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled)
              {
                foreach (CfmChannel chan in _model.Channels)
                {
                  chan.IsCalibrated = false;
                }
              }
              else
              {
                _model.Channels[Channel].IsCalibrated = false;
              }
            }

            return true;
          }
          else
          {
            CfmMessages.FailedClearCalibrateData();
          }
        }
      }
      return false;
    }

    private void OnController_ParamUpdateEvent(object sender, object value)
    {
      // The sender is the parameter name; only ALIGNMENT is handled, in any case.
      String s = sender as string;
      if (s != null)
      {
        if (s.ToUpper().Equals("ALIGNMENT"))
        {
          int alignment = Convert.ToInt32(value);
          _adv.UpdateVR4Minimum(alignment);
        }
      }
    }

    /// <summary>
    /// Adds advanced setting control to the list of controllers
    /// </summary>
    /// <param name="showAdv">show the advanced settings</param>
    public void AddAdvancedSettings(bool showAdv)
    {
      // Adds the advanced page once; with showAdv false it is removed, which does nothing if it
      // was never added.
      if (showAdv && !_settings.Contains(_adv))
      {
        _settings.Add(_adv);
        // On the first showing _resManager may still be unset; the Translate call at the end of
        // InitShowDialog translates every listed page again.
        _adv.Controller.Translate(_resManager, _culture);

        UserControl uc = _adv.Controller.ParentControl as UserControl;
        uc.AutoScroll = true;
        uc.Dock = DockStyle.Fill;
        _group.Controls.Add(uc);

        // make sure we pickup default value (note - mixing when the 'advance mode' is turned on/off)
        LoadValuesAdvanced(_cs[_previousIndex], false);
        return;
      }
      // Reached both when showAdv is false and when the page was already listed.
      _settings.Remove(_adv);
    }

    /// <summary>
    /// Method is used by the settings codes - warning - removing the settings may effect the form
    /// </summary>
    internal void ReturnToBasicSettings()
    {
      // _previousControl is set before SelectedItem, so the selection handler treats _san as the
      // page being left.
      _previousControl = _san;
      _previousControl.Controller.ParentControl.BringToFront();
      _lstSettings.SelectedItem = _previousControl;
    }

    #endregion

    // Settings behavior

    #region Form Events

    /// <summary>
    /// Overloads the on close event to remove the advanced settings
    /// </summary>
    /// <param name="e"></param>   
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Removing the optional pages lets the next showing rebuild the list from the four basic
      // ones.
      if (_settings.Contains(_adv))
      {
        _settings.Remove(_adv);
      }

      if (_settings.Contains(_ref))
      {
        _settings.Remove(_ref);
      }

      IsDialogVisible = false;
      base.OnFormClosing(e);
    }

    /// <summary>
    /// Ensures the font for the child forms are set the same as the parent
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected override void OnFontChanged(EventArgs e)
    {
      // _adv and _ref are set directly below because they are not always in _settings.
      base.OnFontChanged(e);
      foreach (IController ic in _settings)
      {
        ic.Controller.ParentControl.Font = Font;
      }

      // Ensure any other custom controls also get the font.
      _san.Font = Font;
      _lrn.Font = Font;
      _cap.Font = Font;
      _adv.Font = Font;
      _sen.Font = Font;
      _ref.Font = Font;
    }

    #endregion

    #region Control Events

    /// <summary>
    /// Changes the settings show in the settings list box
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSettingsChanged(object sender, EventArgs e)
    {
      // List positions match _settings because the list box is bound to it.
      ListBox lb = sender as ListBox;
      if (lb != null && lb.SelectedIndex > -1)
      {
        // Range units are read from the sensor page before leaving it, so they are kept.
        if (_previousControl is SensorSettingsControl)
        {
          SensorSettingsControl ssc = (SensorSettingsControl)_previousControl;
          RangeUnits = ssc._c.RangeUnits;
        }

        ((Control)_previousControl).Enabled = false;
        _previousControl = _settings[lb.SelectedIndex];
        _previousControl.Controller.ParentControl.BringToFront();
        _group.Text = (lb.SelectedItem as IController).Controller.ToString();
        ((Control)_previousControl).Enabled = true;

        // Alignment on the capture page can be edited only by users with AdvConfig.
        if (_previousControl is SignatureCaptureControl)
        {
          _cap.EnableAlignment = Program.User.AdvConfig;
        }
      }
    }

    /// <summary>
    /// Changes the channel
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnChannelChanged(object sender, EventArgs e)
    {
      // HACK to be implemented via interface event
      TabControl tc = sender as TabControl;
      if (tc != null && tc.SelectedIndex != -1)
      {
        ChangeChannels(tc.SelectedIndex);
      }
    }

    /// <summary>
    /// With the log open, shows logged entries through the scrollbar; otherwise commits the edits
    /// of the channel being left and loads the new one.
    /// </summary>
    private void ChangeChannels(int channelIndex, bool updateController = true)
    {
      // load log entries
      if (_model.State.LogState == CfmLogState.Open)
      {
        // With no entries, or an index past the channel count, nothing is loaded.
        if (channelIndex < _model.ChannelCount)
        {
          _logentries = _model.Channels[channelIndex].LoggedEntries;
          if (_logentries.Count > 0)
          {
            // The handler is detached while the range changes and reattached before Value is set,
            // so only the final value loads an entry.
            _scrollbar.ValueChanged -= OnScrollChanged;
            // With LargeChange 1 the thumb can reach Maximum; e.g. 5 entries allow values 1 to 5.
            _scrollbar.LargeChange = 1;
            _scrollbar.Minimum = 1;
            _scrollbar.Maximum = _logentries.Count;
            _scrollbar.ValueChanged += OnScrollChanged;

            // fix for displaying current log entry when switching tabs
            int scrollValue = 1;
            // The tab's Tag remembers its last viewed entry; a stored 7 with 5 entries becomes 4.
            if (_tabChannels.SelectedTab.Tag is int)
            {
              scrollValue = (int)_tabChannels.SelectedTab.Tag;
              if (scrollValue > _logentries.Count)
              {
                scrollValue = _logentries.Count - 1;
              }
            }
            _scrollbar.Value = scrollValue;
            return;
          }
        }
      }
      else if (channelIndex != -1)
      {
        // Check if we can change previous channel, else could cause a null reference exception.
        if (_previousIndex < _cs.Length && _previousIndex != -1)
        {
          // update connected device
          UpdateValues(_cs[_previousIndex]);
          // UpdateValues has just saved the left channel's edits into its _cs entry; this must
          // happen before LoadValues below reuses the controls.
          Channel = _previousIndex;
          if (channelIndex < _model.Channels.Count)
          {
            // Calibration state always comes from the channel being entered.
            _sen.DisableSensorControls(_model.Channels[channelIndex].CalibrationDate, _model.Channels[channelIndex].DaysToExpire, _model.Channels[channelIndex].IsCalibrated);
            (_cap.Controller as SignatureCaptureController).CalibrationIntercept = _model.Channels[channelIndex].CalibrationIntercept;
            (_cap.Controller as SignatureCaptureController).CalibrationSlope = _model.Channels[channelIndex].CalibrationSlope;
            (_cap.Controller as SignatureCaptureController).IsCalibrated = _model.Channels[channelIndex].IsCalibrated;
          }

          if (_model.Memory.DeviceSettings != null)
          {
            // On a single hardware channel with multi-reference, reference and sensor values are
            // device-wide and always kept in _cs[0].
            if (_model.Memory.DeviceSettings.HardwareChannels == 1 && _model.Memory.DeviceSettings.MultiRefSupport != 0)
            {
              // retrieve ref channel settings
              ushort numRef;
              MultiReferenceMode refMode;
              GetRefChanValues(out numRef, out refMode);
              _cs[0].MultiRefChannels = numRef;
              _cs[0].MultiRefMode = refMode;

              // retrieve sensor settings
              uint sensorRange, scaleRange, inputScale, outputScale;
              SensorMode sensorMode;
              SensorUnits sensorUnits, outputUnits;
              InputScaledUnits inputUnits;
              ushort scaleMode;
              GetSensorValues(out sensorMode, out sensorUnits, out sensorRange, out scaleMode, out scaleRange, out inputScale, out inputUnits, out outputScale, out outputUnits);
              _cs[0].SensorMode = sensorMode;
              _cs[0].SensorUnits = sensorUnits;
              _cs[0].SensorRange = sensorRange;
              _cs[0].ScaleRange = scaleRange;
              _cs[0].ScalingMode = scaleMode;
              _cs[0].InputScaleRange = inputScale;
              _cs[0].InputScaleUnits = inputUnits;
              _cs[0].OutputScaleRange = outputScale;
              _cs[0].OutputScaleUnits = outputUnits;
            }
          }
        }

        // With updateController false only the edits are committed, and the controls keep their
        // values.
        if (!updateController)
        { return; }

        // load controller
        if (channelIndex < _cs.Length && channelIndex != -1)
        {
          _previousIndex = channelIndex;
          if (_previousIndex < _cs.Length)
          {
            LoadValues(_cs[_previousIndex]);
          }

          // Reference values always come from _cs[0], whichever tab is shown.
          LoadValuesRefChannels(_cs[0]);

          if (_model.Memory.DeviceSettings != null)
          {
            if (_model.Memory.DeviceSettings.HardwareChannels == 1 && _model.Memory.DeviceSettings.MultiRefSupport != 0)
            {
              LoadValuesSensor(_cs[0]);
            }
          }

          // After loading, _previousIndex and Channel both name the new channel.
          Channel = _previousIndex;
        }
      }
    }

    #endregion

    #region API

    /// <summary>
    /// Re-translates the settings form
    /// </summary>
    /// <param name="resources">Resource manager</param>
    /// <param name="culture">Culture information</param>
    public void Translate(ResourceManager resources, CultureInfo culture)
    {
      // Main form
      _btnCancel.Text = resources.GetString("CP_Cancel");
      _btnApply.Text = resources.GetString("PO_Apply");
      _btnSetAllChans.Text = resources.GetString("set_SetAllChans");
      Text = resources.GetString("UM_Configuration");
      _btnLoadCfg.Text = string.Format("{0}...", resources.GetString("set_LoadConfig"));
      _btnSaveCfg.Text = string.Format("{0}...", resources.GetString("set_SaveConfig"));
      _btnProfManager.Text = resources.GetString("form_ProfileManager");
      _btnDefaultsLoad.Text = resources.GetString("form_LoadDefaults");
      _btnDefaultsSave.Text = resources.GetString("form_SaveNewDefaults");
      _btnHelp.Text = resources.GetString("i_Help");
      _cmdExport.Text = string.Format("{0}...", resources.GetString("set_ExportCsv"));

      // Child controls
      _culture = culture;
      // Stored so that pages added later can be translated too.
      _resManager = resources;
      foreach (IController ic in _settings)
      {
        ic.Controller.Translate(resources, culture);
      }
    }

    /// <summary>
    /// Loads all the settings into the form's controllers
    /// </summary>
    /// <param name="cs">Persistent channel settings</param>
    public void LoadValues(IChannelSettings cs)
    {
      foreach (IController ic in _settings)
      {
        // Setup runs before LoadValues for each page; a non-empty registry range unit overrides
        // the sensor page's own before its values load.
        ic.Controller.Setup(_model);
        if (ic is SensorSettingsControl)
        {
          if (!string.IsNullOrEmpty(_model.Registry.RangeUnits))
          {
            ((SensorSettingsControl)ic)._c.RangeUnits = _model.Registry.RangeUnits;
          }
        }

        ic.Controller.LoadValues(cs);
      }
    }

    /// <summary>
    /// Loads advanced settings
    /// </summary>
    /// <param name="cs"></param>
    /// <param name="showPriorities"></param>
    public void LoadValuesAdvanced(IChannelSettings cs, bool showPriorities = false)
    {
      if (_settings.Contains(_adv))
      {
        _adv.LoadSigAdvValues(cs, showPriorities);
      }
    }

    /// <summary>
    /// Loads reference channel settings
    /// </summary>
    /// <param name="cs"></param>
    public void LoadValuesRefChannels(IChannelSettings cs)
    {
      if (_settings.Contains(_ref))
      {
        _ref.LoadRefChanValues(cs);
      }
    }

    /// <summary>
    /// Load the sensor settings
    /// </summary>
    /// <param name="cs"></param>
    public void LoadValuesSensor(IChannelSettings cs)
    {
      if (_settings.Contains(_sen))
      {
        _sen.LoadSensorValues(cs);
      }
    }

    /// <summary>
    /// Gets the persistent channel settings because of static API using interface instead of model
    /// </summary>
    /// <param name="cs">Persistent channel settings</param>
    public void UpdateValues(IChannelSettings cs)
    {
      foreach (IController ic in _settings)
      {
        ic.Controller.UpdateValues(cs);
        if (ic is SensorSettingsControl)
        {
          SensorSettingsControl ssc = (SensorSettingsControl)ic;
          // The sensor range units go into the registry; they are persisted only when the registry
          // is saved.
          _model.Registry.RangeUnits = ssc._c.RangeUnits;
        }
      }
    }

    /// <summary>
    /// Gets the reference channel settings
    /// </summary>
    /// <param name="numRefChans">Number of reference channels</param>
    /// <param name="refMode">Reference mode</param>
    public void GetRefChanValues(out ushort numRefChans, out MultiReferenceMode refMode)
    {
      _ref.GetRefChanValues(out numRefChans, out refMode);
    }


    /// <summary>
    /// Gets the sensor settings
    /// </summary>
    /// <param name="sensorMode"></param>
    /// <param name="sensorUnits"></param>
    /// <param name="sensorRange"></param>
    /// <param name="scaleMode"></param>
    /// <param name="scaledRange"></param>
    /// <param name="inputScale"></param>
    /// <param name="inputScaleUnits"></param>
    /// <param name="outputScale"></param>
    /// <param name="outputScaleUnits"></param>
    public void GetSensorValues(out SensorMode sensorMode, out SensorUnits sensorUnits, out uint sensorRange, out ushort scaleMode, out uint scaledRange,
      out uint inputScale, out InputScaledUnits inputScaleUnits, out uint outputScale, out SensorUnits outputScaleUnits)
    {
      _sen.GetSensorValues(out sensorMode, out sensorUnits, out sensorRange, out scaleMode, out scaledRange, out inputScale,
        out inputScaleUnits, out outputScale, out outputScaleUnits);
    }

    #endregion

    #region Data Methods

    /// <summary>
    /// This method is after receiving a response back from the device model
    /// </summary>
    private void InitShowDialogMemory()
    {
      // Clones keep edits off the device model until Apply; channels without settings get
      // ChannelSettings.Default.
      _cs = new IChannelSettings[_model.Channels.Count];
      for (int i = 0; i < _model.Channels.Count; ++i)
      {
        CfmChannel chan = _model.Channels[i];
        if (chan.Memory.ChannelSettings != null)
        {
          _cs[i] = chan.Memory.ChannelSettings.Clone();
        }
        else
        {
          _cs[i] = ChannelSettings.Default;
        }
      }

      if (_model.Memory.DeviceSettings != null)
      {
        _ds = _model.Memory.DeviceSettings.Clone();
      }
      else
      {
        _ds = DeviceSettings.Default;
      }
    }


    /// <summary>
    /// Method used to display the dialog. Once instance.
    /// </summary>
    /// <param name="model">DeviceModel configuration</param>
    /// <param name="channelIndex">Channel index</param>
    private void InitShowDialog(CfmDeviceModel model, int channelIndex)
    {
      // Set the active device model
      this.IsDialogVisible = true;
      // _previousIndex and _cs are set before AddAdvancedSettings, which reads
      // _cs[_previousIndex].
      _model = model;
      _san.ShowAdvanceBotton = false;
      _cap.EnableAlignment = false;
      _cfmSettings = new CfmFriendlySettings();

      // fix for log export saves to wrong file
      if (_model.State.LogState == CfmLogState.Open)
      {
        _cmdExport.Enabled = false;
      }

      // create the profile path list (holder because an object is part of multiple controllers)
      _chanProfPath = new string[model.Channels.Count];
      for (int i = 0; i < _chanProfPath.Length; i++)
      {
        _chanProfPath[i] = _model.Channels[i].Registry.ProfilePath;
      }

      // fix settings - up to device init 
      _previousIndex = channelIndex;

      // update the settings
      InitShowDialogMemory();

      // levels
      AddAdvancedSettings(Program.User.AdvConfig);

      // Without device settings, the reference page stays as OnFormClosing left it.
      if (model.Memory.DeviceSettings != null)
      {
        AddRefChannelSettings((model.Memory.DeviceSettings.MultiRefSupport > 0));
      }

      AddRemoveTabPages(_model.Channels.Count);

      // The selection is clamped before rebinding, since the optional pages may have been removed.
      if (_lstSettings.SelectedIndex >= _settings.Count)
      {
        _lstSettings.SelectedIndex = _settings.Count - 1;
      }

      // Rebinding to null and back makes the list box reread _settings, since a List<T> raises no
      // change notices.
      _lstSettings.DataSource = null;
      _lstSettings.Items.Clear();
      _lstSettings.DataSource = _settings;
      if (_lstSettings.SelectedIndex == -1)
      {
        _lstSettings.SelectedIndex = 0;
      }

      // Values are loaded before Setup runs again on every page.
      LoadValues(_cs[_previousIndex]);

      // setup the controls
      foreach (IController ic in _settings)
      {
        ic.Controller.Setup(model);
      }

      // show any settings
      _btnApply.Enabled = model.Connected;
      // Apply and default loading need a connection; in log view the editing buttons are hidden.
      _btnDefaultsLoad.Enabled = model.Connected;
      _btnApply.Visible = model.State.LogState != CfmLogState.Open;
      _btnSetAllChans.Visible = model.State.LogState != CfmLogState.Open && _model.ChannelCount > 1;
      _btnDefaultsLoad.Visible = model.State.LogState != CfmLogState.Open;
      _btnDefaultsSave.Visible = model.State.LogState != CfmLogState.Open;
      _lblLogCount.Visible = model.State.LogState == CfmLogState.Open;
      _scrollbar.Visible = model.State.LogState == CfmLogState.Open;
      // Loads channel 0 before the caller selects the requested tab.
      _tabChannels.SendToBack();
      ChangeChannels(0);

      // always re-translate at the end, to prevent missing resource info
      Translate(Program.RM, ResourceManager.CultureInfo);
    }

    private void AddRemoveTabPages(int newCount)
    {
      // Detached so clearing and adding tabs does not run ChangeChannels on a half-built tab set.
      _tabChannels.SelectedIndexChanged -= OnChannelChanged;
      _tabChannels.TabPages.Clear();
      int chanIndex = 0;
      while (_tabChannels.TabPages.Count < newCount)
      {
        string name;
        if (chanIndex < _model.Channels.Count)
        {
          name = Program.NameOf(_model.Channels[chanIndex]);
        }
        else
        {
          // Tabs past the model's channels get a 1-based position name: with 3 channels and 5
          // tabs, "ref C4" and "ref C5".
          name = string.Format("ref C{0}", (_tabChannels.TabPages.Count + 1));
        }
        _tabChannels.TabPages.Add(name);
        chanIndex++;
      }

      while (_tabChannels.TabPages.Count > newCount)
      {
        _tabChannels.TabPages.RemoveAt(_tabChannels.TabPages.Count - 1);
      }
      _tabChannels.SelectedIndexChanged += OnChannelChanged;
      // Reattached before the selection is set, so selecting tab 0 can load it.
      _tabChannels.SelectedIndex = 0;
    }

    private void AddRefChannelSettings(bool showRef = true)
    {
      // add if the channel is considered multi-ref and hasn't been added already
      if (showRef && !_settings.Contains(_ref))
      {
        _settings.Add(_ref);
        _ref.Controller.Translate(_resManager, _culture);

        UserControl uc = _ref.Controller.ParentControl as UserControl;
        uc.AutoScroll = true;
        uc.Dock = DockStyle.Fill;
        _group.Controls.Add(uc);

        // make sure we pickup default value (note - mixing when the 'multi-ref mode' is turned on/off)
        LoadValuesRefChannels(_cs[0]);
        // Reference and sensor pages are filled from _cs[0] as soon as they are added.
        LoadValuesSensor(_cs[0]);
      }
      // remove if the channel is considered single ref and is contained from being added.
      else if (_settings.Contains(_ref))
      {
        _settings.Remove(_ref);
      }
    }

    /// <summary>
    /// Method used to display the dialog
    /// </summary>
    /// <param name="parentForm">DeviceForm</param>
    /// <param name="model">DeviceModel configuration</param>
    /// <param name="channelIndex">Channel index</param>
    /// <returns>DialogResult</returns>
    public DialogResult ShowDialog(DeviceForm parentForm, CfmDeviceModel model, int channelIndex)
    {
      _parentForm = parentForm;
      InitShowDialog(model, channelIndex);
      // Selecting another tab commits channel 0's edits and loads the requested channel; index 0
      // raises no change.
      _tabChannels.SelectedIndex = channelIndex;
      _btnLoadCfg.Enabled = true;
      return ShowDialog();
    }

    /// <summary>
    /// Method used for viewing the log entries.
    /// </summary>
    /// <param name="model">DeviceModel configuration</param>
    /// <param name="channelIndex">Channel index to show</param>
    /// <param name="logentry">Log entry number to show</param>
    /// <returns>DialogResult</returns>
    public DialogResult ShowDialog(CfmDeviceModel model, int channelIndex, int logentry)
    {
      _parentForm = null;
      // Set before InitShowDialog so the scrollbar sees the entries.
      _logentries = model.Channels[channelIndex].LoggedEntries;
      InitShowDialog(model, channelIndex);
      _tabChannels.SelectedIndex = channelIndex;
      _tabChannels.SelectedTab.Tag = logentry;
      // ScrollBar.Value throws outside Minimum..Maximum, so logentry must be a 1-based position
      // within the channel's entries.
      _scrollbar.Value = logentry;
      _btnLoadCfg.Enabled = false;

      return ShowDialog();
    }

    /// <summary>
    /// Returns the view for the sensor settings so it can be ported to another form (i.e. ZPE)
    /// </summary>
    /// <param name="model">The connected device</param>
    /// <param name="channelIndex">The channel of the device</param>
    /// <returns>The sensor settings form</returns>
    public Control GetSettingControl(CfmDeviceModel model, int channelIndex)
    {
      InitShowDialog(model, channelIndex);
      _tabChannels.SelectedIndex = channelIndex;
      _btnLoadCfg.Enabled = true;

      // Returns the group hosting all pages without showing the form; IsDialogVisible is still set
      // to true.
      return _group;
    }

    #endregion

    #region Event Handlers

    #region Protected Method

    private void OnSaveToCfm(object sender, EventArgs e)
    {
      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      // Apply stays disabled for the rest of this call; ChangeChannels(0, false) next copies the
      // shown channel's edits into _cs without reloading the controls.
      _btnApply.Enabled = false;

      // Required to update the entire model
      ChangeChannels(0, false);

      // Update settings for each channel
      List<ISettings> list = new List<ISettings>();

      // update active channel
      Channel = _tabChannels.SelectedIndex;

      // For single channel multi-reference devices, if "multiple reference mode" is turned off, remove any reference channels and update the channel index and original ref channel count
      // Set the reference channel accordingly...
      bool refModeDisabled = false;
      // If any channel has multi-reference mode disabled, the device-wide mode in _cs[0] is forced
      // to disabled as well.
      for (int i = 0; i < _cs.Length; i++)
      {
        if (_cs[i].MultiRefMode == MultiReferenceMode.MultiRefDisabled)
        {
          refModeDisabled = true;
          _cs[0].MultiRefMode = MultiReferenceMode.MultiRefDisabled;
          break;
        }
      }

      // Reference channels are only flagged here and removed further down, after profile paths are
      // handled.
      if (refModeDisabled)
      {
        foreach (CfmChannel chan in _model.Channels)
        {
          if (chan.IsReferenceChannel)
          {
            chan.IsRemovalPending = true;
          }
        }
      }
      // If disabled
      else if (Channel < _cs.Length) // If we have more than 1 channel, pass the channel ref mode to the other channels
      {
        // With multi-reference active, the reference channel count chosen on the active tab is
        // stored in _cs[0], where the controls and the file save read it.
        _cs[0].MultiRefChannels = _cs[Channel].MultiRefChannels; // pass the ref channel count to the first single channel (so it will be in this GUI control and can be saved)
      }

      // list usually holds one entry per _cs entry, null for unmodified ones, so later passes can
      // count positions into channel numbers. A modified entry that fails the filter adds nothing,
      // which shifts later entries down one position.
      for (int i = 0; i < _cs.Length; i++)
      {

        // IsModifiedByFile makes every channel count as modified after a file or defaults load.
        if (_cs[i].Modified || IsModifiedByFile)
        {
          if ((i < _model.Channels.Count && !_model.Channels[i].IsReferenceChannel) || (!refModeDisabled && i < _cs[0].MultiRefChannels))
          {
            list.Add(_cs[i]);
          }
        }
        else
        {
          list.Add(null);
        }
      }

      if (list.Count > 0)
      {
        // HACK: the user modified should already be listening to the modified event
        IsUserModified = false;
        // The dialog-level flag becomes the OR of every controller's own flag, including _adv and
        // _ref even when their pages are not listed.
        IsUserModified = (_san.Controller as SignatureAnalysisController).IsUserModified;
        IsUserModified |= (_lrn.Controller as LearnParametersController).IsUserModified;
        IsUserModified |= (_cap.Controller as SignatureCaptureController).IsUserModified;
        IsUserModified |= (_adv.Controller as SignatureAdvancedController).IsUserModified;
        IsUserModified |= (_sen.Controller as SensorSettingsController).IsUserModified;
        IsUserModified |= (_ref.Controller as MultiReferenceController).IsUserModified;
        {
          // Tell all controllers formal ref channel update is done
          int channelToWrite = 1;
          // First pass uses 1-based channel numbers; with multi-reference on they advance per list
          // entry, e.g. [cs0, null, cs2] visits channels 1, 2, 3. With it off, null entries are
          // skipped and each settings object supplies its own Channel.
          int chanIndex = 0;
          foreach (ISettings set in list)
          {
            if (set == null && refModeDisabled)
            {
              ++channelToWrite;
              continue;
            }

            IChannelSettings chanSettings = set as IChannelSettings;
            if (chanSettings != null && refModeDisabled)
            {
              channelToWrite = chanSettings.Channel;
            }

            chanIndex = channelToWrite - 1;
            if (chanIndex < _model.Channels.Count)
            {
              // A hand-edited channel loses its profile path unless IsUserCaltavik is true or a
              // file was just chosen in save-and-apply, which sets _isSaveApply.
              if (Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik() == false && _isUserModified == true && _isSaveApply == false)
              // remove old profile path but not if the we're removing channels to save memory.
              {
                // Channels about to be removed keep their registry path; only the local copy is
                // cleared.
                if (_model.Channels[chanIndex].IsRemovalPending == false)
                {
                  _model.Channels[chanIndex].Registry.ProfilePath = "";
                }
                _chanProfPath[chanIndex] = "";
              }
              else if (Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik())
              {
                _chanProfPath[chanIndex] = _model.Channels[chanIndex].Registry.ProfilePath;
              }

              // part number always needs to be reset
              _model.Channels[chanIndex].RemoteCfmPartObject = null;

              if (!refModeDisabled)
              {
                ++channelToWrite;
              }
            }
          }


          // We update the new reference channels (i.e. Caltavik) if they are saving the settings file...
          if (_model.Memory.DeviceSettings != null)
          {
            if (_model.Memory.DeviceSettings.MultiRefSupport > 0 && _model.Channels[0].Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled)
            {
              // Check if we are loading or going to save, then apply settings (if not write the settings in the box)...
              string channel0Path = String.IsNullOrWhiteSpace(_chanProfPath[0]) ? "" : Path.GetFileNameWithoutExtension(_chanProfPath[0]);
              // With multi-reference active, every channel is given channel 0's profile path, or
              // an empty path when channel 0 has none.
              int refChanIndex = 0;
              foreach (CfmChannel refChan in _model.Channels)
              {
                refChan.Registry.ProfilePath = String.IsNullOrWhiteSpace(channel0Path) ? "" : _chanProfPath[0];
                _chanProfPath[refChanIndex++] = _chanProfPath[0];

                // part number always needs to be reset
                refChan.RemoteCfmPartObject = null;
              }
            }
          }

          // Remove multi-reference channels
          List<CfmChannel> removeList = new List<CfmChannel>();
          // Pending channels are gathered first because RemoveChannel would change _model.Channels
          // while it is being enumerated.
          foreach (CfmChannel chan in _model.Channels)
          {
            if (chan.IsRemovalPending)
            {
              removeList.Add(chan);
            }
          }

          foreach (CfmChannel chan in removeList)
          {
            if (chan.IsRemovalPending)
            {
              _model.RemoveChannel(chan);
            }
          }
          // Saves the registry after all path changes and removals, before any device write.
          _model.Registry.Save();
          
          // Writing sensor data to device
          Cursor = Cursors.WaitCursor;
          {
            // Second pass increments before use, so channel numbers are again 1-based; e.g. [null,
            // cs1, null] with multi-reference on writes only channel 2.
            channelToWrite = 0;
            chanIndex = 0;
            bool result = true;

            foreach (ISettings set in list)
            {
              if (set == null && refModeDisabled == false)
              {
                ++channelToWrite;
                continue;
              }

              IChannelSettings chanSettings = set as IChannelSettings;
              if (chanSettings != null)
              {
                if (refModeDisabled == false)
                {
                  ++channelToWrite;
                }
                else
                {
                  channelToWrite = chanSettings.Channel;
                }

                chanIndex = channelToWrite - 1;
                if (chanIndex < _model.Channels.Count)
                {
                  // The learn curve is read before the write so it can go into the settings file
                  // below.
                  ICurveResponse curve = _model.Channels[chanIndex].Memory.LearnCurve;
                  if (!_model.Write(chanSettings, channelToWrite))
                  {
                    result = false;
                  }
                  else
                  {
                    // Gives the device 300 ms after each successful write before the next
                    // operation.
                    Program.WaitDelay(300);
                    
                    // A per-channel file is only rewritten for a .settings path, with
                    // multi-reference off and IsUserCaltavik true.
                    if (!String.IsNullOrEmpty(_chanProfPath[chanIndex]) && _chanProfPath[chanIndex].ToLower().Contains(".settings"))
                    {
                      // ONLY allow for CALTAVIK for now, since we are not writing files back to the 
                      // device, we may create some problems with PDM and Configuration profile manager
                      // where multiple computers is going to allow users to change profiles on device.

                      if (refModeDisabled && Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik())
                      {
                        if (_model.IsCfmPartManagerSupported)
                        {
                          ProcessError error;
                          string id = Path.GetFileNameWithoutExtension(_chanProfPath[chanIndex]);

                          // rename part number (merely moves the value to another location)
                          _model.RemoteCfmRenamePartNumber(id, channelToWrite, out error);
                        }

                        //Writing setting file
                        IChannelSettings[] chanSet = new IChannelSettings[] { chanSettings };
                        ICurveResponse[] curRes = new ICurveResponse[] { curve };
                        // A failed device write or file save leaves result false.
                        result &= CfmFiles.SaveSettings(_chanProfPath[chanIndex], _model.ProductID, curRes, chanSet, _ds, new VersionInfo());
                      }
                    }
                  }
                }
              }
            }

            // Index into _chanProfPath of the file to rewrite: the active channel, or channel 0
            // when multi-reference is active.
            int refChanIndex1 = Channel;

            if (_model.Memory.DeviceSettings != null)
            {
              if (_model.Memory.DeviceSettings.MultiRefSupport > 0 && _model.Channels[0].Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled)
                refChanIndex1 = 0;
            }


            // With multi-reference on and IsUserCaltavik true, all channels go into one file;
            // refChanIndex counts every list position so each curve matches its channel.
            if (!String.IsNullOrEmpty(_chanProfPath[refChanIndex1]) && _chanProfPath[refChanIndex1].ToLower().Contains(".settings") && refModeDisabled == false && Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik())
            {
              List<IChannelSettings> listChan = new List<IChannelSettings>();
              List<ICurveResponse> listCurve = new List<ICurveResponse>();
              IChannelSettings[] chanSet1 = null;
              ICurveResponse[] curRes1 = null;
              int refChanIndex = 0;
              foreach (ISettings set in list)
              {
                if (set == null && refModeDisabled == false)
                {
                  ++refChanIndex;
                  continue;
                }
                else
                {
                  if (refChanIndex < _model.Channels.Count)
                  {
                    IChannelSettings chanSettings = set as IChannelSettings;
                    if (chanSettings != null)
                    {
                      listChan.Add(chanSettings);
                      ICurveResponse curve = _model.Channels[refChanIndex].Memory.LearnCurve;
                      listCurve.Add(curve);
                      refChanIndex++;
                    }
                  }
                }
              }
              chanSet1 = listChan.ToArray();
              curRes1 = listCurve.ToArray();
              result &= CfmFiles.SaveSettings(_chanProfPath[refChanIndex1], _model.ProductID, curRes1, chanSet1, _ds, new VersionInfo());

              if (_model.IsCfmPartManagerSupported)
              {
                ProcessError error;
                string id = Path.GetFileNameWithoutExtension(_chanProfPath[refChanIndex1]);
                // The device takes a 1-based channel number, so index 0 becomes channel 1.
                _model.RemoteCfmRenamePartNumber(id, refChanIndex1 + 1, out error);
              }
            }

            // SettingsSaved is raised only on success; on failure the user gets a message instead.
            if (result && SettingsSaved != null)
            {
              SettingsSaved(new Pair<bool, CfmDeviceModel>(result, _model));
            }
            else if (!result)
            {
              CfmMessages.CannotWriteSettings();
            }
          }
        }
      }
      Cursor = Cursors.Default;
      // Setting DialogResult on a modal form closes it, even after a failed write or an empty
      // list; a refused authorization returns earlier and leaves the dialog open.
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// This method reads back the values sent to the device.
    /// </summary>
    /// <param name="model"></param>
    /// <param name="list"></param>
    private static void VerifySettings(CfmDeviceModel model, List<ISettings> list)
    {
      // Reads each kind of settings back from the device and shows every difference. Channel and
      // interface settings are always read from channel 0.
      List<string> errors = new List<string>();
      foreach (ISettings set in list)
      {
        IDeviceSettings deviceSettings = set as IDeviceSettings;
        if (deviceSettings != null)
        {
          IDeviceSettings unitSettings = model.ReadDeviceSettings();
          errors.AddRange(GetDifferences(deviceSettings, unitSettings));
        }

        IChannelSettings channelSettings = set as IChannelSettings;
        if (channelSettings != null)
        {
          IChannelSettings unitSettings = model.Channels[0].ReadChannelSettings();
          errors.AddRange(GetDifferences(channelSettings, unitSettings));
        }

        IInterfaceSettings interfaceSettings = set as IInterfaceSettings;
        if (interfaceSettings != null)
        {
          IInterfaceSettings unitSettings = model.Channels[0].ReadInterfaceSettings();
          errors.AddRange(GetDifferences(interfaceSettings, unitSettings));
        }

        IOutputSettings outputSettings = set as IOutputSettings;
        if (outputSettings != null)
        {
          IOutputSettings unitSettings = model.ReadOutputSettings();
          errors.AddRange(GetDifferences(outputSettings, unitSettings));
        }

        IInputSettings inputSettings = set as IInputSettings;
        if (inputSettings != null)
        {
          IInputSettings unitSettings = model.ReadInputSettings();
          errors.AddRange(GetDifferences(inputSettings, unitSettings));
        }
      }

      // BeginInvoke posts the message box to the main window's message queue, so this can be
      // called from any thread.
      Program.MdiParent.BeginInvoke(new MethodInvoker(() =>
      {
        if (errors.Count > 0)
        {
          StringBuilder sb = new StringBuilder();
          foreach (string error in errors)
          {
            sb.Append(error + "\n");
          }
          MessageBox.Show(sb.ToString());
        }
        else
        {
          MessageBox.Show("All match!");
        }
      }));
    }

    /// <summary>
    /// Reflection used to determine the differences
    /// </summary>
    /// <param name="a">First object</param>
    /// <param name="b">Second objct</param>
    /// <returns></returns>
    private static IList<string> GetDifferences(object a, object b)
    {
      // Properties of a's runtime type are also read from b, so b must expose the same properties.
      Type t = a.GetType();

      List<string> errors = new List<string>();
      PropertyInfo[] props = t.GetProperties();
      foreach (PropertyInfo prop in props)
      {
        try
        {
          // Response is excluded from the comparison.
          if (prop.Name == "Response")
            continue;

          // A null value or a property b lacks throws; the catch below skips that property.
          object aVal = prop.GetValue(a, null);
          object bVal = prop.GetValue(b, null);
          // Equals on boxed values needs matching types, so an int 5 and a long 5 count as
          // different.
          if (!aVal.Equals(bVal))
          {
            errors.Add(string.Format("{0} was different. Intended = {1}, Unit = {2}", prop.Name, aVal, bVal));
          }
        }
        catch
        {
          // if there are no properties.
        }
      }
      return errors;
    }

    /// <summary>
    /// Shows the logged entry picked by the scrollbar; Value is a 1-based record position.
    /// </summary>
    private void OnScrollChanged(object sender, EventArgs e)
    {
      ScrollBar sb = sender as ScrollBar;
      if (sb != null)
      {
        // hack involving log changes device channels
        if (sb.Value > _logentries.Count)
        {
          // defect 1539: trouble with CaltavikSetupData throwing exceptions on unrecognized data items - so offsets get read wrong
          // comes down to two things, we need a flag for error items (always same entry when visiting) and maybe the message center
          if ((_logentries.Count > sb.Maximum) || (_logentries.Count < sb.Minimum))
          { return; }
          // Clamps to the last entry; the check above returns instead when Count is outside
          // Minimum..Maximum, where assigning Value would throw.
          sb.Value = _logentries.Count;
        }

        // fix for displaying current log entry when switching tabs
        _tabChannels.SelectedTab.Tag = sb.Value;
        if (_logentries.Count > 0)
        {
          // Value 3 shows _logentries[2].
          CfmLogEntry entry = _logentries[sb.Value - 1];
          _lblLogCount.Text = "RecID = " + entry.Id.ToString();
          // Loads only into the controls for display; _cs is not touched.
          LoadValues(entry.ChannelSettings);
        }
      }
    }

    #endregion

    #endregion

    #region Public Methods / Event Handlers

    /// <summary>
    /// Gets or sets whether the settings were loaded from a file
    /// </summary>
    public bool IsModifiedByFile { get; set; }

    /// <summary>
    /// Calls the bulk load setting
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnLoadConfig(object sender, EventArgs e)
    {
      // CALTAVIK-119 Must be Authorized to load changes to the Output (cannot load a config file)
      if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
      {
        // Under Interop2, users without configuration rights are refused unless IsUserCaltavik is
        // true.
        Interop2.TriggerEvent(EventCode.SystemAlert, Program.RM.GetString("AuthNoLoadConfig"));
        return;
      }

      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      // Under Interop any loaded profile blocks loading; under Interop2 the user may override.
      if (ForceViewRegistry.Interop)
      {
        if (!string.IsNullOrEmpty(Interop.IsProfileLoaded(_model.Channels[Channel])))
        {
          return;
        }
      }
      else if (ForceViewRegistry.Interop2)
      {
        if (!string.IsNullOrEmpty(Interop2.IsProfileLoaded(_model.Channels[Channel])) && Interop2.LoadProfileAnyways() == DialogResult.No)
        {
          return;
        }
      }

      bool oneChanOnly = true;

      // With several hardware channels the file replaces only the current channel, after a prompt
      // ending with its 1-based number.
      if (_model.Memory.DeviceSettings != null && _model.Memory.DeviceSettings.HardwareChannels > 1)
      {
        oneChanOnly = false;
        if (_cs.Length > 1)
        {
          string title = Program.RM.GetString("set_LoadConfig");
          string msg = Program.RM.GetString("msg_LoadConfigSetting");
          msg = string.Format("{0} {1}", msg, Channel + 1);
          if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
          {
            return;
          }
        }
      }
      else // This is a multi-reference sensor, we change back to default ref channel (overall device channel)
      {
        // Otherwise the file replaces all channels, so the view moves to channel 0; ChangeChannels
        // also commits pending edits.
        _previousIndex = 0;
        ChangeChannels(0);
      }

      using (ProfileSelectionForm form = new ProfileSelectionForm(_parentForm, ".settings", ProfileMode.Modify))
      {
        if (form.ShowDialog() == DialogResult.OK)
        {
          ICurveResponse[] cr = new ICurveResponse[_cs.Length];
          IChannelSettings[] cs = new IChannelSettings[_cs.Length];
          IDeviceSettings deviceSettings;
          // The channel argument is 1-based; the arrays allocated above are replaced by the out
          // values.
          _verInfo = CfmFiles.LoadSettings(form.ProfilePath, (ushort)(Channel + 1), out cr, out cs, out deviceSettings);
          _cfmSettings.VersionInfo = _verInfo;
          _cfmSettings.ChannelSettings = cs;
          _cfmSettings.DeviceSettings = deviceSettings;
          _cfmSettings.OrgFilePath = form.ProfilePath;

          bool result;
          // An incompatible file is dropped here, though _cfmSettings above already holds its
          // data.
          if (CfmFiles.IsSettingsFileCompatible(_model.Memory.DeviceSettings != null ? _model.Memory.DeviceSettings.Clone() : null, _verInfo, out result) == false)
          {
            return;
          }

          // The loaded array becomes _cs, so the channel count can change; tabs are rebuilt to
          // match below.
          if (oneChanOnly)
          {
            for (int i = 0; i < _model.Channels.Count; i++)
            {
              if (i < cr.Length)
              {
                _model.Channels[i].Memory.LearnCurve = cr[i];
              }
              if (i < cs.Length)
              {
                _model.Channels[i].Memory.ChannelSettings = cs[i];
                _model.Channels[i].Registry.ProfilePath = form.ProfilePath;
                _chanProfPath[i] = form.ProfilePath;
              }
            }
            _cs = cs;
            if (Channel < cs.Length)
            {
              LoadValues(cs[Channel]);
            }
          }
          else
          {
            if (cr.Length > 0)
            {
              _model.Channels[Channel].Memory.LearnCurve = cr[0];
            }
            if (cs.Length > 0)
            {
              _model.Channels[Channel].Memory.ChannelSettings = cs[0];
            }

            _model.Channels[Channel].Registry.ProfilePath = form.ProfilePath;
            _chanProfPath[Channel] = form.ProfilePath;
            if (cs.Length > 0)
            {
              LoadValues(cs[0]);
            }
          }

          // Forces Apply to send every channel. The per-controller flags are cleared below so
          // Apply does not wipe the new profile path.
          IsModifiedByFile = true;

          if (oneChanOnly)
          {
            AddRemoveTabPages(cs.Length);
          }

          (_san.Controller as SignatureAnalysisController).IsUserModified = false;
          (_lrn.Controller as LearnParametersController).IsUserModified = false;
          (_cap.Controller as SignatureCaptureController).IsUserModified = false;
          (_cap.Controller as SignatureCaptureController).CalibrationIntercept = _model.Channels[Channel].CalibrationIntercept;
          (_cap.Controller as SignatureCaptureController).CalibrationSlope = _model.Channels[Channel].CalibrationSlope;
          (_cap.Controller as SignatureCaptureController).IsCalibrated = _model.Channels[Channel].IsCalibrated;
          (_adv.Controller as SignatureAdvancedController).IsUserModified = false;
          (_sen.Controller as SensorSettingsController).IsUserModified = false;
          (_ref.Controller as MultiReferenceController).IsUserModified = false;
          CfmMessages.SettingsLoaded();
        }
      }
    }

    /// <summary>
    /// Calls the bulk save settings
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSaveConfigFile(object sender, EventArgs e)
    {
      // CALTAVIK119 Must be Authorized to save changes to the Output (cannot save a config file)
      if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
      {
        Interop2.TriggerEvent(EventCode.SystemAlert, Program.RM.GetString("AuthNoSaveConfig"));
        return;
      }

      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      // Same split as loading: several hardware channels save only the current channel, otherwise
      // all channels.
      bool oneChanOnly = true;
      IChannelSettings[] cs = new IChannelSettings[_cs.Length];
      ICurveResponse[] cr = new ICurveResponse[_cs.Length];
      if (_model.Memory.DeviceSettings != null)
      {
        if (_model.Memory.DeviceSettings.HardwareChannels > 1)
        {
          oneChanOnly = false;
          if (_cs.Length > 1)
          {
            string title = Program.RM.GetString("set_SaveConfig");
            string msg = Program.RM.GetString("msg_SaveConfigSetting");
            msg = string.Format("{0} {1}", msg, _previousIndex + 1);
            if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
              return;
            }
          }
        }
      }

      using (ProfileSelectionForm form = new ProfileSelectionForm(this, ".settings", ProfileMode.Save))
      {
        DialogResult dr = form.ShowDialog();
        if (dr == DialogResult.Yes || dr == DialogResult.OK)
        {
          // Falls back to channel 0 when no channel has been shown yet.
          int index = _previousIndex;
          if ((index < 0) || (index >= _cs.Length))
          {
            index = 0;
          }
          // Commits the shown channel's edits into _cs before they are copied or saved.
          UpdateValues(_cs[index]);

          if (oneChanOnly)
          {
            cs = _cs;
            for (int i = 0; i < _model.Channels.Count; i++)
            {
              // Assumes the model has no more channels than _cs has entries; cr is sized to _cs.
              ICurveResponse curve = _model.Channels[i].Memory.LearnCurve;
              cr[i] = curve;
            }
          }
          else
          {
            cs[0] = _cs[index];
            cr[0] = _model.Channels[index].Memory.LearnCurve;
          }

          // CFRMVIEW-57 - Add an ability to save settings files in other directories.
          bool result = false;
          // Only .settings paths are written; any other path leaves result false and reports a
          // save error.
          if (form.ProfilePath.ToLower().Contains(".settings"))
          {
            if (_verInfo == null)
            {
              _verInfo = new VersionInfo();
            }

            _verInfo.FirmwareVer = _model.FirmwareVersion;
            _verInfo.ProductID = _model.ProductID.ToString();
            _verInfo.SoftwareVer = Application.ProductVersion;
            _verInfo.ProtocolVer = _model.ProtocolVersion.ToString();
            result = CfmFiles.SaveSettings(form.ProfilePath, _model.ProductID, cr, cs, _ds, _verInfo);
          }

          // CFRMVIEW-66 - Should have a more intuitive save commit process.
          // CFRMVIEW-37 - Changing form setting by memory card moves the device back to file as the current setting file. but still using the memory card settings
          // we now send the data to the device and then continue if the save was a success.

          if (result)
          {
            CfmMessages.SettingsSaved();
            // OK from the profile dialog means save and apply, Yes means save only. _isSaveApply
            // keeps OnSaveToCfm from clearing the chosen path, and must be reset afterwards.
            _isSaveApply = (dr == DialogResult.OK);
            if (_isSaveApply)
            {
              _chanProfPath[Channel] = form.ProfilePath;
              ProcessError error;
              if (_model.VerifyDeleteCfmPartNumber(form.ProfilePath, out error) == DialogResult.Yes)
              {
                // OnSaveToCfm sets DialogResult, which closes this form.
                OnSaveToCfm(null, null);
              }
              _isSaveApply = false; // Be sure to reset the flag!!!
            }
          }
          else
          {
            CfmMessages.FileSaveError();
          }
        }
      }
    }

    /// <summary>
    /// Exports the settings to a comma separate value file format
    /// </summary>
    /// <param name="sender">Control that sent it's data</param>
    /// <param name="e">Event arguments</param>
    private void OnExportCsv(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Writes the csv data for the Settings method
    /// </summary>
    /// <param name="header"></param>
    /// <param name="sw"></param>
    /// <param name="values"></param>
    private static void ExportCsvWriter(string header, StreamWriter sw, string[,] values)
    {
      // Writes a header line, then one quoted two-column row per entry.
      sw.Write("-------------- ");
      sw.Write(header);
      sw.WriteLine(" --------------");
      // values must have exactly two columns: string[3,2] has Length 6 and Rank 2, giving 3 rows.
      for (int i = 0; i < values.Length / values.Rank; i++)
      {
        sw.Write("\"");
        sw.Write(values[i, 0]);
        sw.Write("\",\"");
        sw.Write(values[i, 1]);
        sw.WriteLine("\"");
      }
      sw.WriteLine();
    }


    /// <summary>
    /// Disposes the font in each of the controls
    /// </summary>
    /// <param name="controls">Enumeration of control objects</param>
    internal static void DisposeFonts(System.Collections.IEnumerable controls)
    {
      // Every item must be a Control, or the cast throws.
      foreach (var c in controls)
      {
        ((Control)c).Font.Dispose();
      }
    }

    /// <summary>
    /// Sets the font for all the controls
    /// </summary>
    /// <param name="f">New font to set</param>
    /// <param name="controls">Enumeration of control objects</param>
    internal static void SetFonts(Font f, System.Collections.IEnumerable controls)
    {
      foreach (var c in controls)
      {
        ((Control)c).Font = f;
      }
    }

    /// <summary>
    /// Links to a control within the point objects
    /// </summary>
    /// <param name="control">Parent control</param>
    /// <param name="point">Point to start looking from</param>
    /// <returns>Return the control at the point</returns>
    private static Control GetControlAt(Control control, Point point)
    {
      // point is in screen coordinates; recursion stops at the deepest child under it.
      Control child = control.GetChildAtPoint(control.PointToClient(point));
      if (child == null) return control;
      return GetControlAt(child, point);
    }

    private void OnLoadDefaults(object sender, EventArgs e)
    {
      // The preset folder is created first; without an existing defaults file nothing loads.
      Program.CreatePresetFolder();
      if (!File.Exists(Program.DefaultAnalysisFile))
      {
        CfmMessages.PresetFileNotCreated();
        return;
      }

      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      if (ForceViewRegistry.Interop)
      {
        if (!string.IsNullOrEmpty(Interop.IsProfileLoaded(_model.Channels[0])))
        {
          return;
        }
      }
      else if (ForceViewRegistry.Interop2)
      {
        if (!string.IsNullOrEmpty(Interop2.IsProfileLoaded(_model.Channels[0])) && Interop2.LoadProfileAnyways() == DialogResult.No)
        {
          return;
        }
      }

      // Starts true only for more than one _cs entry; a device with one entry and no multi-channel
      // hardware updates just the current channel.
      bool oneChanOnly = _cs.Length > 1;

      if (_model.Memory.DeviceSettings != null && _model.Memory.DeviceSettings.HardwareChannels > 1)
      {
        oneChanOnly = false;
        if (_cs.Length > 1)
        {
          string title = Program.RM.GetString("set_LoadConfig");
          string msg = Program.RM.GetString("msg_ReloadDefaultAnalysis");
          msg = string.Format("{0} {1}", msg, Channel + 1);
          if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
          {
            return;
          }
        }
      }
      else
      {
        // Single-channel devices confirm, then move to channel 0, committing pending edits.
        string title = Program.RM.GetString("set_LoadConfig");
        if (MessageBox.Show(Program.RM.GetString("msg_ReloadDefaultAnalysis"), title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
        {
          return;
        }
        _previousIndex = 0;
        ChangeChannels(0);
      }

      // Refused when disconnected, after any prompt was answered.
      if (!_model.Connected)
      { return; }

      IChannelSettings[] cs = new IChannelSettings[4];
      ICurveResponse[] cr = new ICurveResponse[4];
      IDeviceSettings deviceSettings;
      // The arrays allocated above are replaced by the out values.
      _verInfo = CfmFiles.LoadSettings(Program.DefaultAnalysisFile, (ushort)(Channel + 1), out cr, out cs, out deviceSettings);
      bool result;
      if (CfmFiles.IsSettingsFileCompatible(_model.Memory.DeviceSettings != null ? _model.Memory.DeviceSettings.Clone() : null, _verInfo, out result) == false)
      {
        return;
      }

      // Update all channels
      if (oneChanOnly)
      {
        for (int i = 0; i < _model.Channels.Count; i++)
        {
          if (i < cr.Length)
          {
            _model.Channels[i].Memory.LearnCurve = cr[i];
          }

          if (i < cs.Length)
          {
            _model.Channels[i].Memory.ChannelSettings = cs[i];
          }
        }
        _cs = cs;
      }
      else
      {
        if (cr.Length > 0)
        {
          _model.Channels[Channel].Memory.LearnCurve = cr[0];
        }

        if (cs.Length > 0)
        {
          _model.Channels[Channel].Memory.ChannelSettings = cs[0];
        }
      }

      if (cs.Length > 0)
      {
        // The controls show the first loaded entry, whichever channel is current.
        LoadValues(cs[0]);
      }

      IsModifiedByFile = true;

      if (oneChanOnly)
      {
        AddRemoveTabPages(cs.Length);
      }
      // A null registry path and an empty local path mark that no profile file backs this channel.
      _model.Channels[Channel].Registry.ProfilePath = null; // used as a flag that a file is loaded. Set to null since we are loading defaults
      _chanProfPath[Channel] = ""; // keep all links updated
      (_san.Controller as SignatureAnalysisController).IsUserModified = false;
      (_lrn.Controller as LearnParametersController).IsUserModified = false;
      (_cap.Controller as SignatureCaptureController).IsUserModified = false;
      (_adv.Controller as SignatureAdvancedController).IsUserModified = false;
      (_sen.Controller as SensorSettingsController).IsUserModified = false;
      (_ref.Controller as MultiReferenceController).IsUserModified = false;
      CfmMessages.SettingsLoaded();
    }

    /// <summary>
    /// Handles displaying the import and export forms
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnImportExport(object sender, EventArgs e)
    {
      // The profile dialog returns no result that this form uses.
      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      using (ProfileSelectionForm form = new ProfileSelectionForm(this, ".settings", ProfileMode.Advanced))
      {
        // refactor with the event controller. Inform the main form that we want to show a dialog.
        // cleaner and less dependencies??
        form.ShowDialog();
      }
    }

    /// <summary>
    /// Copies the shown channel's settings onto every other channel in _cs; the device is only
    /// written on Apply.
    /// </summary>
    private void OnSetAllChannels(object sender, EventArgs e)
    {
      // Does nothing before any channel has been shown.
      int index = _previousIndex;
      if ((index < 0) || (index >= _cs.Length))
      {
        return;
      }

      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      // No is the default button.
      if (MessageBox.Show(Program.RM.GetString("msg_SetAllChannels"), "ForceView3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        // Commits the shown channel's edits so they are included in the copy.
        UpdateValues(_cs[index]);

        // PDM27541 - 64-bit integer bug fix
        IChannelSettings set = _cs[index].Clone();
        for (ushort i = 0; i < _cs.Length; i++)
        {
          if (i == index)
          { continue; }

          // Only the properties listed are copied; anything else, such as the channel number,
          // stays per channel.
          _cs[i].AlignmentHeight = set.AlignmentHeight;
          _cs[i].AlignmentSlope = set.AlignmentSlope;
          _cs[i].ART_Recalc_Limit = set.ART_Recalc_Limit;
          _cs[i].ATR_Rate = set.ATR_Rate;

          _cs[i].Cda_L_CompFact_R1 = set.Cda_L_CompFact_R1;
          _cs[i].Cda_L_CompFact_R2 = set.Cda_L_CompFact_R2;
          _cs[i].Cda_L_CompFact_R3 = set.Cda_L_CompFact_R3;
          _cs[i].Cda_L_Weight_R1 = set.Cda_L_Weight_R1;
          _cs[i].Cda_L_Weight_R2 = set.Cda_L_Weight_R2;
          _cs[i].Cda_L_Weight_R3 = set.Cda_L_Weight_R3;
          _cs[i].CMM_Enabled = set.CMM_Enabled;

          _cs[i].CMM_Weight_R1 = set.CMM_Weight_R1;
          _cs[i].CMM_Weight_R2 = set.CMM_Weight_R2;
          _cs[i].CMM_Weight_R3 = set.CMM_Weight_R3;
          _cs[i].Enabled = set.Enabled;
          _cs[i].Err_Priority_Lim = set.Err_Priority_Lim;
          _cs[i].Err_Priority_Val = set.Err_Priority_Val;
          _cs[i].InputScaleRange = set.InputScaleRange;
          _cs[i].InputScaleUnits = set.InputScaleUnits;

          _cs[i].LearnCyclesMax = set.LearnCyclesMax;
          _cs[i].LearnCyclesMin = set.LearnCyclesMin;
          _cs[i].LearnGain = set.LearnGain;
          _cs[i].LearnTolerance = set.LearnTolerance;
          _cs[i].MaxProcDev = set.MaxProcDev;
          _cs[i].Mode = set.Mode;
          _cs[i].MultiRefChannels = set.MultiRefChannels;
          _cs[i].MultiRefMode = set.MultiRefMode;
          _cs[i].OutputScaleRange = set.OutputScaleRange;
          _cs[i].OutputScaleUnits = set.OutputScaleUnits;
          _cs[i].ScaleRange = set.ScaleRange;
          _cs[i].ScaleRangeUnits = set.ScaleRangeUnits;
          _cs[i].ScalingMode = set.ScalingMode;
          _cs[i].SensorMode = set.SensorMode;
          _cs[i].SensorRange = set.SensorRange;
          _cs[i].SensorUnits = set.SensorUnits;

          _cs[i].SigmaAnaEnabled = set.SigmaAnaEnabled;
          _cs[i].TolGcdaLimit = set.TolGcdaLimit;
          _cs[i].TolSigMinTol = set.TolSigMinTol;
          _cs[i].TolSSigmaLimit = set.TolSSigmaLimit;
          _cs[i].TrigDurationTime = set.TrigDurationTime;
          _cs[i].TrigIntFilter = set.TrigIntFilter;
          _cs[i].TrigIntStartLevel = set.TrigIntStartLevel;
          _cs[i].TrigPreTrigTime = set.TrigPreTrigTime;
          _cs[i].VRegion1 = set.VRegion1;
          _cs[i].VRegion2 = set.VRegion2;
          _cs[i].VRegion3 = set.VRegion3;
          _cs[i].VRegion4 = set.VRegion4;
          // Reloading each target leaves the controls holding the last copied channel, whose
          // listed values match the source.
          LoadValues(_cs[i]);
        }
      }
    }

    /// <summary>
    /// Saves all channels as the new defaults file, without learn curves.
    /// </summary>
    private void OnSaveDefaults(object sender, EventArgs e)
    {
      if (!Program.CheckAuthorization(Program.User.Configuration, false))
      { return; }

      if (!_model.Connected)
      {
        CfmMessages.NoConnection();
        return;
      }

      string title = Program.RM.GetString("set_SaveConfig");
      if (MessageBox.Show(Program.RM.GetString("msg_SaveDefaultAnalysis"), title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
      {
        return;
      }

      int index = _previousIndex;
      if ((index < 0) || (index >= _cs.Length))
      {
        index = 0;
      }

      // With an empty _cs there is nothing to commit.
      if (_cs.Length != 0)
      {
        UpdateValues(_cs[index]);
      }
      Program.CreatePresetFolder();
      if (CfmFiles.SaveSettings(Program.DefaultAnalysisFile, _model.ProductID, null, _cs, _ds, new VersionInfo()))
      {
        CfmMessages.SettingsSaved();
      }
      else
      {
        CfmMessages.FileSaveError();
      }
    }

    /// <summary>
    /// Handles the firendly settings file
    /// Firendly Settings File should have the format:
    /// Version Information   Version Information
    /// Model Part Number   Signature Analysis
    /// Serial Number   Mode
    /// Product ID    Signature Units
    /// Firmware Version    Multi-Reference Mode
    /// Software Version    Multi-Reference
    /// Protocol Version    Signature Cap Response
    ///           Signature Capture
    /// Overview    Trigger Settings
    /// Selected Settings Profile Perform Correction 
    /// Mode    Auto-adjust
    /// Range     Device I/O Settings
    /// Ranged Units    Input Mode
    /// Units     Input Range
    ///     Output Mode
    /// Signature Learning    Output Range
    /// Mode          Loop Control 
    /// Tolerance     Loop Mode
    /// Cycles     Transmit Rate
    /// Percent Gain      Receive Rate
    ///      S Sigma
    /// Header     
    /// 1 3.4.4.1  
    /// 2 3.5.1.0  
    /// 3 3.2.0.0  
    /// 4 3.1.4.0  
    ///         
    /// Overview     
    /// PositionNull #5-25mmL   
    /// On    
    /// In    
    /// DC 0-10 V    
    ///     
    /// Signature Learning     
    /// Loose - Early morning      0.30%  
    /// On     
    /// 5 1-2    
    /// 20 Kgf       
    ///    
    /// Signature Analysis      
    /// Sigma/PPC       Signature Capture   
    /// DC Range 1      20 Kgf     
    /// On      0.00%   
    /// Off     0   
    /// 3     
    ///     
    /// Multi-Reference      Trigger Settings  
    /// Off       25% 
    ///        0.00    
    ///       1.59%  
    ///     
    /// Perform Correction     Device I/O Settings  
    /// On       DC0-10 V 
    ///      DC 0-10 V  
    /// Display  Button Only      DC 0-10 V 
    /// Bypass          DC 0-10 V 
    /// Reset          
    ///    
    /// Loop Control     
    /// Enabled     
    /// Tension     
    /// 100      
    /// 100     
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSaveFriendlyFormat(object sender, EventArgs e)
    {
      // Exports only the current channel to CSV.
      bool result = false;
      try
      {
        if (_model.Memory.DeviceSettings != null)
        {
          if (_model.Memory.DeviceSettings.HardwareChannels > 1 && _cs.Length > 1)
          {
            string title = Program.RM.GetString("set_SaveConfig");
            string msg = Program.RM.GetString("msg_SaveConfigSetting");
            msg = string.Format("{0} {1}", msg, _previousIndex + 1);
            if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
              return;
            }
          }
        }


        // Default folder is Temp under the system directory; CreateDirectory does nothing if it
        // exists.
        Program.SaveFileDialog.DefaultExt = "csv";
        Program.SaveFileDialog.AddExtension = true;
        string sysDirPath;
        CfmFiles.GetSystemDirectory(out sysDirPath);
        string tempDir = Path.Combine(sysDirPath, "Temp");
        Directory.CreateDirectory(tempDir);
        Program.SaveFileDialog.InitialDirectory = tempDir;
        if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
        {
          result = true;
          string path = Program.SaveFileDialog.FileName;
          // Without a loaded file, version info is built from the device settings and this fixed
          // software version.
          if (_cfmSettings.VersionInfo == null && _ds != null)
          {
            _cfmSettings.VersionInfo = new VersionInfo();
            _cfmSettings.VersionInfo.FirmwareVer = _ds.Firmware;
            _cfmSettings.VersionInfo.SoftwareVer = "3.4.4.1";
            _cfmSettings.VersionInfo.ProductID = _ds.ProductID.ToString();
            _cfmSettings.VersionInfo.ProtocolVer = _ds.ProtocolVersion.ToString();
          }

          // _cfmSettings.ChannelSettings is _cs itself, so UpdateValues below commits the edits
          // into _cs as well.
          _cfmSettings.DeviceSettings = _ds;
          _cfmSettings.ChannelSettings = _cs;
          int index = _previousIndex;
          if ((index < 0) || (index >= _cs.Length))
          {
            index = 0;
          }

          UpdateValues(_cfmSettings.ChannelSettings[index]);

          IChannelSettings cs = _cfmSettings.ChannelSettings[index];

          Exception error;
          CfmFiles.SaveToFriendlyFormat(path, "CFM Channel Settings", "3.4.4.1", string.Empty,
            _cfmSettings.VersionInfo, null, cs, null, _cfmSettings.DeviceSettings,
            null, null, null, null, null, _cfmSettings.OrgFilePath, out error);

          // Failures come back either through error or as an exception caught below.
          if (error != null)
          {
            result = false;
            CfmMessages.ExceptionError(error, "ExportSettings");
          }
        }
      }
      catch (Exception ex)
      {
        CfmMessages.ExceptionError(ex, "ExportSettings");
      }
      // The success message needs an accepted file dialog.
      if (result == true)
      {
        CfmMessages.SettingsSaved();
      }
    }
    #endregion
  }
}
