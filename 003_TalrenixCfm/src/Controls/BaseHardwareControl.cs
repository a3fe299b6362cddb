/*
 * A Windows Forms control that shows a device's sensor, output and input states as numbered round
 * lights, along with per-channel gain labels and a small flashing indicator. StartPolling stops
 * the model's connection polling and starts a thread that sends a read-device-settings instruction
 * every PollInterval milliseconds. Replies arrive through the connection's ObjectParsed event and
 * are passed to the UI thread with BeginInvoke. StopPolling clears the model's Polling flag, which
 * ends the thread's loop, detaches the handler, sends the instruction built with "0" and restarts
 * connection polling.
 */
#region Using Directives

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace Talrenix.Cfm.Controls
{
	public class BaseHardwareControl : Control, ITranslatable
	{
		#region Methods (public)

		#region ITranslatable Members

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			_lblInputs.Text = resources.GetString("HC_Inputs", culture);
			_lblOutputs.Text = resources.GetString("HC_Outputs", culture);
			_lblSensors.Text = resources.GetString("HC_Sensors", culture);
		}

		#endregion

		/// <summary>
		/// Clearing Polling first lets IOPoller leave its loop on its next check, and the handler
		/// is detached before the final packet so that packet's reply no longer reaches the lights.
		/// </summary>
		public void StopPolling()
		{
			_model.Polling = false;
			if (_model.Connection != null)
			{
				_model.Connection.ObjectParsed -= OnObjectParsed;
				_pollInstruction = InstructionGenerator.ReadDeviceSettings("0");
				if (_model.Connected) _model.Connection.SendPacket(_pollInstruction.Command);
			}
			_model.StartConnPolling();
		}

		public void StartPolling()
		{
			// Returning when already polling stops a second call from starting a second poller
			// thread.
			if (!_model.Connected || _model.Polling) return;
			_model.StopConnPolling();
			_model.Polling = true;
			// Removing before adding keeps exactly one subscription, even if an earlier
			// StopPolling found Connection null and never detached it.
			_model.Connection.ObjectParsed -= OnObjectParsed;
			_model.Connection.ObjectParsed += OnObjectParsed;
			_pollInstruction = InstructionGenerator.ReadDeviceSettings("1");
			new Thread(IOPoller) { Name = "BaseHardwareControl.IOPoller" }.Start();
		}

		#endregion

		#region Methods (protected)

		/// <summary>
		/// Expects the constructor to have filled the light and gain-label arrays already; lights
		/// sit 27 pixels apart in rows at y=22 (sensors), y=74 (outputs) and y=127 (inputs).
		/// </summary>
		protected virtual void InitializeComponent()
		{
			_lblSensors = new Label();
			_lblOutputs = new Label();
			_lblInputs = new Label();
			SuspendLayout();

			// 
			// _lblSensors
			// 
			_lblSensors.Font = new Font(@"Tahoma", 8F, FontStyle.Regular);
			_lblSensors.Location = new Point(3, 4);
			_lblSensors.Name = "_lblSensors";
			_lblSensors.Size = new Size(100, 20);
			_lblSensors.Text = @"Sensors:";

			// 
			// _lblOutputs
			// 
			_lblOutputs.Font = new Font(@"Tahoma", 8F, FontStyle.Regular);
			_lblOutputs.Location = new Point(3, 54);
			_lblOutputs.Name = "_lblOutputs";
			_lblOutputs.Size = new Size(100, 20);
			_lblOutputs.Text = @"Outputs:";

			// 
			// _lblInputs
			// 
			_lblInputs.Font = new Font(@"Tahoma", 8F, FontStyle.Regular);
			_lblInputs.Location = new Point(3, 107);
			_lblInputs.Name = "_lblInputs";
			_lblInputs.Size = new Size(100, 20);
			_lblInputs.Text = @"Inputs:";

			// 
			// _lblGain
			// 
			_lblGain[0].Location = new Point(3, 170);
			_lblGain[1].Location = new Point(3, 190);
			_lblGain[2].Location = new Point(3, 210);
			_lblGain[3].Location = new Point(3, 230);

			// 
			// _inputs
			// 
			_inputs[0].Location = new Point(11, 127);
			_inputs[0].Name = "_inputs[0]";
			_inputs[0].Size = new Size(25, 25);

			_inputs[1].Location = new Point(38, 127);
			_inputs[1].Name = "_inputs[1]";
			_inputs[1].Size = new Size(25, 25);

			_inputs[2].Location = new Point(65, 127);
			_inputs[2].Name = "_inputs[2]";
			_inputs[2].Size = new Size(25, 25);

			_inputs[3].Location = new Point(92, 127);
			_inputs[3].Name = "_inputs[3]";
			_inputs[3].Size = new Size(25, 25);

			_inputs[4].Location = new Point(119, 127);
			_inputs[4].Name = "_inputs[4]";
			_inputs[4].Size = new Size(25, 25);

			_inputs[5].Location = new Point(146, 127);
			_inputs[5].Name = "_inputs[5]";
			_inputs[5].Size = new Size(25, 25);

			// 
			// _outputs
			// 
			_outputs[0].Location = new Point(11, 74);
			_outputs[0].Name = "_outputs[0]";
			_outputs[0].Size = new Size(25, 25);

			_outputs[1].Location = new Point(38, 74);
			_outputs[1].Name = "_outputs[1]";
			_outputs[1].Size = new Size(25, 25);

			_outputs[2].Location = new Point(65, 74);
			_outputs[2].Name = "_outputs[2]";
			_outputs[2].Size = new Size(25, 25);

			_outputs[3].Location = new Point(92, 74);
			_outputs[3].Name = "_outputs[3]";
			_outputs[3].Size = new Size(25, 25);

			_outputs[4].Location = new Point(119, 74);
			_outputs[4].Name = "_outputs[4]";
			_outputs[4].Size = new Size(25, 25);

			_outputs[5].Location = new Point(146, 74);
			_outputs[5].Name = "_outputs[5]";
			_outputs[5].Size = new Size(25, 25);

			// 
			// _sensors
			// 
			_sensors[0].Location = new Point(11, 22);
			_sensors[0].Name = "_sensors[0]";
			_sensors[0].Size = new Size(25, 25);

			_sensors[1].Location = new Point(38, 22);
			_sensors[1].Name = "_sensors[1]";
			_sensors[1].Size = new Size(25, 25);

			_sensors[2].Location = new Point(65, 22);
			_sensors[2].Name = "_sensors[2]";
			_sensors[2].Size = new Size(25, 25);

			_sensors[3].Location = new Point(92, 22);
			_sensors[3].Name = "_sensors[3]";
			_sensors[3].Size = new Size(25, 25);

			// 
			// HardwareUC
			// 
			Controls.Add(_sensors[2]);
			Controls.Add(_sensors[3]);

			Controls.Add(_inputs[5]);
			Controls.Add(_inputs[4]);
			Controls.Add(_outputs[5]);
			Controls.Add(_outputs[4]);

			Controls.Add(_inputs[3]);
			Controls.Add(_inputs[2]);
			Controls.Add(_outputs[3]);
			Controls.Add(_outputs[2]);

			Controls.Add(_inputs[1]);
			Controls.Add(_inputs[0]);
			Controls.Add(_outputs[1]);
			Controls.Add(_outputs[0]);

			Controls.Add(_sensors[1]);
			Controls.Add(_sensors[0]);
			Controls.Add(_lblInputs);
			Controls.Add(_lblOutputs);
			Controls.Add(_lblSensors);

			Controls.Add(_lblGain[0]);
			Controls.Add(_lblGain[1]);
			Controls.Add(_lblGain[2]);
			Controls.Add(_lblGain[3]);

			Name = "HardwareUC";
			Size = new Size(190, 280);
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region Methods (private)

		/// <summary>
		/// Runs on the connection's thread, and every UI change is posted through BeginInvoke,
		/// which needs a window handle; replies with ProductID 0 are ignored.
		/// </summary>
		private void OnObjectParsed(object sender, object obj)
		{
			var deviceResponse = obj as DeviceSettingsResponse;
			if (deviceResponse != null)
			{
				if (deviceResponse.Settings.ProductID != 0)
				{
					try
					{
						if (IsHandleCreated)
						{
							var settings = deviceResponse.Settings;
							BeginInvoke(
								new ThreadStart(
									delegate()
									{
										// The visible sensor count comes from the settings stored
										// in the model, while the input and output counts come
										// from this reply.
										UpdateHardware(_model.Memory.DeviceSettings.HardwareChannels,
														settings.NumInputs, settings.NumOutputs);
										UpdateInputs(settings.StatusInputs);
										UpdateOutputs(settings.StatusOutputs);
										UpdateSensors(settings.StatusSensors);

										// Swaps the flash between yellow and dim gray on each
										// accepted reply, so it blinks while replies keep
										// arriving.
										if (_flash.BackColor == _colorOff) _flash.BackColor = _colorOn;
										else _flash.BackColor = _colorOff;
									}
									)
								);
						}
					}
					catch (Exception)
					{
						throw;
					}
				}
			}

			// Checked separately from the settings branch, so one object can pass through both
			// branches.
			var curveResponse = obj as ICurveResponse;
			if (curveResponse != null && IsHandleCreated)
			{
				BeginInvoke(
					new ThreadStart(
						delegate()
						{
							var ch = curveResponse.Channel;
							// Channel is 1-based, so channel 2 uses _lblGain[1]; the gain is shown
							// plus one, so channel 2 with gain 2 reads "(2): 3".
							_lblGain[ch - 1].Visible = true;
							_lblGain[ch - 1].Text = String.Format("{0} ({1}): {2}", CfmOps.RM.GetString("HC_ChannelGain"), ch, curveResponse.ChannelGain + 1);
						}
						)
					);
			}
		}

		/// <summary>
		/// When device settings are present and CompareVersions of "2.4.5" against the firmware
		/// returns below zero, the loop ends without clearing Polling, so StartPolling keeps
		/// returning early until StopPolling runs.
		/// </summary>
		private void IOPoller()
		{
			while (_model.Polling)
			{
				// While disconnected, only the send is skipped and the loop keeps sleeping and
				// checking.
				if (_model.Connected) _model.Connection.SendPacket(_pollInstruction.Command);
				if (_model.Memory.DeviceSettings != null)
				{
					CfmOps.VersionDetail smallestVersion = CfmOps.ConvertVersionString("2.4.5");
					CfmOps.VersionDetail versionDetail = CfmOps.ConvertVersionString(_model.Memory.DeviceSettings.Firmware);
					if (CfmOps.CompareVersions(smallestVersion, versionDetail) < 0) break;
				}
				Thread.Sleep(PollInterval);
			}

		}

		private void UpdateHardware(int maxSensors, int maxInputs, int maxOutputs)
		{
			// Compares 1-based positions: with maxSensors 2, lights 1 and 2 are shown and lights 3
			// and 4 are hidden.
			for (int i = 1; i <= _sensors.Length; i++) _sensors[i - 1].Visible = (i <= maxSensors);
			for (int i = 1; i <= _inputs.Length; i++) _inputs[i - 1].Visible = (i <= maxInputs);
			for (int i = 1; i <= _outputs.Length; i++) _outputs[i - 1].Visible = (i <= maxOutputs);
		}

		private void UpdateSensors(int value)
		{
			UpdateLights(_sensors, value, Color.SpringGreen, Color.Red);
		}

		private void UpdateInputs(int value)
		{
			UpdateLights(_inputs, value, Color.SpringGreen, Color.Gray);
		}

		private void UpdateOutputs(int value)
		{
			UpdateLights(_outputs, value, Color.SpringGreen, Color.Gray);
		}

		/// <summary>
		/// Bit i of value colours light i: for example, value 5 (binary 101) gives lights 0 and 2
		/// the good colour and light 1 the bad colour.
		/// </summary>
		private static void UpdateLights(Light[] lights, int value, Color good, Color bad)
		{
			var mask = 1;
			for (int i = 0; i < lights.Length; i++)
			{
				lights[i].BackColor = ((mask << i) & value) > 0 ? good : bad;
			}
		}

		#endregion

		#region Properties (private)

		private static Color _colorOn = Color.Yellow;
		private static Color _colorOff = Color.DimGray;

		#endregion

		#region Fields (private)

		private Label[] _lblGain = new Label[4];
		private Label _lblSensors;
		private Label _lblOutputs;
		private Label _lblInputs;
		private CfmDeviceModel _model;
		private Instruction _pollInstruction;
		private Light[] _sensors = new Light[4];
		private Light[] _inputs = new Light[6];
		private Light[] _outputs = new Light[6];
		private Control _flash = new Control();

		#endregion

		#region Constructors (public)

		/// <summary>
		/// The arrays must be filled before InitializeComponent, which positions and adds their
		/// elements.
		/// </summary>
		public BaseHardwareControl(CfmDeviceModel model)
		{
			_model = model;
			for (int i = 1; i <= _sensors.Length; i++)
			{
				_sensors[i - 1] = new Light(i);
				_sensors[i - 1].Visible = false;
			}

			for (int i = 1; i <= _inputs.Length; i++)
			{
				_inputs[i - 1] = new Light(i);
				_inputs[i - 1].Visible = false;
			}

			for (int i = 1; i <= _outputs.Length; i++)
			{
				_outputs[i - 1] = new Light(i);
				_outputs[i - 1].Visible = false;
			}

			for (int i = 0; i < _lblGain.Length; i++)
			{
				_lblGain[i] = new Label();
				_lblGain[i].Font = new Font("Tahoma", 8F, FontStyle.Regular);
				_lblGain[i].AutoSize = true;
				_lblGain[i].Visible = false;
			}

			InitializeComponent();

			_flash.Location = new Point(160, 8);
			_flash.Size = new Size(10, 10);
			_flash.Parent = this;
			_flash.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_flash.BackColor = _colorOff;

			// Replays each channel's stored RunCurve reply once a handle exists, because
			// OnObjectParsed drops curve replies while IsHandleCreated is false.
			HandleCreated += delegate
			{
				foreach (var channel in _model.Channels)
				{
					var response = channel.Memory.RunCurve;
					if (response != null) OnObjectParsed(null, response);
				}
			};
		}

		#endregion

		/// <summary>
		/// Milliseconds that IOPoller sleeps between poll packets.
		/// </summary>
		public const int PollInterval = 200;

		private class Light : Control
		{
			#region Constructors

			public Light(int number)
			{
				_number = number;
				_sf.Alignment = StringAlignment.Center;
				_sf.LineAlignment = StringAlignment.Center;
				Paint += OnPaint;
			}

			#endregion

			#region Events handlers

			/// <summary>
			/// Left empty so the background is not painted separately; OnPaint fills the corners
			/// around the ellipse with the parent's colour, so the light needs a Parent before it
			/// paints.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs e)
			{
			}

			private void OnPaint(object o, PaintEventArgs e)
			{
				e.Graphics.Clear(Parent.BackColor);
				using (var brush = new SolidBrush(BackColor))
				{
					e.Graphics.FillEllipse(brush, ClientRectangle);
				}

				using (var brush = new SolidBrush(Color.White))
				{
					e.Graphics.DrawString(_number.ToString(), _font, brush, new RectangleF(0, 0, Width, Height), _sf);
				}
			}

			#endregion

			#region Fields

			private int _number;
			private Font _font = new Font("Verdana", 8F, FontStyle.Regular);
			private StringFormat _sf = new StringFormat();

			#endregion
		}
	}
}
