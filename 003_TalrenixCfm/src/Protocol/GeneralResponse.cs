/*
 * Splits the message data into a one-hex-digit message type and the remaining text, which is empty
 * when only the type digit arrives.
 */
using System;

namespace Talrenix.Cfm.Protocol
{
	public class GeneralResponse : TextResponse
	{
		public GeneralResponse( string data )
			: base( data )
		{
		}

		public MessageType MessageType
		{
			get
			{
				return (MessageType) Byte.Parse( data.Substring( 0, 1 ), System.Globalization.NumberStyles.HexNumber );
			}
		}
		public string Text
		{
			get
			{
				return data.Substring( 1 );
			}
		}
	}
}
