/*
 * Reads the channel and the validation mode as single hex digits from the first two data
 * characters; this Channel shadows the base one, which reads the header.
 */
using System;
using Talrenix.Communications;
using Talrenix.Utilities;


namespace Talrenix.Cfm.Protocol
{
	public class ValidationModeResponse : TextResponse, IValidationModeResponse
	{
		public ValidationModeResponse( string data )
			: base( data )
		{
		}

		public int Channel {
			get { return Int32.Parse( data.Substring( 0,1 ), System.Globalization.NumberStyles.HexNumber ); }
		}
		public Talrenix.Utilities.ValidationMode ValidationMode {
			get { return (Talrenix.Utilities.ValidationMode)Int32.Parse( data.Substring( 1,1 ), System.Globalization.NumberStyles.HexNumber ); }
		}	}
}
