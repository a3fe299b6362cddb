/*
 * Chooses a response type for a raw frame and builds it, with one factory method per type.
 * AutoParse first routes on the character at index 4, where the digits 0 to 9 pick curve or
 * settings responses. For any other character it derives a two-letter command, whose position
 * depends on the first byte, and routes on that. Short frames, unknown commands and any exception
 * thrown while building a response all yield null.
 */
using System;
using System.Text;
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public static class ResponseParser
	{
		public static IResponse AutoParse( byte[] data )
		{
			try
			{
				// Frames of four bytes or fewer are never parsed and fall through to null.
				if ( data.Length > 4 )
				{
					char sequence = (char) data[ 4 ];
					// These two characters after the first byte are used only to split the '0'
					// case between command, key control, QPM link and device settings responses.
					string cmd = ( ( (char) data[ 1 ] ).ToString() + ( (char) data[ 2 ] ) );
					switch ( sequence )
					{
						// Both '4' and '5' hand the raw bytes, not a string, to the binary curve
						// parser.
						case '4':
						case '5':
							return Curve( data );
						case '6':
							return SpecialFunction( CommOps.GetString( data ) );
						case '9':
							return CfmPartManager( CommOps.GetString( data ) );
						case '7':
							return InterfaceSettings( CommOps.GetString( data ) );
						case '8':
							return CfmIPSettings( CommOps.GetString( data ) );
						case '2':
							return OutputSettings( CommOps.GetString( data ) );
						case '3':
							return InputSettings( CommOps.GetString( data ) );
						case '1':
							return ChannelSettings( CommOps.GetString( data ) );
						case '0':
							// Command letters DB, KC and QL each get their own type; any other
							// command with '0' is taken as device settings.
							if ( cmd == "DB" )
								return CfmCommandSettings( CommOps.GetString( data ) );
							if ( cmd == "KC" )
								return KeyControlData( CommOps.GetString( data ) );
							if ( cmd == "QL" )
								return QpmLinkControlSettings( CommOps.GetString( data ) );
							else
								return DeviceSettings( CommOps.GetString( data ) );
					}

					// Reached only when index 4 holds something other than a digit, since every
					// digit case returns.
					string cmdtype = string.Empty;
					switch ( data[ 0 ] )
					{
						// The first byte decides where the command letters sit: 0x01 uses indexes
						// 3 and 4, 0x02 uses 1 and 2, and 0x03 uses 7 and 8; any other first byte
						// leaves cmdtype empty, so no case matches.
						case 0x01:
							cmdtype = "" + ( (char) data[ 3 ] ) + ( (char) data[ 4 ] );
							break;
						case 0x02:
							cmdtype = "" + ( (char) data[ 1 ] ) + ( (char) data[ 2 ] );
							break;
						case 0x03:
							// A frame of fewer than nine bytes starting with 0x03 throws here, and
							// the catch turns that into null.
							cmdtype = "" + ( (char) data[ 7 ] ) + ( (char) data[ 8 ] );
							break;
					}

					switch ( cmdtype )
					{
						// Example: bytes 0x02, 'P', 'N', any, 'A' skip the digit switch, give
						// cmdtype "PN" and return a ProfileNameResponse.
						case "CR":
						case "CL":
						case "VR":
						case "VL":
							return Curve( data );
						case "SC":
							return ChannelSettings( CommOps.GetString( data ) );
						case "SD":
							return DeviceSettings( CommOps.GetString( data ) );
						case "RP":
							return RealtimePoint( CommOps.GetString( data ) );
						case "RD":
							return RealtimePacket( CommOps.GetString( data ) );
						case "RS":
							return RealtimeInfo( CommOps.GetString( data ) );
						case "PN":
							return ProfileName( CommOps.GetString( data ) );
						case "PI":
							return ProfileInfo( CommOps.GetString( data ) );
						case "PC":
							return ProfileChannelConfig( CommOps.GetString( data ) );
						case "PD":
							return ProfileDeviceConfig( CommOps.GetString( data ) );
						case "VM":
							return ValidationMode( CommOps.GetString( data ) );
						case "EC":
							return ErrorCode( CommOps.GetString( data ) );
						case "WS":
							// WS frames carry no fields of their own, so they become an
							// EmptyResponse.
							return new EmptyResponse( CommOps.GetString( data ) );
						case "P5":
							return CalibrationData( CommOps.GetString( data ) );
					}
				}
			}
			catch ( Exception )
			{
			}
			// Reached for short frames, unmatched commands and any exception from a constructor or
			// index, so callers must handle null.
			return null;
		}

		public static BinaryCurveResponse Curve( byte[] data )
		{
			return new BinaryCurveResponse( data );
		}
		/// <summary>
		/// Converts the text back to bytes with CommOps and parses it like the byte overload.
		/// </summary>
		public static BinaryCurveResponse Curve( string data )
		{
			return new BinaryCurveResponse( CommOps.GetBytes( data ) );
		}

		public static CfmPartManagerResponse CfmPartManager( string data )
		{
			return new CfmPartManagerResponse( data );
		}

		public static CfmIPSettingsResponse CfmIPSettings( string data )
		{
			return new CfmIPSettingsResponse( data );
		}

		public static InterfaceSettingsResponse InterfaceSettings( string data )
		{
			return new InterfaceSettingsResponse( data );
		}

		public static ChannelSettingsResponse ChannelSettings( string data )
		{
			return new ChannelSettingsResponse( data );
		}

		public static CfmCommandResponse CfmCommandSettings( string data )
		{
			return new CfmCommandResponse( data );
		}


		public static KeyControlResponse KeyControlData( string data )
		{
			return new KeyControlResponse( data );
		}

		public static QpmLinkControlResponse QpmLinkControlSettings( string data )
		{
			return new QpmLinkControlResponse( data );
		}

		public static DeviceSettingsResponse DeviceSettings( string data )
		{
			return new DeviceSettingsResponse( data );
		}


		public static OutputSettingsResponse OutputSettings( string data )
		{
			return new OutputSettingsResponse( data );
		}


		public static InputSettingsResponse InputSettings( string data )
		{
			return new InputSettingsResponse( data );
		}

		public static SpecialFuncResponse SpecialFunction( string data )
		{
			return new SpecialFuncResponse( data );
		}

		public static GeneralResponse General( string data )
		{
			return new GeneralResponse( data );
		}

		public static ErrorCodeResponse ErrorCode( string data )
		{
			return new ErrorCodeResponse( data );
		}

		public static RealtimeInfoResponse RealtimeInfo( string data )
		{
			return new RealtimeInfoResponse( data );
		}

		public static RealtimePacketResponse RealtimePacket( string data )
		{
			return new RealtimePacketResponse( data );
		}

		public static RealtimePointResponse RealtimePoint( string data )
		{
			return new RealtimePointResponse( data );
		}

		public static ProfileInfoResponse ProfileInfo( string data )
		{
			return new ProfileInfoResponse( data );
		}

		public static ProfileNameResponse ProfileName( string data )
		{
			return new ProfileNameResponse( data );
		}

		public static ProfileChannelConfigResponse ProfileChannelConfig( string data )
		{
			return new ProfileChannelConfigResponse( data );
		}

		public static ProfileDeviceConfigResponse ProfileDeviceConfig( string data )
		{
			return new ProfileDeviceConfigResponse( data );
		}

		public static ProfileCompleteConfigResponse ProfileCompleteConfig( string data )
		{
			return new ProfileCompleteConfigResponse( data );
		}

		public static ValidationModeResponse ValidationMode( string data )
		{
			return new ValidationModeResponse( data );
		}

		public static CalibrationSettingsResponse CalibrationData( string data )
		{
			return new CalibrationSettingsResponse ( data );
		}
	}
}
