/*
 * A text response with no fields beyond the base frame parsing.
 */
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public class EmptyResponse : TextResponse
	{
		public EmptyResponse( string data )
			: base( data )
		{
		}
	}
}
