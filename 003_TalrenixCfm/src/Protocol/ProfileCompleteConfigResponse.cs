using System;
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>A command 09 response.</summary>
	public class ProfileCompleteConfigResponse : TextResponse
	{
		/// <summary>A command 09 response.</summary>
		/// <param name="data"></param>
		public ProfileCompleteConfigResponse( string data )
			: base( data )
		{
		}

		/// <summary>0 - 10</summary>
		public UInt32 ProfileNumber {
			
			// A single hex digit read from the start of the payload.
			get { return UInt32.Parse( data.Substring( 0,1 ),System.Globalization.NumberStyles.HexNumber );  }
			
		}
	}
}
