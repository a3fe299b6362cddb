/*
 * Parses a four-digit remaining-sample count followed by four-digit hex samples.
 */
using System;


namespace Talrenix.Cfm.Protocol
{
	public class RealtimePacketResponse : TextResponse
	{
		public readonly UInt16[] Data;

		public RealtimePacketResponse( string buffer )
			: base( buffer )
		{
			if ( data.Length > 0 )
			{
				// Example: "0010" + "00FF1234" gives SamplesRemaining 16 and Data {255, 4660}; a
				// trailing group shorter than four digits is dropped, and empty data leaves Data
				// null.
				string data2 = data.Substring( 4 );
				Data = new UInt16[data2.Length / 4];
				for ( int count = 0; count < Data.Length; count++ )
				{
					Data[ count ] = UInt16.Parse( data2.Substring( count * 4, 4 ), System.Globalization.NumberStyles.HexNumber );
				}
			}
		}

		public EncodingType EncodingType {
			get { return (EncodingType)Header.Channel; }
		}

		public UInt32 SamplesRemaining {
			get
			{
				return UInt32.Parse( data.Substring( 0, 4 ), System.Globalization.NumberStyles.HexNumber );
			}
		}
	}
}
