/*
 * Parses an incoming frame into CfmIPSettings, or builds an outgoing frame from given settings.
 */
using System;
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class CfmIPSettingsResponse : TextResponse
	{
		private ICfmIPSettings _settings;

		public CfmIPSettingsResponse( ICfmIPSettings inf )
		{
			_settings = inf;
			_stx = STX;
			_command = Header.Command;
			_index = Header.Index;
			data = _settings.ToString();
			// The suffix is emptied first so the checksum covers only the frame without it; the
			// checksum character plus a carriage return then becomes the new suffix.
			_suffix = "";
			int csum = Instruction.GetChecksum( ToString() );
			_suffix = ( (char) csum ) + "\r";
		}

		public ICfmIPSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public CfmIPSettingsResponse( string data )
			: base( data )
		{
			_settings = new CfmIPSettings( this,this.data );
		}
	}
}
