using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>Base class for profile configuration responses.</summary>
	public abstract class ProfileConfigResponse : TextResponse
	{
		/// <summary>
		/// Groups the profile configuration responses under one base type.
		/// </summary>
		protected ProfileConfigResponse( string data )
			: base( data )
		{
		}

		protected ProfileConfigResponse()
		{
		}
	}
}
