/*
 * Hands the stripped message data and this response to a CfmCommand object, exposed through a
 * replaceable property.
 */
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class CfmCommandResponse : TextResponse
	{
		private ICfmCommand _settings;

		public CfmCommandResponse( string data )
			: base( data )
		{
			_settings = new CfmCommand( this, this.data );
		}

		public ICfmCommand CfmCommandSettings
		{
			get { return _settings; }
			set { _settings = value; }
		}
	}
}
