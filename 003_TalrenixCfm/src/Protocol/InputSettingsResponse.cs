/*
 * Parses the message data once, at construction, into read-only InputSettings linked to this
 * response.
 */
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public class InputSettingsResponse : TextResponse
	{
		private readonly IInputSettings _settings;

		public InputSettingsResponse( string data )
			: base( data )
		{
			_settings = new InputSettings( this, this.data );
		}

		public IInputSettings Settings
		{
			get { return _settings; }
		}
	}
}
