/*
 * Reads a one-hex-digit message type from the first data character and returns the remaining
 * characters as text.
 */
using System;

namespace Talrenix.Cfm.Protocol
{
	public class SpecialFuncResponse : TextResponse
	{
		public SpecialFuncResponse( string data )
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
