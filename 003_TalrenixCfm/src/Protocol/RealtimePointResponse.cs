/*
 * Keeps the raw frame without base parsing and reads Point from its characters five to eight as
 * hex.
 */
using System;


namespace Talrenix.Cfm.Protocol
{
	public class RealtimePointResponse : TextResponse
	{
		private string buffer;
		public RealtimePointResponse( string data ) {
			this.buffer = data;
		}

		public UInt16 Point
		{
			get
			{
				return UInt16.Parse( buffer.Substring( 5, 4 ), System.Globalization.NumberStyles.HexNumber );
			}
		}
	}
}
