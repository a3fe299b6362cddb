/*
 * Parses the message data once into read-only OutputSettings that refer back to this response.
 */
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public class OutputSettingsResponse : TextResponse
	{
		private readonly IOutputSettings _os;

		public OutputSettingsResponse( string data )
			: base( data )
		{
			_os = new OutputSettings( this, this.data );
		}

		public IOutputSettings Settings
		{
			get { return _os; }
		}
	}
}
