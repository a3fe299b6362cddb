/*
 * Parses an incoming frame into ChannelSettings, or builds an outgoing frame from given settings
 * and a header, with a computed checksum suffix.
 */
using System;
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class ChannelSettingsResponse : TextResponse
	{
		private IChannelSettings _settings;

		public ChannelSettingsResponse( IChannelSettings cs, MessageHeader header )
		{
			_settings = cs;
			// The header must be set before ToString runs for the checksum, because ToString
			// includes the header text.
			Header = header;
			_stx = STX;
			_command = header.Command;
			_index = header.Index; 
			if(_settings != null)
				data = _settings.ToString();
			_suffix = "";
			int csum = Instruction.GetChecksum( ToString() );
			_suffix = ( (char) csum ) + "\r";
		}

		public IChannelSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public ChannelSettingsResponse(string data)
			: base(data)
		{
			_settings = new ChannelSettings( this,this.data );
		}
	}
}
