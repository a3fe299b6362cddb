/*
 * Parses an incoming frame into InterfaceSettings, or serialises given settings into an outgoing
 * frame.
 */
using System;
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class InterfaceSettingsResponse : TextResponse
	{
		private IInterfaceSettings _settings;

		public InterfaceSettingsResponse( IInterfaceSettings inf )
		{
			_settings = inf;
			_stx = STX;
			_command = Header.Command;
			_index = Header.Index;
			data = _settings.ToString();
			// The suffix is cleared before the checksum is computed so it is left out of the
			// summed text; the checksum character and a carriage return then become the suffix.
			_suffix = "";
			int csum = Instruction.GetChecksum( ToString() );
			_suffix = ( (char) csum ) + "\r";
		}

		public IInterfaceSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public InterfaceSettingsResponse( string data )
			: base( data )
		{
			_settings = new InterfaceSettings( this,this.data );
		}
	}
}
