/*
 * Parses the message data into a CfmPartManager linked to this response and exposes it as
 * replaceable part number info.
 */
using Talrenix.Communications;


namespace Talrenix.Cfm.Protocol
{
	public class CfmPartManagerResponse : TextResponse
	{
		private ICfmPartManager _settings;

		public CfmPartManagerResponse( string data )
			: base( data )
		{
			_settings = new CfmPartManager( this, this.data );
		}

		public ICfmPartManager PartNumberInfo
		{
			get { return _settings; }
			set { _settings = value; }
		}
	}
}
