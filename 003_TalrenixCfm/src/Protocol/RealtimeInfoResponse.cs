/*
 * Reads fixed-width hex fields from the message data: one gain digit at 0, a four-digit sample
 * time at 1, an eight-digit sampling period at 5, then four-digit TriggerLevel and ADC_FSV values
 * at 13 and 17, so data shorter than 21 characters throws on the later fields.
 */
using System;


namespace Talrenix.Cfm.Protocol
{
	public class RealtimeInfoResponse : TextResponse
	{
		public RealtimeInfoResponse( string data )
			: base( data )
		{
		}

		public byte GainLevel
		{
			get
			{
				return Byte.Parse( data.Substring( 0, 1 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		public UInt32 SampleTime
		{
			get
			{
				return UInt32.Parse( data.Substring( 1, 4 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		public UInt64 SamplingPeriod
		{
			get
			{
				return UInt64.Parse( data.Substring( 5, 8 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		/// <summary>
		/// In ADC counts from 0-0xFFFF
		/// </summary>
		public UInt32 TriggerLevel
		{
			get
			{
				return UInt32.Parse( data.Substring( 13, 4 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		/// <summary>
		/// In ADC counts from 0-0xFFFF
		/// </summary>
		public UInt32 ADC_FSV
		{
			get
			{
				return UInt32.Parse( data.Substring( 17, 4 ), System.Globalization.NumberStyles.HexNumber );
			}
		}
	}
}
