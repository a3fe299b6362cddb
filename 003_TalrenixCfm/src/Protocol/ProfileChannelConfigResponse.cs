using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>Represents a CFM Command 02 Channel Profile Configuration Response for the current power on profile.</summary>
	public class ProfileChannelConfigResponse : ProfileConfigResponse
	{
		private IChannelSettings _settings;

		/// <summary>Represents a CFM Command 02 Channel Profile Configuration Response for the current power on profile.</summary>
		/// <param name="data"></param>
		public ProfileChannelConfigResponse( string data )
			: base( data )
		{
			// Unlike the other settings responses, no owning response is passed to the settings.
			_settings = new ChannelSettings( this.data );
		}

		/// <summary>Represents a CFM Command 02 Channel Profile Configuration Response for the current power on profile.</summary>
		/// <param name="cs">The channel settings.</param>
		public ProfileChannelConfigResponse( IChannelSettings cs ) {
			_settings = cs;
			_command = "PC";
			_stx = STX;
			// The settings text becomes the payload sent.
			data = _settings.ToString();
			_suffix = "";
			int csum = Instruction.GetChecksum( ToString() );
			_suffix = ( (char) csum ) + "\r";
		}

		/// <summary>The channel settings</summary>
		public IChannelSettings Settings {
			get { return _settings; }
		}
	}
}
