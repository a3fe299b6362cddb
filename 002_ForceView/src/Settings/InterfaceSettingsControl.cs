/*
 * Builds a device settings panel from a CfmDeviceModel. It creates one input, one output and one
 * channel-interface child control per slot, then hands their controllers to a shared
 * InterfaceController. It also ties the learn-timeout checkbox to its numeric field and restyles
 * fonts when this control's font changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Controller;
using Talrenix.Cfm.Protocol;

namespace ForceView.Settings
{
	public partial class InterfaceSettingsControl : UserControl
	{
		// FormController
		InterfaceController	_c;

		// Gettors
		public InterfaceController Controller { get { return _c; } }

		public InterfaceSettingsControl( CfmDeviceModel model )
		{
			InitializeComponent();
			
			// Used when the model's memory has no device settings, giving one input and one
			// output.
			int numInputs	= 1;
			int numOutputs	= 1;

			if( model.Memory.DeviceSettings != null )
			{
				IDeviceSettings deviceSettings = model.Memory.DeviceSettings;
				numInputs	= deviceSettings.NumInputs;
				numOutputs	= deviceSettings.NumOutputs;
			}

			// Created first because each child control takes it in its constructor.
			_c = new InterfaceController( this, model );
			InputSettingsController[] inputControllers		= new InputSettingsController[numInputs];

			for( int i = 0; i < numInputs; i++ )
			{
				InputSettingsControl input = new InputSettingsControl( _c, i, model );
				inputControllers[i] = input.Controller;
			}

			OutputSettingsController[] outputControllers	= new OutputSettingsController[numOutputs];

			for( int o = 0; o < numOutputs; o++ )
			{
				OutputSettingsControl output = new OutputSettingsControl( _c, o, model );
				outputControllers[o] = output.Controller;
			}

			// Sized by model.Channels.Count rather than by device settings; a count of zero yields
			// an empty array.
			ChannelInterfaceController[] interfaceControllers = new ChannelInterfaceController[model.Channels.Count];

			for( ushort i = 0; i < interfaceControllers.Length; i++ )
			{
				ChannelInterfaceControl control = new ChannelInterfaceControl( _c, i, model );
				interfaceControllers[i] = control.Controller;
			}

			_c.Parse( inputControllers, outputControllers, interfaceControllers );

			this.FontChanged += new EventHandler( OnFontChanged );

			// Learn Timeout control
			_chkLearnTimeout.CheckedChanged += new EventHandler( OnLearnTimeout_CheckedChanged );
			// Value is set before Minimum while the range is still the default 0 to 100, which
			// already holds 30.
			_numLearnTimeout.Value = 30;
			_numLearnTimeout.Minimum = 30;
			_numLearnTimeout.Maximum = 300;
		}

		void OnLearnTimeout_CheckedChanged( object sender, EventArgs e )
		{
			CheckBox box = sender as CheckBox;

			if( box != null )
			{
				_numLearnTimeout.Enabled = box.Checked;
			}
		}

		private void OnFontChanged( object sender, EventArgs e )
		{
			IList<Control> c = _c.GetControls();
			// For example, a 9.75-point font gives 7.75-point text for the controls returned by
			// the controller.
			Font font	= new Font( this.Font.Name, this.Font.Size - 2f, FontStyle.Regular );
			SettingsForm.SetFonts( font, c );
			_c.OnFontsChanged();

			// this control has font != smaller than Controller Controls
			Font smallFont = new Font( this.Font.Name, this.Font.Size, FontStyle.Regular );
			_grpLearn.Font = smallFont;
			// Places the learn group's top 20 pixels past _pnlOutputs.Bottom.
			_grpLearn.Top = _pnlOutputs.Bottom + 20;
		}
	}
}
