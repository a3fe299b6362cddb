/*
 * Drives a debug form that sends raw two-character commands with a twenty-character payload to the
 * CFM device on a chosen channel. The constructor binds the form's controls and selects the
 * channel. It then wires the handlers and fills the command list from a text file. Picking a list
 * entry fills the command box, and typing enables Send only while the model is connected. Send
 * pads and trims both fields, calls the model, and appends the outgoing line and its result to a
 * history box that can't be typed into.
 */
namespace Talrenix.Cfm.Controller
{
  using System;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;
  using Library;
  using Protocol;
  using Utilities;

  //====================================================================
  // Name:        CfmCommandController.cs
  // Description: This class is used to handle the Send command form.
  //====================================================================
  /// <summary>
  /// This class is used to handle the Send command form.
  /// </summary>
  //--------------------------------------------------------------------
  public class CfmCommandController
  {
    #region Private Members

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
    /// Read from the application's startup folder; each line of this file becomes one entry of
    /// _lstCommands.
    /// </summary>
    private string _defaultCmdIniFile = Application.StartupPath + @"\debugcmds.ini";
    private Form _parent;
    private CfmDeviceModel _model;
    private string _defaultProfilePath;
    private int _channelNum;

    #endregion Private Members

    #region Constructors

    /// <summary>
    /// Constructor for the Debug command default view.
    /// </summary>
    /// <param name="parent">The form.</param>
    /// <param name="model">Device model.</param>
    /// <param name="chanNumber">CFM parameter to select the option button.</param>
    public CfmCommandController(Form parent, CfmDeviceModel model, int chanNumber)
    {
      _model = model;
      _parent = parent;
      _channelNum = chanNumber;
      // The control fields are dereferenced right after this call, so it must run before any
      // handler is wired.
      ReflectionCache.SetFields(this, parent);

      SelectChannelOptionButton(chanNumber);

      this._txtCmd.TextChanged += new EventHandler(OnCommandTextChanged);

      // For channels 2 to 4 this only clears button 1, which keeps the choice made above.
      _radChan1.Checked = (_channelNum == 1);
      _cmdSend.Click += new EventHandler(OnSend);
      this._txtHistory.KeyDown += new KeyEventHandler(this.OnHistory_KeyDown);
      this._txtPayload.KeyDown += new KeyEventHandler(this.OnPayload_KeyDown);
      this._lstCommands.SelectedIndexChanged += new EventHandler(this.OnListCommands_SelectedIndexChanged);

      this.LoadDebugCmdFile();
    }

    #endregion Constructors

    #region Private Methods

    /// <summary>
    /// Values outside 1 to 4 leave every radio button as it was.
    /// </summary>
    private void SelectChannelOptionButton(int chanNumber)
    {
      switch (chanNumber)
      {
        case 1:
          this._radChan1.Checked = true;
          break;

        case 2:
          this._radChan2.Checked = true;
          break;

        case 3:
          this._radChan3.Checked = true;
          break;

        case 4:
          this._radChan4.Checked = true;
          break;
      }
    }

    /// <summary>
    /// Falls back to channel 1 when buttons 2 to 4 are unchecked, even if button 1 is unchecked
    /// too.
    /// </summary>
    private int GetChannelOptionSelected()
    {
      if (this._radChan2.Checked)
        return 2;

      if (this._radChan3.Checked)
        return 3;

      if (this._radChan4.Checked)
        return 4;
      else
        return 1;
    }

    private void OnListCommands_SelectedIndexChanged(object sender, EventArgs e)
    {
      ListBox listBox = sender as ListBox;
      if (listBox != null && listBox.SelectedItem != null)
      {
        string text = listBox.SelectedItem.ToString();
        // Only the first two characters become the command code, e.g. "0A Reset" gives "0A"; a
        // one-character line is taken whole.
        string item = text.Substring(0, Math.Min(2, text.Length));
        this._txtCmd.Text = item;
      }
    }

    /// <summary>
    /// Returns true only when the file exists and was read. A missing file leaves the list
    /// untouched and returns false; a read error shows a warning and returns false.
    /// </summary>
    private bool LoadDebugCmdFile()
    {
      try
      {
        if (File.Exists(_defaultCmdIniFile))
        {
          this._lstCommands.Items.Clear();
          using (StreamReader stream = new StreamReader(_defaultCmdIniFile))
          {
            string line;
            while ((line = stream.ReadLine()) != null)
            {
              this._lstCommands.Items.Add(line);
            }

            stream.Close();
            return true;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(
        ex.Message,
        "CFM Debug Command",
        MessageBoxButtons.OK,
        MessageBoxIcon.Warning);
      }

      return false;
    }

    private void OnPayload_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        this._cmdSend.PerformClick();
    }

    private void OnHistory_KeyDown(object sender, KeyEventArgs e)
    {
      // Swallows every key so the history box can't be typed into; only OnSend writes to it.
      e.SuppressKeyPress = true;
    }

    private void OnCommandTextChanged(object sender, EventArgs e)
    {
      TextBox tb = sender as TextBox;
      if (tb != null)
      {
        // Send is enabled only for a non-empty command while the model reports a connection.
        this._cmdSend.Enabled = tb.Text.Length > 0 && this._model.Connected;
      }
    }

    private void OnSend(object sender, EventArgs e)
    {
      // The connection is checked again here because it can drop after the button was enabled.
      if (!this._model.Connected)
      {
        MessageBox.Show(
            "Sorry, the CFM is no longer connected.",
            "CFM Debug Command",
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);
        this._cmdSend.Enabled = false;
        return;
      }

      ICfmCommand cmd = CfmCommand.Default;
      int chanNum = this.GetChannelOptionSelected();

      // The command is forced to exactly two characters, so "A" becomes "A0" and "ABC" becomes
      // "AB". The payload is forced to twenty the same way, so "12" gets eighteen '0' characters
      // appended.
      cmd.Command = this._txtCmd.Text.PadRight(2, '0').Substring(0, 2);
      cmd.Payload = this._txtPayload.Text.PadRight(20, '0').Substring(0, 20);

      DateTime now = DateTime.Now;
      StringBuilder b = new StringBuilder();
      b.Append(string.Format("OUT -> {0}", now.ToString("HH:mm:ss")));
      b.Append(string.Format(" -- {0} -- Sent ", cmd.ToString()));
      // The OUT line is left open here, and the result text appended after Send completes it, e.g.
      // "OUT -> 14:03:22 -- ... -- Sent OK".
      this._txtHistory.Text += b.ToString();

      CfmCommandResponse response;
      bool success = this._model.Send(cmd, out response, chanNum);

      b.Clear();
      string success_msg = success ? "OK" : "...no response";
      b.Append(success_msg);
      b.Append(Environment.NewLine);

      // The status line is added whenever a response object came back, whatever the success flag
      // says.
      if (response != null)
      {
        b.Append(string.Format("IN <- Status Code: {0}",
          response.Header.StatusMsgType));
        b.Append(Environment.NewLine);
      }

      this._txtHistory.Text += b.ToString();
    }

    #endregion Private Methods
  }
}
