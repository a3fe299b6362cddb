/*
 * Parses the message data into a QpmLinkControl linked to this response and exposes it through a
 * settable property.
 */
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class QpmLinkControlResponse : TextResponse
	{
		private IQpmLinkControl _settings;

		public QpmLinkControlResponse( string data )
			: base( data )
		{
			_settings = new QpmLinkControl( this, this.data );
		}

		public IQpmLinkControl QpmLinkSettings
		{
			get { return _settings; }
			set { _settings = value; }
		}
	}
}
