/*
 * Parses an incoming frame into DeviceSettings, or serialises given settings into an outgoing
 * frame.
 */
using System;
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public class DeviceSettingsResponse : TextResponse
	{
		private IDeviceSettings _settings;

		public DeviceSettingsResponse( IDeviceSettings info )
		{
			_settings = info;
			_stx = STX;
			_command = Header.Command;
			_index = Header.Index;
			data = _settings.ToString();
			// Clearing the suffix first keeps it out of the checksummed text; the checksum
			// character and a carriage return then form the suffix.
			_suffix = "";
			int csum = Instruction.GetChecksum( ToString() );
			_suffix = ( (char) csum ) + "\r";
		}

		public IDeviceSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public DeviceSettingsResponse( string data )
			: base( data )
		{
			_settings = new DeviceSettings( this, this.data );
		}
	}
}
