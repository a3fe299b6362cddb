/*
 * Streams a text file of S-records to a device over a serial, TCP or USB link and reports what the
 * device then says about itself. OnProgram checks that the file exists, disables the buttons and
 * runs ProgramFile on a thread-pool thread. ProgramFile checks every non-blank line, opens the
 * link, and sends the start frame and the optional expert frame. It then sends each record and
 * finally reads the device settings to show the firmware string. Replies arrive through the
 * connection's receive event, which keeps only ACK and NAK bytes in a shared blocking queue that
 * Send empties before every attempt. Progress and the final message go back to the UI thread
 * through BeginInvoke.
 */
#region Namespaces.

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Autogen;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;

#endregion

namespace AutogenNET
{
	/// <summary>
	/// The firmware programmer: sends an S-record file to the device at the connection arguments.
	/// The start command (UG) puts the device into AutoGen mode, the expert command (UX) lets it
	/// take the boot code too, then each record goes as one line and the device answers ACK or NAK;
	/// after the end record the device runs the new firmware and reports its version.
	/// </summary>
	public class AutogenForm : Form
	{
		/// <summary>
		/// These are the only reply bytes kept; every other received byte is dropped by
		/// OnRawDataReceived.
		/// </summary>
		private const byte ACK = 0x06;
		private const byte NAK = 0x15;

		private readonly SettingsForm _settingsForm = new SettingsForm();
		/// <summary>
		/// Filled on the connection's receive side and read by Send on the worker thread.
		/// </summary>
		private readonly BlockingCollection<byte> _answers = new BlockingCollection<byte>();
		/// <summary>
		/// Null means no device is set, and the Program button stays disabled.
		/// </summary>
		private ConnectEventArgs _connectArgs;
		private TextBox _txtFile;
		private Button _btnBrowse;
		private Button _btnSettings;
		private Button _btnProgram;
		private Button _btnClose;
		private ProgressBar _progress;
		private Label _lblStatus;

		/// <summary>
		/// args as a program's command line: the first, when given, is the file to program.
		/// </summary>
		public AutogenForm(string[] args)
		{
			InitializeComponent();
			if (args != null && args.Length > 0)
				_txtFile.Text = args[0];
			// With no device at start, Program is disabled until a caller supplies arguments.
			SetConnectionArgs(null, null);
		}

		/// <summary>
		/// Where the device is (null: no device) and, when not null, the file to program.
		/// </summary>
		public void SetConnectionArgs(ConnectEventArgs args, string file)
		{
			_connectArgs = args;
			if (file != null)
				_txtFile.Text = file;
			_btnProgram.Enabled = args != null;
			_lblStatus.Text = args == null ? GetString("AG_NoDevice") : string.Format(GetString("AG_Device"), Describe(args));
		}

		private static string GetString(string key)
		{
			return CfmOps.RM.GetString(key);
		}

		private static string Describe(ConnectEventArgs args)
		{
			ConnectionInfo info = args.ConnectionInfo;
			switch (args.ConnectionType)
			{
				case ConnectionType.Ethernet:
					return info.IPAddress + ":" + info.TcpPort;
				case ConnectionType.Serial:
					return info.ComPort;
				default:
					// Covers USB and any other connection type.
					return info.UsbSerialNumber;
			}
		}

		/// <summary>
		/// Programs the file into the device with the programmer settings. Returns whether the
		/// device took it; message tells the user what happened.
		/// </summary>
		public bool ProgramFile(string file, out string message)
		{
			SettingsController settings = _settingsForm.Controller;
			List<string> lines = new List<string>();
			foreach (string line in File.ReadAllLines(file))
			{
				// Blank lines are skipped and not counted, so the reported record number is the
				// count of non-blank lines so far plus one. With a blank first line and a bad
				// third line, the message says 2.
				if (line.Trim().Length == 0)
					continue;
				try
				{
					SRecord.Parse(line);
				}
				catch (FormatException)
				{
					message = string.Format(GetString("AG_BadRecord"), lines.Count + 1);
					return false;
				}
				// Records are stored trimmed, so surrounding whitespace never reaches the device.
				lines.Add(line.Trim());
			}
			// The last kept record must be an end record; without one nothing is sent.
			if (lines.Count == 0 || !SRecord.Parse(lines[lines.Count - 1]).IsEnd)
			{
				message = GetString("AG_NoEndRecord");
				return false;
			}

			// Open returns null on any exception, including one from a missing argument.
			Connection c = Open(_connectArgs);
			if (c == null)
			{
				message = GetString("AG_ConnectFailed");
				return false;
			}
			// The using block disposes the link on every return below, including the early
			// failures.
			using (c)
			{
				c.SendTimeout = settings.SendTimeout;
				c.ReceiveTimeout = settings.ReceiveTimeout;
				// Subscribed before the first send so that no reply is missed.
				c.RawDataReceived += OnRawDataReceived;
				int errors = 0;

				// Program by address: the start command goes to the device number only.
				int address = settings.AddressEnable ? _connectArgs.ConnectionInfo.DeviceNumber : 0;
				byte[] start = Frame("UG", address);
				// With AutoPower the start frame must be acknowledged and is retried. Otherwise it
				// goes once, and after UgPause ms any reply is discarded.
				if (settings.AutoPower)
				{
					if (!Send(c, start, settings, ref errors))
					{
						message = GetString("AG_NoAnswer");
						return false;
					}
				}
				else
				{
					c.SendPacket(start);
					Thread.Sleep(settings.UgPause);
					Drain();
				}
				if (settings.ExpertMode && !Send(c, Frame("UX", address), settings, ref errors))
				{
					message = GetString("AG_NoAnswer");
					return false;
				}

				// Progress is reported before each record, so the bar counts records already
				// acknowledged.
				for (int i = 0; i < lines.Count; i++)
				{
					ReportProgress(i, lines.Count);
					// Each record goes as text ending in a carriage return. A record that runs out
					// of retries stops the run, and the message gives its 1-based number.
					if (!Send(c, CommOps.GetBytes(lines[i] + "\r"), settings, ref errors))
					{
						message = string.Format(GetString("AG_RecordFailed"), i + 1);
						return false;
					}
					// This pause follows every acknowledged record, including the end record.
					Thread.Sleep(settings.Pause);
				}
				ReportProgress(lines.Count, lines.Count);

				// The device now runs the new firmware and answers as usual.
				c.RawDataReceived -= OnRawDataReceived;
				c.BufferHandler = CommHandlers.BufferHandler;
				Instruction read = InstructionGenerator.ReadDeviceSettings();
				// The firmware shows "?" when the read fails or the tag is not device settings.
				// The run still returns true because every record was acknowledged.
				DeviceSettingsResponse ds = c.Process(read) == ProcessError.NoError ? read.Tag as DeviceSettingsResponse : null;
				message = string.Format(GetString("AG_Done"), ds == null ? "?" : ds.Settings.Firmware.Trim());
				// The count includes every NAK or timeout of the run, even those later retried
				// with success.
				if (settings.ShowErrors)
					message += Environment.NewLine + string.Format(GetString("AG_Errors"), errors);
				return true;
			}
		}

		/// <summary>
		/// Opens the link the arguments name; null when it cannot be opened.
		/// </summary>
		private static Connection Open(ConnectEventArgs args)
		{
			try
			{
				ConnectionInfo info = args.ConnectionInfo;
				switch (args.ConnectionType)
				{
					case ConnectionType.Ethernet:
						return ConnectionFactory.CreateTcpConnection(info.IPAddress, info.TcpPort);
					case ConnectionType.Serial:
						return ConnectionFactory.CreateSerialConnection(info.ComPort, info.BaudRate, SerialConnection.ReceiveMode.CrLf);
					default:
						return ConnectionFactory.CreateUsbConnection(info.UsbSerialNumber);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static byte[] Frame(string command, int address)
		{
			return CommOps.GetBytes(new CommandStructure(new MessageHeader(command, '1', '0', address), string.Empty).Message);
		}

		/// <summary>
		/// Sends data until the device answers ACK, at most 1 + ErrorRetry times; every NAK or
		/// missing answer counts as an error.
		/// </summary>
		private bool Send(Connection c, byte[] data, SettingsController settings, ref int errors)
		{
			// With ErrorRetry 2 the attempts are 0, 1 and 2, so up to three sends and up to three
			// errors. A negative value sends nothing and returns false.
			for (int attempt = 0; attempt <= settings.ErrorRetry; attempt++)
			{
				Drain();
				byte answer;
				// A disconnected link counts as a failed attempt without sending.
				if (c.Connected)
				{
					c.SendPacket(data);
					// A NAK or no byte within ReceiveTimeout ms fails the attempt.
					if (_answers.TryTake(out answer, settings.ReceiveTimeout) && answer == ACK)
						return true;
				}
				errors++;
			}
			return false;
		}

		/// <summary>
		/// Non-blocking: it removes stale replies so that an answer to an earlier send is not taken
		/// for the current one.
		/// </summary>
		private void Drain()
		{
			byte b;
			while (_answers.TryTake(out b))
			{
			}
		}

		private void OnRawDataReceived(object sender, BufferEventArgs e)
		{
			// Only the Count bytes from Offset belong to this event.
			for (int i = e.Offset; i < e.Offset + e.Count; i++)
			{
				if (e.Bytes[i] == ACK || e.Bytes[i] == NAK)
					_answers.Add(e.Bytes[i]);
			}
		}

		private void ReportProgress(int done, int total)
		{
			// Before the handle exists BeginInvoke cannot run, so such progress is dropped.
			if (!IsHandleCreated)
				return;
			BeginInvoke((MethodInvoker)(() =>
			{
				_progress.Maximum = total;
				_progress.Value = done;
				_lblStatus.Text = string.Format(GetString("AG_Programming"), done, total);
			}));
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = GetString("AG_FileFilter");
				if (dlg.ShowDialog(this) == DialogResult.OK)
					_txtFile.Text = dlg.FileName;
			}
		}

		private void OnSettings(object sender, EventArgs e)
		{
			_settingsForm.ShowDialog(this);
		}

		private void OnProgram(object sender, EventArgs e)
		{
			string file = _txtFile.Text;
			if (!File.Exists(file))
			{
				MessageBox.Show(this, GetString("AG_NoFile"), GetString("AG_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Close is disabled too, so the dialog cannot be dismissed or restarted mid-run.
			_btnProgram.Enabled = _btnBrowse.Enabled = _btnSettings.Enabled = _btnClose.Enabled = false;
			ThreadPool.QueueUserWorkItem(g =>
			{
				string message;
				bool ok = ProgramFile(file, out message);
				// Runs on the UI thread: it re-enables the buttons, then shows the message in the
				// label and in a box.
				BeginInvoke((MethodInvoker)(() =>
				{
					_btnProgram.Enabled = _btnBrowse.Enabled = _btnSettings.Enabled = _btnClose.Enabled = true;
					_lblStatus.Text = message;
					MessageBox.Show(this, message, GetString("AG_Title"), MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
				}));
			});
		}

		/// <summary>
		/// The settings dialog and the queue belong to this form and are disposed with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_settingsForm.Dispose();
				_answers.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Label lblFile = new Label();
			_txtFile = new TextBox();
			_btnBrowse = new Button();
			_btnSettings = new Button();
			_btnProgram = new Button();
			_btnClose = new Button();
			_progress = new ProgressBar();
			_lblStatus = new Label();
			SuspendLayout();

			lblFile.AutoSize = true;
			lblFile.Location = new Point(12, 15);
			lblFile.Text = GetString("AG_File");

			_txtFile.Location = new Point(12, 35);
			_txtFile.Size = new Size(330, 20);
			_txtFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			_btnBrowse.Location = new Point(350, 33);
			_btnBrowse.Size = new Size(90, 24);
			_btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_btnBrowse.Text = GetString("AG_Browse");
			_btnBrowse.Click += OnBrowse;

			_progress.Location = new Point(12, 70);
			_progress.Size = new Size(428, 20);
			_progress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			_lblStatus.Location = new Point(12, 98);
			_lblStatus.Size = new Size(428, 36);
			_lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			_btnSettings.Location = new Point(12, 145);
			_btnSettings.Size = new Size(100, 28);
			_btnSettings.Text = GetString("AG_Settings");
			_btnSettings.Click += OnSettings;

			_btnProgram.Location = new Point(234, 145);
			_btnProgram.Size = new Size(100, 28);
			_btnProgram.Text = GetString("AG_Program");
			_btnProgram.Click += OnProgram;

			_btnClose.DialogResult = DialogResult.Cancel;
			_btnClose.Location = new Point(340, 145);
			_btnClose.Size = new Size(100, 28);
			_btnClose.Text = GetString("AG_Close");

			CancelButton = _btnClose;
			ClientSize = new Size(452, 185);
			Controls.AddRange(new Control[] { lblFile, _txtFile, _btnBrowse, _progress, _lblStatus, _btnSettings, _btnProgram, _btnClose });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AutogenForm";
			Text = GetString("AG_Title");
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
