/*
 * Reads a channel digit and a two-digit hex error code from the message data, not from the header.
 */
using System;


namespace Talrenix.Cfm.Protocol
{
	public class ErrorCodeResponse : TextResponse
	{
		public ErrorCodeResponse( string data )
			: base( data )
		{
		}

		public byte Channel
		{
			get
			{
				return Byte.Parse( data.Substring( 0, 1 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		public ErrorCode ErrorCode
		{
			get
			{
				// Example: data "31F" gives channel 3 and error code 0x1F.
				return (ErrorCode) (byte) UInt16.Parse( data.Substring( 1, 2 ), System.Globalization.NumberStyles.HexNumber );
			}
		}
	}
}
