/*
 * Shows one measurement channel as a compact popup: a curve image, a tolerance bar with limit,
 * actual and peak readouts, a pass/fail face that flashes on each new result, the current profile
 * name and a sensor connection icon. The constructor subscribes to events of the channel and its
 * device model, then fills every display from what the channel already holds in memory; Dispose
 * removes the same subscriptions. Handlers that may run off the UI thread check InvokeRequired and
 * re-post themselves with BeginInvoke before touching controls. Side buttons start a learn, open
 * the configuration or profile dialog of the ChannelControl that owns the same channel, switch
 * back to the full window, or toggle the host form's border, with those choices kept in
 * Program.Settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.PcControls;
using Talrenix.Utilities;
using Talrenix.Cfm.Imaging;
using ForceView.Properties;

namespace ForceView {
  public class MiniView : UserControl, IPopupControl {
    private Talrenix.Cfm.Library.CfmChannel _channel;
    private MiniCurveImage     _miniCurve;
    /// <summary>
    /// Flips on every flash tick between white and _defaultColor; a complete run takes an even
    /// number of ticks, so it ends back at false.
    /// </summary>
    bool _flashToggle;
    /// <summary>
    /// Result color last chosen by UpdateEmoticon, restored when a flash run ends.
    /// </summary>
    Color _defaultColor;
    int _flashCount;
    /// <summary>
    /// Ticks counted in the current flash run; with FLASH_MAX 2 the count goes 0, 1, 2, 3 and the
    /// fourth tick stops the timer.
    /// </summary>
    private const int FLASH_MAX = 2;
    private bool _isOtherSize; /* Size is toggled */

    /// <summary>
    /// Set by OnConfig so the next ObjectParsedInvoked reads the part number from the model once
    /// and refreshes the profile title.
    /// </summary>
    private bool _pendingOnConfig;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button _btnLearn;
    private System.Windows.Forms.Button _btnConfig;
    private System.Windows.Forms.Label _lblTitle;
    private System.Windows.Forms.Panel _panCurve;
    private System.Windows.Forms.Button _btnProfile;
    private System.Windows.Forms.Button _btnHideBorder;
    private System.Windows.Forms.Panel _panButtons;
    private System.Windows.Forms.Panel _panHR;
    private System.Windows.Forms.Label _lblCdaL;
    private System.Windows.Forms.Label _lblTitleCdaL;
    private System.Windows.Forms.Panel _panHRTol;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.PictureBox _picFace;
    private System.Windows.Forms.Button _btnExpand;
    private System.Windows.Forms.Label _lblTitleCdaA;
    private System.Windows.Forms.Label _lblCdaA;
    private System.Windows.Forms.Label _lblProfile;
    private System.Windows.Forms.Label _lblTitlePeak;
    private System.Windows.Forms.Label _lblPeak;
    private System.Windows.Forms.PictureBox _picConnStatus;
    private System.Windows.Forms.Panel _panPartNo;

    public event System.EventHandler Expanded;
    public Talrenix.Cfm.Library.CfmChannel CfmChannel {
      get { return _channel; }
    }
    public MiniCurveImage MiniCurve {
      get { return _miniCurve; }
    }

    /// <summary>
    /// Background of the panel hosting the curve image, for callers that match it to their
    /// container.
    /// </summary>
    public Color ContainerBackColor {
      get { return _panCurve.BackColor; }
      set { _panCurve.BackColor = value; }
    }

    #region IPopupControl
    public void SetOpacity(double value) {
    }
    
    public bool IsOtherSize { get { return _isOtherSize; } }
    public UserControl Control { get { return this; } }
    public bool ButtonsVisible { 
      get { return false; }
      set {
      }
    }

    public void SetProfileName(string profName) {
    }
    public event System.EventHandler OtherSizeChanged;

    #endregion IPopupControl

    public void ShowLockButton(bool fShow) {
      _btnHideBorder.Visible = false;
    }

    private System.Windows.Forms.Timer _flashTimer = new System.Windows.Forms.Timer();

    /// <summary>
    /// InitializeComponent must run first because every step below uses the designer-created
    /// controls.
    /// </summary>
    public MiniView(Talrenix.Cfm.Library.CfmChannel channel) {
      InitializeComponent();
      this.Translate();
      _lblProfile.Paint += new PaintEventHandler(_lblProfile_Paint);

      _channel = channel;
      _channel.Disposed += new EventHandler(OnCfmChannelDisposed);
      // PartNameUpdated is attached only when the model supports the part manager;
      // PartNameStringUpdated is attached either way.
      if (_channel.CfmModel.IsCfmPartManagerSupported) {
        _channel.CfmModel.PartNameUpdated += new Talrenix.Cfm.Library.CfmDeviceModel.PartNameUpdate(OnPartNumberUpdated);
      }
      _channel.CfmModel.PartNameStringUpdated += new Talrenix.Cfm.Library.CfmDeviceModel.PartNameStringUpdate(OnPartNameStringUpdated);
      _channel.CfmModel.StatusPoll += new TypedEventHandler<PollStatus>(CfmModel_StatusPoll);
      _channel.ObjectParsedHappyFace +=new TypedEventHandler<object>(ObjectParsedHappyFace);
      _channel.ObjectParsedInvoked += new TypedEventHandler<object>(ObjectParsedInvoked);
      _channel.ObjectParsed += new TypedEventHandler<object>(ObjectParsed);

      // The curve image fills _panCurve, and a click on it goes to OnClick for the size toggle.
      _miniCurve = new MiniCurveImage(channel, true);
      _miniCurve.Dock = DockStyle.Fill;
      _miniCurve.Parent  = _panCurve;
      _miniCurve.Resize += new System.EventHandler(OnMiniCurveResize);
      _miniCurve.Click +=new EventHandler(OnClick);
      _lblTitle.Text = Program.NameOf(_channel);

      _miniCurve.BgPeakColor = Color.White;

      // Existing data is replayed as if just parsed: learn curve then run curve into the curve
      // image, stored device settings into the connection icon, and a null value into
      // ObjectParsedInvoked so it falls back to the run or learn curve for the face.
      OnObjectParsed(null, _channel.Memory.LearnCurve);
      OnObjectParsed(null, _channel.Memory.RunCurve);
      if (_channel.CfmModel.Memory.DeviceSettings != null) {
        ObjectParsed(null, _channel.CfmModel.Memory.DeviceSettings.Response);
      }
      ObjectParsedInvoked(null, null);
      HideTolerance(Program.Settings.HidePopupTolerances);

      ShowUserControls();

      // HidePopupBorder maps to None or SizableToolWindow, so the later FixedSingle test cannot
      // match here.
      if (Program.Settings.HidePopupBorder) {
        Program.Settings.PopupBorderStyle = FormBorderStyle.None;
      }
      else {
        Program.Settings.PopupBorderStyle = FormBorderStyle.SizableToolWindow;
      }
        
      if (Program.Settings.PopupBorderStyle == FormBorderStyle.FixedSingle) {
        Program.Settings.PopupBorderStyle = FormBorderStyle.None;
      }
      // Lock icon means borderless; open lock means the sizable tool window frame.
      if (Program.Settings.PopupBorderStyle != FormBorderStyle.SizableToolWindow) {
        _btnHideBorder.Image = Resources.Lock;
      }
      else {
        _btnHideBorder.Image = Resources.LockOpen;
      }

      _lblTitleCdaL.BackColor = Color.Transparent;
      _lblTitleCdaL.ForeColor = Color.Black;
      _panHR.BackColor = Color.White;
      _lblCdaL.ForeColor = Color.Black;
      _lblTitlePeak.BackColor = Color.Transparent;
      _lblTitlePeak.ForeColor = Color.Black;
      _lblPeak.BackColor = Color.Transparent;
      _lblPeak.ForeColor = Color.Black;
      
      // Display the current profile name and the connect/disconnect status
      String profileName = channel.CfmModel.GetCurrentPartNumber(channel.Number - 1);
      // The part number is looked up with Number - 1, one below the channel number the event
      // handlers compare against; an empty result still shows the none text because
      // UpdatedProfileTitle checks for blank names.
      UpdatedProfileTitle(profileName, true);

      _flashTimer.Interval = 150;  // Change this to customize the flash rate (150 milliseconds)
      _flashTimer.Enabled = false;
      // UpdateEmoticon above may already have started the timer; a Forms timer delivers ticks
      // through the message loop, so attaching Tick here still catches the first one.
      _flashTimer.Tick += new EventHandler(this.OnFlashTimer_Tick);
    }

    private void OnFlashTimer_Tick(object sender, EventArgs e) {
      FlashFace();
    }

    /// <summary>
    /// Trace from count 0: white (count 1), result color (2), white (3), then result color with 3
    /// &gt; 2, so the timer stops and the count resets; about 600 ms at the 150 ms interval.
    /// </summary>
    private void FlashFace() {
      _flashToggle = !_flashToggle;
      _picFace.BackColor = _flashToggle ? Color.White : _defaultColor;
      if (_flashCount > FLASH_MAX) {
        _picFace.BackColor = _defaultColor;
        _flashTimer.Stop();
        _flashCount = 0;
      } else {
        _flashCount++;
      }
    }

    /// <summary>
    /// Determines if buttons on popup is visible for the user.
    /// Buttons can be disabled in Options dialog.
    /// </summary>
    private void ShowUserControls() {
      _btnConfig.Visible = Program.User.ShowAnalysisBtn;
      _btnProfile.Visible = Program.User.ShowPartNoBtn;
      _btnLearn.Visible = Program.User.ShowLearnBtn;
      _btnExpand.Visible = Program.User.ShowPopupBtn;
    }

    /// <summary>
    /// Refreshes only the face, unlike ObjectParsedInvoked, and ignores values that are not curve
    /// responses.
    /// </summary>
    private void ObjectParsedHappyFace(object sender, object value) {
      var response = value as ICurveResponse;
      if (response != null) {
        UpdateEmoticon(response);
      }
    }

    /// <summary>
    /// Events are raised for every channel of the model, so only those for this channel number are
    /// applied.
    /// </summary>
    private void OnPartNameStringUpdated(string partNumber, int channel) {
      if (_channel.Number == channel) {
        UpdatedProfileTitle(partNumber);
      }
    }

    private void OnPartNumberUpdated(ICfmPartManager prt) {
      if (_channel.Number == prt.Response.Header.Channel) {
        // A ProfileIndex of 255 or a name containing "<NONE>" clears the channel's ProfileName;
        // index 255 also shows the title as disabled.
        _channel.ProfileName = prt.ProfileIndex != 255 && prt.ProfileName.IndexOf("<NONE>") == -1 ? prt.ProfileName.Trim() : "";
        UpdatedProfileTitle(prt.ProfileName, prt.ProfileIndex != 255);
      }
    }

    public void ShowExpandButton(bool show = true) {
      _btnExpand.Visible = show;
    }

    /// <summary>
    /// Re-posts itself to the UI thread when needed; a blank name or enabled false shows the
    /// localized none text and greys out the label.
    /// </summary>
    public void UpdatedProfileTitle(string profileName, bool enabled = true) {
      if (InvokeRequired) {
        this.BeginInvoke(((System.Windows.Forms.MethodInvoker) (() => UpdatedProfileTitle(profileName, enabled))));
      }
      else {
        string buttonText;
        bool connected = enabled && !String.IsNullOrWhiteSpace(profileName);
        if (!connected) {
          buttonText = Program.RM.GetString("status_CurrentProfileNone");
        }
        else {
          // Only the part before the first dot is shown, so "PART7.prof" is displayed as "PART7".
          var dot = profileName.IndexOf('.');
          if (dot != -1) {
            profileName = profileName.Substring(0, dot);
          }
          buttonText = string.Format("{0}", profileName);
        }
        _lblProfile.Text = buttonText;
        _lblProfile.Enabled = connected;
        _lblProfile.Invalidate();
      }
    }

    /// <summary>
    /// Fills the whole client area with a left-to-right gradient, white to logo blue when enabled
    /// or white to gray when disabled, then draws the text centered over it.
    /// </summary>
    private void _lblProfile_Paint(object sender, PaintEventArgs e) {
      var label = sender as Label;
      if (label != null) {
        var txt = label.Text;
        Color colorStart;
        Color colorEnd;
        Color textColor;
        if (label.Enabled) {
          colorStart = Color.White;
          colorEnd = Util.LogoBlue(255);
          textColor = Color.Black;        
        }
        else {
          colorStart = Color.White;
          colorEnd = Color.Gray;
          textColor = Color.Gray;
        }
        var rect = label.ClientRectangle;
        using (var brush = new LinearGradientBrush(rect, colorStart, colorEnd, 0F, false)) {
          e.Graphics.FillRectangle(brush, rect);
        }
        using (Brush pencil = new SolidBrush(textColor)) {
          e.Graphics.DrawString(label.Text, label.Font, pencil, rect, ImagingOps.MiddleCenter);
        }
      }
    }

    /// <summary>
    /// With no curve in the value it falls back to the stored run curve, then the learn curve, and
    /// returns without changes if neither exists.
    /// </summary>
    private void ObjectParsedInvoked(object sender, object value) {
      var response = value as ICurveResponse;
      if (response == null) {
        response = _channel.Memory.RunCurve;
        if (response == null) {
          response = _channel.Memory.LearnCurve;
          if (response == null) {
            return;
          }
        }
      }
      UpdateEmoticon(response);
      // Cleared before reading so the title refresh happens once per OnConfig call.
      if (_pendingOnConfig) {
        _pendingOnConfig = false;
        if (_channel.CfmModel.IsCfmPartManagerSupported) {
          String profileName = _channel.CfmModel.GetCurrentPartNumber(_channel.Number - 1);
          UpdatedProfileTitle(profileName, true);
        }
      }

      // Repainting the tolerance bar makes _panHRTol_Paint rebuild the bar and the CDA and peak
      // labels from the stored curve.
      if (_panHR.Visible) {
        _panHRTol.Invalidate();
      }
    }

    private void ObjectParsed(object sender, object value) {
      var response = value as DeviceSettingsResponse;
      // Settings with an undefined product ID leave the connection icon unchanged.
      if (response != null && response.Settings.ProductID != ProductId.Undefined) {
        UpdateStatus(response.Settings, _channel.Number);
      }
    }

    public void UpdateStatus(IDeviceSettings ds, int chanNum) {

      if (InvokeRequired) {
        BeginInvoke(((System.Windows.Forms.MethodInvoker) (() => UpdateStatus(ds, chanNum))));
      }
      else {
        // Channels map to bits from 1: for chanNum 3 the mask is 1 << 2 = 4, and StatusSensors 5
        // (binary 101) gives 5 & 4 = 4, so the sensor counts as connected.
        bool isSensorConnected = (((1 << (chanNum - 1)) & ds.StatusSensors) > 0);
        if (isSensorConnected) {
          _picConnStatus.Image = Resources.Connected;
          
        }
        else {
          _picConnStatus.Image = Resources.NotConnected;
        }
      }
    }

    private void Translate() {
    }

    /// <summary>
    /// Draws the two different faces and how they update
    /// </summary>
    /// <param name="response">
    /// Response contains information of pass / fail status of device
    /// </param>
    private void UpdateEmoticon(ICurveResponse response) {
      if(response != null) {
        // Mode is checked before TestResult, so out-of-tolerance, timed-out or too-weak curves
        // show red even if their TestResult is Pass.
        if(response.Mode == Mode.OutOfTol || response.Mode == Mode.TimedOut || response.Mode == Mode.TooWeak) {
          _picFace.Image     = Resources.FaceSad;
          _picFace.BackColor = Color.Red;
        }
        else if (response.TestResult == TestResult.Pass) {
          _picFace.Image     = Resources.FaceHappy;
          _picFace.BackColor = Color.Lime;
        }
        else if (response.TestResult == TestResult.Warning) {
          _picFace.Image     = Resources.FaceSad;
          _picFace.BackColor = Color.Orange;
        }
        else {
          _picFace.Image     = Resources.FaceSad;
          _picFace.BackColor = Color.Red;
        }

        // Stored so FlashFace can return to this color, then a flash run starts to signal the new
        // result.
        _defaultColor = _picFace.BackColor;
        _flashTimer.Start();
      }
    }

    private void CfmModel_StatusPoll(object sender, PollStatus value) {
      // All three overlays are removed first so at most one is attached; any other status leaves
      // the curve without an overlay.
      _miniCurve.Decorators -= CurveDecorators.DrawPollStatusConnectFail;
      _miniCurve.Decorators -= CurveDecorators.DrawPollStatusOffline;
      _miniCurve.Decorators -= CurveDecorators.DrawPollStatusPollFail;
      switch (value) {
        case PollStatus.ConnectFail:
          _miniCurve.Decorators += CurveDecorators.DrawPollStatusConnectFail;
          break;

        case PollStatus.Offline:
          _miniCurve.Decorators += CurveDecorators.DrawPollStatusOffline;
          break;

        case PollStatus.PollFail:
          _miniCurve.Decorators += CurveDecorators.DrawPollStatusPollFail;
          break;
      }

      // The repaint is marshalled to the curve's thread when the event arrives on another one.
      if (_miniCurve.InvokeRequired) {
        _miniCurve.BeginInvoke(((ThreadStart) (() => _miniCurve.Invalidate())));
      }
      else {
        _miniCurve.Invalidate();
      }
    }

    private void OnMiniCurveResize(object sender, System.EventArgs e) {
      _miniCurve.Invalidate();
      _panHRTol.Invalidate();
    }

    public override string ToString() {
      return _channel.ToString();
    }

    private void OnClick(object sender, EventArgs e) {
      // The size toggle only runs when the lock button is shown, the frame is the sizable tool
      // window and neither interop mode is active; listeners of OtherSizeChanged do the resizing.
      if (_btnHideBorder.Visible && Program.Settings.PopupBorderStyle == FormBorderStyle.SizableToolWindow) {
        if (!ForceViewRegistry.Interop && !ForceViewRegistry.Interop2) {
          _isOtherSize = !_isOtherSize;
          if (OtherSizeChanged != null) {
            OtherSizeChanged(this, null);
          }
          _miniCurve.Invalidate();
        }
      }
    }

    private void OnCfmChannelDisposed(object sender, System.EventArgs e) {
      Dispose();
    }

    /// <summary>
    /// In tray mode the main view is opened; otherwise the MDI parent is maximized, all popups are
    /// hidden, popup mode is switched off and saved, the active interop is told the popup closed,
    /// and Expanded is raised.
    /// </summary>
    private void OnExpand(object sender, System.EventArgs e) {
      if (Program.Settings.MinimizeToSystemTray) {
        Program.OpenForceView();
      }
      else {
        Program.MdiParent.WindowState = FormWindowState.Maximized;
        Program.MdiParent.BringToFront();
        Program.ShowAllPopups(false);
        Program.Settings.IsPopupModeEnabled = false;
        Program.Settings.Save();
        if(ForceViewRegistry.Interop) {
          Interop.TriggerEvent(Talrenix.Cfm.Interop.EventCode.PopupClosed);
        }
        else if (ForceViewRegistry.Interop2) {
          Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.PopupClosed, "");
        }

        if(Expanded != null) {
          Expanded(this, e);
        }
      }
    }

    /// <summary>
    /// Opens the configuration of each ChannelControl that shares this channel, setting
    /// _pendingOnConfig first so the title refreshes after the next parse.
    /// </summary>
    private void OnConfig(object sender, System.EventArgs e) {
      var channelControls = Program.GetAllChannelControls();
      foreach (var cc in channelControls) {
        if (cc.CfmChannel == _channel) {
          _pendingOnConfig = true;
          cc.DeviceForm.OnConfig(_channel);
        }
      }
    }

    /// <summary>
    /// Climbs parents until one has no parent and returns that as a Form; null when c has no parent
    /// or the top is not a Form.
    /// </summary>
    private Form GetParentForm(Control c) {
      if (c.Parent != null) {
        if (c.Parent.Parent == null) {
          return c.Parent as Form;
        }
        return GetParentForm(c.Parent);
      }
      return null;
    }

    private void OnLearn(object sender, System.EventArgs e) {
      // Under Interop2 a user without learn rights gets an AuthLearnFail event with a localized
      // message instead of the normal authorization check.
      if (!Program.User.Learn && ForceViewRegistry.Interop2) {
        Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthLearnFail, Program.RM.GetString("AuthNoLearn"));
        return;
      }

      if (Program.CheckAuthorization(Program.User.Learn)) {
        // Learn runs on a pool thread so the UI stays responsive; results come back through the
        // channel's parse events.
        ThreadPool.QueueUserWorkItem((a) => {
          _channel.Learn();
        });
      }
    }
    internal void OnObjectParsed(object sender, object obj) {
      _miniCurve.OnObjectParsed(sender, obj);
    }
    /// <summary>
    /// Only the first matching ChannelControl with a connected model is used, and the title changes
    /// only when the dialog returns OK.
    /// </summary>
    private void OnProfile(object sender, System.EventArgs e) {
      foreach (ChannelControl cc in Program.GetAllChannelControls()) {
        if (cc.CfmChannel == _channel && cc.CfmChannel.CfmModel.Connected) {
          var result = cc.DeviceForm.OnProfileLoad(_channel);
          if (result == DialogResult.OK) {
            UpdatedProfileTitle(cc.DeviceForm.TempProfileName, true);
          }
          break;
        }
      }
    }

    private void OnHideBorder(object sender, System.EventArgs e) {
      var form = GetParentForm(this);
      if (form != null) {
        // The outer size is kept so that changing the frame does not leave the popup at a
        // different size.
        var size = form.Size;
        if (Program.Settings.PopupBorderStyle != FormBorderStyle.None) {
          Program.Settings.PopupBorderStyle = FormBorderStyle.None;
          _btnHideBorder.Image = Resources.Lock;
        }
        else {
          Program.Settings.PopupBorderStyle = FormBorderStyle.SizableToolWindow;
          _btnHideBorder.Image = Resources.LockOpen;
        }
        
        form.FormBorderStyle = Program.Settings.PopupBorderStyle;
        
        form.Size = size;
      }
      // Saved even when no parent form was found.
      Program.Settings.Save();
    }
    
    /// <summary>
    /// Updates the Tolerance Panel with red, orange and green color codings.
    /// </summary>
    private void UpdateTolPanel(object sender, PaintEventArgs e, ICurveResponse response, IChannelSettings cs) {
      // Bar color follows TestResult: green for Pass, orange for Warning, red for anything else.
      var panel = sender as Panel;
      if (panel != null) {
        // Pens, Brushes and Colors
        var colorBlack = Color.Black;
        var colorTolRed = Color.Red;
        var colorTolGrn = Color.LimeGreen;
        var colorTolOrange = Color.Orange;
        var pen = new Pen(colorBlack, 2);
        SolidBrush brush;
        switch (response.TestResult) {
          case TestResult.Pass:
            brush = new SolidBrush(colorTolGrn);
            break;
          case TestResult.Warning:
            brush = new SolidBrush(colorTolOrange);
            break;
          default:
            brush = new SolidBrush(colorTolRed);
            break;
        }
        
        // Values
        var cdaValue = ((float)response.ActCda)/10f;
        var gcdaValue = ((float) cs.TolGcdaLimit)/10f;
        // The scale tops out 20 % above the limit, so a limit of 200.0 gives a range of 240.
        var maxRange = gcdaValue + (gcdaValue * 0.2f);

        // Updates the controls texts
        _lblCdaL.Text = String.Format("{0:F1}", gcdaValue);
        _lblCdaA.Text = String.Format("{0:F1}A", cdaValue);
        _lblPeak.Text = String.Format("{0} {1}", response.ActPeak, cs.SensorUnits);
      
        // Draws the lines and color codings
        var graph = e.Graphics;
        var height = (float) panel.Height;
        // Units per pixel: 240 over a 142-pixel panel is about 1.69.
        var yScale = maxRange/height;

        // The bar grows from the bottom, 180.0 / 1.69 ≈ 106 pixels high; the limit line sits at
        // 142 − 200.0 / 1.69 ≈ 23 and runs 20 pixels past the panel width.
        graph.FillRectangle(brush, 0, height - (cdaValue/yScale), panel.Width, cdaValue/yScale);
        graph.DrawLine(pen, 0, (int) (height - (gcdaValue/yScale)), panel.Width + 20, (int) (height - (gcdaValue/yScale)));
        graph.Dispose();
      }
    }

    /// <summary>
    /// Hides the HRTolerance Panel
    /// </summary>
    public void HideTolerance() {
      HideTolerance(true);
    }

    /// <summary>
    /// Determines if it is hidden or not
    /// </summary>
    /// <param name="hide">true to hide the panel</param>
    public void HideTolerance(bool hide) {
      _panHR.Visible = !hide;
    }

    /// <summary>
    /// Calls UpdateTolPanel method
    /// </summary>
    private void _panHRTol_Paint(object sender, PaintEventArgs e) {

      // Same fallback as the face: run curve, else learn curve, and nothing is drawn when both are
      // absent.
      var runCurve = _channel.Memory.RunCurve; // may be null
      var cs = _channel.Memory.ChannelSettings;
      if (runCurve == null) {
        runCurve = _channel.Memory.LearnCurve;
      }
      if(runCurve != null) {
        UpdateTolPanel(sender, e, runCurve, cs);
      }
    }

    /// <summary>
    /// Unsubscribes from the channel and disposes the components
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Each handler attached in the constructor is removed so the channel no longer calls into
      // this control; removing PartNameUpdated when it was never attached has no effect.
      _channel.Disposed -= new System.EventHandler(OnCfmChannelDisposed);
      _channel.CfmModel.PartNameUpdated -= OnPartNumberUpdated;
      _channel.CfmModel.PartNameStringUpdated -= OnPartNameStringUpdated;
      _channel.CfmModel.StatusPoll -= CfmModel_StatusPoll;
      _channel.ObjectParsedHappyFace -= ObjectParsedHappyFace;
      _channel.ObjectParsedInvoked -= ObjectParsedInvoked;
      _channel.ObjectParsed -= ObjectParsed;

      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The curve panel fills the space between a profile strip on top, a face strip at the bottom,
    /// and the tolerance panel and button column on the right; the lock button starts hidden, and
    /// the buttons and _panHRTol paint are wired here.
    /// </summary>
    private void InitializeComponent() {
      this._lblTitle = new System.Windows.Forms.Label();
      this._panCurve = new System.Windows.Forms.Panel();
      this._panButtons = new System.Windows.Forms.Panel();
      this._btnHideBorder = new System.Windows.Forms.Button();
      this._btnExpand = new System.Windows.Forms.Button();
      this._btnLearn = new System.Windows.Forms.Button();
      this._btnProfile = new System.Windows.Forms.Button();
      this._btnConfig = new System.Windows.Forms.Button();
      this._panHR = new System.Windows.Forms.Panel();
      this._lblTitlePeak = new System.Windows.Forms.Label();
      this._lblPeak = new System.Windows.Forms.Label();
      this._lblTitleCdaA = new System.Windows.Forms.Label();
      this._lblTitleCdaL = new System.Windows.Forms.Label();
      this._lblCdaL = new System.Windows.Forms.Label();
      this._panHRTol = new System.Windows.Forms.Panel();
      this._lblCdaA = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this._panPartNo = new System.Windows.Forms.Panel();
      this._lblProfile = new System.Windows.Forms.Label();
      this._picConnStatus = new System.Windows.Forms.PictureBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this._picFace = new System.Windows.Forms.PictureBox();
      this._panButtons.SuspendLayout();
      this._panHR.SuspendLayout();
      this.panel1.SuspendLayout();
      this._panPartNo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._picConnStatus)).BeginInit();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._picFace)).BeginInit();
      this.SuspendLayout();
      // 
      // _lblTitle
      // 
      this._lblTitle.AutoSize = true;
      this._lblTitle.Location = new System.Drawing.Point(3, 10);
      this._lblTitle.Name = "_lblTitle";
      this._lblTitle.Size = new System.Drawing.Size(0, 13);
      this._lblTitle.TabIndex = 2;
      // 
      // _panCurve
      // 
      this._panCurve.BackColor = System.Drawing.SystemColors.Control;
      this._panCurve.Dock = System.Windows.Forms.DockStyle.Fill;
      this._panCurve.Location = new System.Drawing.Point(0, 30);
      this._panCurve.Name = "_panCurve";
      this._panCurve.Size = new System.Drawing.Size(276, 199);
      this._panCurve.TabIndex = 1;
      // 
      // _panButtons
      // 
      this._panButtons.Controls.Add(this._btnHideBorder);
      this._panButtons.Controls.Add(this._btnExpand);
      this._panButtons.Controls.Add(this._btnLearn);
      this._panButtons.Controls.Add(this._btnProfile);
      this._panButtons.Controls.Add(this._btnConfig);
      this._panButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this._panButtons.Location = new System.Drawing.Point(384, 0);
      this._panButtons.Name = "_panButtons";
      this._panButtons.Size = new System.Drawing.Size(45, 279);
      this._panButtons.TabIndex = 7;
      // 
      // _btnHideBorder
      // 
      this._btnHideBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._btnHideBorder.FlatAppearance.BorderSize = 0;
      this._btnHideBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._btnHideBorder.Image = global::ForceView.Properties.Resources.Lock;
      this._btnHideBorder.Location = new System.Drawing.Point(3, 143);
      this._btnHideBorder.Name = "_btnHideBorder";
      this._btnHideBorder.Size = new System.Drawing.Size(38, 39);
      this._btnHideBorder.TabIndex = 4;
      this._btnHideBorder.UseVisualStyleBackColor = true;
      this._btnHideBorder.Visible = false;
      this._btnHideBorder.Click += new System.EventHandler(this.OnHideBorder);
      // 
      // _btnExpand
      // 
      this._btnExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btnExpand.FlatAppearance.BorderSize = 0;
      this._btnExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._btnExpand.Image = global::ForceView.Properties.Resources.SwitchToFull;
      this._btnExpand.Location = new System.Drawing.Point(3, 235);
      this._btnExpand.Name = "_btnExpand";
      this._btnExpand.Size = new System.Drawing.Size(38, 30);
      this._btnExpand.TabIndex = 0;
      this._btnExpand.UseVisualStyleBackColor = true;
      this._btnExpand.Click += new System.EventHandler(this.OnExpand);
      // 
      // _btnLearn
      // 
      this._btnLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._btnLearn.FlatAppearance.BorderSize = 0;
      this._btnLearn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._btnLearn.Image = global::ForceView.Properties.Resources.Chalkboardx32;
      this._btnLearn.Location = new System.Drawing.Point(3, 3);
      this._btnLearn.Name = "_btnLearn";
      this._btnLearn.Size = new System.Drawing.Size(38, 30);
      this._btnLearn.TabIndex = 0;
      this._btnLearn.UseVisualStyleBackColor = true;
      this._btnLearn.Click += new System.EventHandler(this.OnLearn);
      // 
      // _btnProfile
      // 
      this._btnProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._btnProfile.FlatAppearance.BorderSize = 0;
      this._btnProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._btnProfile.Image = global::ForceView.Properties.Resources.PartsFolderx32;
      this._btnProfile.Location = new System.Drawing.Point(3, 76);
      this._btnProfile.Name = "_btnProfile";
      this._btnProfile.Size = new System.Drawing.Size(38, 30);
      this._btnProfile.TabIndex = 2;
      this._btnProfile.UseVisualStyleBackColor = true;
      this._btnProfile.Click += new System.EventHandler(this.OnProfile);
      // 
      // _btnConfig
      // 
      this._btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._btnConfig.FlatAppearance.BorderSize = 0;
      this._btnConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._btnConfig.Image = global::ForceView.Properties.Resources.analysisx32;
      this._btnConfig.Location = new System.Drawing.Point(3, 39);
      this._btnConfig.Name = "_btnConfig";
      this._btnConfig.Size = new System.Drawing.Size(38, 30);
      this._btnConfig.TabIndex = 1;
      this._btnConfig.UseVisualStyleBackColor = true;
      this._btnConfig.Click += new System.EventHandler(this.OnConfig);
      // 
      // _panHR
      // 
      this._panHR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._panHR.Controls.Add(this._lblTitlePeak);
      this._panHR.Controls.Add(this._lblPeak);
      this._panHR.Controls.Add(this._lblTitleCdaA);
      this._panHR.Controls.Add(this._lblTitleCdaL);
      this._panHR.Controls.Add(this._lblCdaL);
      this._panHR.Controls.Add(this._panHRTol);
      this._panHR.Controls.Add(this._lblCdaA);
      this._panHR.Dock = System.Windows.Forms.DockStyle.Right;
      this._panHR.Location = new System.Drawing.Point(276, 30);
      this._panHR.Margin = new System.Windows.Forms.Padding(1);
      this._panHR.Name = "_panHR";
      this._panHR.Size = new System.Drawing.Size(108, 199);
      this._panHR.TabIndex = 1;
      // 
      // _lblTitlePeak
      // 
      this._lblTitlePeak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._lblTitlePeak.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblTitlePeak.Location = new System.Drawing.Point(6, 154);
      this._lblTitlePeak.Name = "_lblTitlePeak";
      this._lblTitlePeak.Size = new System.Drawing.Size(49, 14);
      this._lblTitlePeak.TabIndex = 9;
      this._lblTitlePeak.Text = "Peak";
      // 
      // _lblPeak
      // 
      this._lblPeak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._lblPeak.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblPeak.Location = new System.Drawing.Point(6, 168);
      this._lblPeak.Name = "_lblPeak";
      this._lblPeak.Size = new System.Drawing.Size(89, 20);
      this._lblPeak.TabIndex = 8;
      this._lblPeak.Text = "0.0A";
      // 
      // _lblTitleCdaA
      // 
      this._lblTitleCdaA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._lblTitleCdaA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblTitleCdaA.Location = new System.Drawing.Point(49, 81);
      this._lblTitleCdaA.Name = "_lblTitleCdaA";
      this._lblTitleCdaA.Size = new System.Drawing.Size(49, 14);
      this._lblTitleCdaA.TabIndex = 7;
      this._lblTitleCdaA.Text = "CDA-A";
      this._lblTitleCdaA.Visible = false;
      // 
      // _lblTitleCdaL
      // 
      this._lblTitleCdaL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._lblTitleCdaL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblTitleCdaL.Location = new System.Drawing.Point(49, 2);
      this._lblTitleCdaL.Name = "_lblTitleCdaL";
      this._lblTitleCdaL.Size = new System.Drawing.Size(49, 14);
      this._lblTitleCdaL.TabIndex = 4;
      this._lblTitleCdaL.Text = "CDA-L";
      // 
      // _lblCdaL
      // 
      this._lblCdaL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._lblCdaL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblCdaL.Location = new System.Drawing.Point(49, 16);
      this._lblCdaL.Name = "_lblCdaL";
      this._lblCdaL.Size = new System.Drawing.Size(46, 16);
      this._lblCdaL.TabIndex = 2;
      this._lblCdaL.Text = "250.0";
      // 
      // _panHRTol
      // 
      this._panHRTol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this._panHRTol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._panHRTol.Location = new System.Drawing.Point(6, 9);
      this._panHRTol.Name = "_panHRTol";
      this._panHRTol.Size = new System.Drawing.Size(37, 142);
      this._panHRTol.TabIndex = 5;
      this._panHRTol.Paint += new System.Windows.Forms.PaintEventHandler(this._panHRTol_Paint);
      // 
      // _lblCdaA
      // 
      this._lblCdaA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._lblCdaA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblCdaA.Location = new System.Drawing.Point(48, 9);
      this._lblCdaA.Name = "_lblCdaA";
      this._lblCdaA.Size = new System.Drawing.Size(54, 142);
      this._lblCdaA.TabIndex = 6;
      this._lblCdaA.Text = "0.0A";
      this._lblCdaA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this._panCurve);
      this.panel1.Controls.Add(this._panHR);
      this.panel1.Controls.Add(this._panPartNo);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Controls.Add(this._panButtons);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(429, 279);
      this.panel1.TabIndex = 9;
      // 
      // _panPartNo
      // 
      this._panPartNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._panPartNo.Controls.Add(this._lblProfile);
      this._panPartNo.Controls.Add(this._picConnStatus);
      this._panPartNo.Dock = System.Windows.Forms.DockStyle.Top;
      this._panPartNo.Location = new System.Drawing.Point(0, 0);
      this._panPartNo.Name = "_panPartNo";
      this._panPartNo.Size = new System.Drawing.Size(384, 30);
      this._panPartNo.TabIndex = 8;
      // 
      // _lblProfile
      // 
      this._lblProfile.Dock = System.Windows.Forms.DockStyle.Fill;
      this._lblProfile.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblProfile.Location = new System.Drawing.Point(0, 0);
      this._lblProfile.Name = "_lblProfile";
      this._lblProfile.Padding = new System.Windows.Forms.Padding(10);
      this._lblProfile.Size = new System.Drawing.Size(349, 28);
      this._lblProfile.TabIndex = 3;
      // 
      // _picConnStatus
      // 
      this._picConnStatus.Dock = System.Windows.Forms.DockStyle.Right;
      this._picConnStatus.Image = global::ForceView.Properties.Resources.NotConnected;
      this._picConnStatus.Location = new System.Drawing.Point(349, 0);
      this._picConnStatus.Name = "_picConnStatus";
      this._picConnStatus.Size = new System.Drawing.Size(33, 28);
      this._picConnStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this._picConnStatus.TabIndex = 8;
      this._picConnStatus.TabStop = false;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this._picFace);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(0, 229);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(384, 50);
      this.panel2.TabIndex = 2;
      // 
      // _picFace
      // 
      this._picFace.BackColor = System.Drawing.Color.Lime;
      this._picFace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._picFace.Dock = System.Windows.Forms.DockStyle.Fill;
      this._picFace.Image = global::ForceView.Properties.Resources.FaceHappy;
      this._picFace.Location = new System.Drawing.Point(0, 0);
      this._picFace.Name = "_picFace";
      this._picFace.Size = new System.Drawing.Size(384, 50);
      this._picFace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this._picFace.TabIndex = 1;
      this._picFace.TabStop = false;
      // 
      // MiniView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this._lblTitle);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "MiniView";
      this.Size = new System.Drawing.Size(429, 279);
      this._panButtons.ResumeLayout(false);
      this._panHR.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this._panPartNo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._picConnStatus)).EndInit();
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._picFace)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private enum TrendType {
      HR
    }
  }
}
