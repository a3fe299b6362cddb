/*
 * Parses the message data into FeatureKeyControlData linked to this response, exposed through a
 * replaceable KeyControlData property.
 */
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class KeyControlResponse : TextResponse
	{
		private IKeyControlData _settings;

		public KeyControlResponse( string data )
			: base( data )
		{
			_settings = new FeatureKeyControlData( this, this.data );
		}

		public IKeyControlData KeyControlData
		{
			get { return _settings; }
			set { _settings = value; }
		}
	}
}
