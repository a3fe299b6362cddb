/*
 * Shows the QPM link settings read from a connected device and lets the user change them. On load,
 * a thread-pool task reads the settings from channel 0 and raises UpdateControls; OnUpdateControls
 * keeps that object in _linkSettings and fills the controls on the UI thread. Each setup button or
 * the checkbox changes one field of _linkSettings and clicks Apply, which copies the counter
 * target and writes the object on another worker thread. Settings returned by a write refresh the
 * controls the same way, and nothing can be edited until a first read has supplied _linkSettings.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace QpmToCfm.Interface {
  public partial class QpmTestForm : Form {
    /// <summary>
    /// Source of the protocol version, connection state and channels used for every read and write.
    /// </summary>
    private CfmDeviceModel _model;
    /// <summary>
    /// Null until the first read returns; the edit and apply handlers return early while it is
    /// null.
    /// </summary>
    private IQpmLinkControl _linkSettings;
    /// <summary>
    /// Raised from thread-pool threads with the settings object as sender and null event args.
    /// </summary>
    private event EventHandler UpdateControls;

    public QpmTestForm() {
    }

    /// <summary>
    /// The combo boxes get their enum items before any settings arrive, so SelectedItem can be set
    /// later.
    /// </summary>
    public QpmTestForm(CfmDeviceModel model) {
      // convert enums to list items
      InitializeComponent();
      EnumKeyReader.AddComboEnumItems(_cboFailReset, typeof(QPMFailReset));
      EnumKeyReader.AddComboEnumItems(_cboQpmMode, typeof(QPMMode));
      EnumKeyReader.AddComboEnumItems(_cboQpmState, typeof(QPMState));
      EnumKeyReader.AddComboEnumItems(_cboResetMethod, typeof(QPMResetMethod));
      _model = model;
      Load += OnQpmTestForm_Load;
    }

    private void OnUpdateControls(object sender, EventArgs e) {
      IQpmLinkControl settings = sender as IQpmLinkControl;

      // invoke back to the control owner thread
      if (settings != null) {
        _linkSettings = settings;
        try {
          // The caller runs on a thread-pool thread, so control updates are queued onto the form's
          // thread.
          BeginInvoke((MethodInvoker) (() => {
            _cboQpmMode.SelectedItem = settings.Mode;
            _cboQpmState.SelectedItem = settings.State;
            _cboFailReset.SelectedItem = settings.FailReset;
            _cboResetMethod.SelectedItem = settings.ResetMethod;
            _txtProdCntTarget.Text = settings.ProdCountTarget.ToString();
            _chkIncludeLearnCycles.Checked = settings.IncludeLearnCycles;
          }));
        } catch (InvalidOperationException) {
          // The form is closed or its window is gone, so there is nothing to show.
        }
      }
    }

    private void UpdateData() {
      int ui;
      // Non-numeric text leaves the target unchanged; a negative number wraps on the cast, so -1
      // becomes 4294967295.
      if (int.TryParse(_txtProdCntTarget.Text, out ui)) {
        _linkSettings.ProdCountTarget = (uint) ui;
      }
    }

    private void OnQpmTestForm_Load(object sender, EventArgs e) {
      Show();
      // if connected, enquire the current status of the device
      if (_model.Memory.DeviceSettings != null) {
        // Below protocol version 46 the form closes before any read is started.
        if (_model.Memory.DeviceSettings.ProtocolVersion < 46) {
          MessageBox.Show("This version of CFM does not support QPMLink control", "QPMLInk Control Panel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          Close();
          return;
        }

        // set up refresh event with closure
        UpdateControls += OnUpdateControls;
        ThreadPool.QueueUserWorkItem((g) => {
          // read linkSetup from device channel
          IQpmLinkControl settings;
          ProcessError err;
          // The error is not checked; a null result is ignored by OnUpdateControls, leaving the
          // form without settings.
          if (_model.Connected && _model.ChannelCount > 0) {
            settings = _model.Channels[0].ReadQpmLinkControl(out err);
            UpdateControls?.Invoke(settings, null);
          }
        });
      }
    }

    private void OnClose(object sender, EventArgs e) {
      Close();
    }

    private void OnApply(object sender, EventArgs e) {
      if (_linkSettings == null) {
        return;
      }
      // Only the counter target is taken from the controls; the other fields were already set by
      // the buttons.
      UpdateData();
      ThreadPool.QueueUserWorkItem((g) => {
        // write linkSetup to device channel
        IQpmLinkControl settings;
        ProcessError err;
        if (_model.Connected && _model.ChannelCount > 0) {
          // A null result leaves the controls showing the values from before the write.
          settings = _model.Channels[0].WriteQpmLinkControl(_linkSettings, out err);
          if (settings != null) {
            UpdateControls?.Invoke(settings, null);
          }
        }
      });
    }

    private void OnQpmSetupChanged(object sender, EventArgs e) {
      if (_linkSettings == null) {
        return;
      }
      Button b = sender as Button;
      if (b != null) {
        // The button's Tag picks the field; an unknown tag changes nothing but still triggers a
        // write.
        if (b.Tag.ToString().Equals("modeon")) _linkSettings.Mode = QPMMode.ON;
        else if (b.Tag.ToString().Equals("modeoff")) _linkSettings.Mode = QPMMode.OFF;
        else if (b.Tag.ToString().Equals("statenochange")) _linkSettings.State = QPMState.NoChange;
        else if (b.Tag.ToString().Equals("staterelease")) _linkSettings.State = QPMState.Release;
        else if (b.Tag.ToString().Equals("statelock")) _linkSettings.State = QPMState.Lock;
        else if (b.Tag.ToString().Equals("statemeasure")) _linkSettings.State = QPMState.Measure;
        else if (b.Tag.ToString().Equals("resetshutdown")) _linkSettings.FailReset = QPMFailReset.ResetShutdown;
        else if (b.Tag.ToString().Equals("resetnone")) _linkSettings.FailReset = QPMFailReset.None;
        else if (b.Tag.ToString().Equals("reseton")) _linkSettings.ResetMethod = QPMResetMethod.ON;
        else if (b.Tag.ToString().Equals("resetoff")) _linkSettings.ResetMethod = QPMResetMethod.OFF;
        _cmdApply.PerformClick();  // set to hardware
        return;
      }
      CheckBox c = sender as CheckBox;
      if (c != null) {
        // Both CheckedChanged and Click of the checkbox lead here.
        _linkSettings.IncludeLearnCycles = c.Checked;
        _cmdApply.PerformClick();  // set to hardware
        return;
      }
    }
  }
}
