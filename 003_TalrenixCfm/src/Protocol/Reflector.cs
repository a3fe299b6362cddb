using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>
	/// Flattens response objects into name/value string pairs for storage and maps stored property
	/// names to column labels.
	/// </summary>
	public static class Reflector
	{
		/// <summary>
		/// Extacts the information from the ICurveResponse and passes it back as a Dictionary.
		/// </summary>
		/// <param name="curve">The curve data in ICurveResponse form that you would like to extract the information from.</param>
		/// <param name="logdata">If this is true every curve property except the curve data arrays is extracted.  Otherwise only the curve data arrays are extracted, named 'Data0', 'Data1'...</param>
		/// <returns></returns>
		public static Dictionary<string, string> Extract( ICurveResponse curve, bool logdata )
		{
			// Looked up on the runtime type, so the curve class must expose a public property
			// named "Data" or the name comparison below throws.
			PropertyInfo dataProp = curve.GetType().GetProperty( "Data" );
			if ( logdata )
			{
				// A copy of the cached list, so removing the data property does not alter the
				// cache.
				List<PropertyInfo> propList = new List<PropertyInfo>( ReflectionCache.GetPublicInstanceProperties( typeof( ICurveResponse ) ) );
				PropertyInfo listData = null;
				foreach ( PropertyInfo p in propList )
				{

					if( p.Name.Equals(dataProp.Name) )
						listData = p;
				}
				// If no interface property matched, listData stays null and Remove leaves the list
				// unchanged.
				propList.Remove(listData);

				return Extract( propList, curve, true );
			}
			else
			{
				// With ignorebase true, the "Data" entry is still read when TextResponse and
				// BinaryResponse expose no property of that name.
				return Extract( new PropertyInfo[] { dataProp }, curve, true );
			}
				
		}

		/// <summary>
		/// This function is used in many classes to translate the information in a response object to a
		/// dictionary.  This is important if you want to send the response to SQLite.  This algorithm
		/// is part of a framework of using reflection to automatically take the data in a response and
		/// convert it to a string in SQLite.  This algorithm must function without any prerequisite
		/// information about the type of the response object or the object info that will need to be
		/// translated.
		/// </summary>
		/// <param name="iresponse">Instance of a IResponse</param>
		/// <returns>Dictionary of the object info</returns>
		public static Dictionary<string, string> Extract( IResponse iresponse, bool ignorebase )
		{
			// Property order decides key order in the result; a later duplicate name overwrites an
			// earlier value.
			return Extract( ReflectionCache.GetPublicInstanceProperties( iresponse.GetType() ), iresponse, ignorebase );
		}

		/// <summary>
		/// Base-class header and framing properties are skipped when ignorebase is set, so only
		/// payload-specific values are stored.
		/// </summary>
		private static Dictionary<string, string> Extract( IList<PropertyInfo> props, IResponse iresponse, bool ignorebase )
		{
			Dictionary<string, string> list = new Dictionary<string, string>();
			List<string> baseResponseProperties = null;
			if ( ignorebase )
			{
				List<PropertyInfo> propList = new List<PropertyInfo>();
				propList.AddRange( ReflectionCache.GetPublicInstanceProperties( typeof( TextResponse ) ) );
				propList.AddRange( ReflectionCache.GetPublicInstanceProperties( typeof( BinaryResponse ) ) );
				baseResponseProperties = new List<string>();
				foreach ( PropertyInfo p in propList )
				{
					if ( !baseResponseProperties.Contains( p.Name ) )
					{
						baseResponseProperties.Add( p.Name );
					}
				}
			}
			foreach ( PropertyInfo property in props )
			{
				if ( baseResponseProperties == null || !baseResponseProperties.Contains( property.Name ) )
				{
					object _object = null;
					switch ( property.Name )
					{
						// Raw message text is never stored; it duplicates the parsed fields.
						case "MessageData":
							continue;
						// A settings object is flattened into the same dictionary, so its property
						// names share the key space with the response's own.
						case "Settings":
							object settings = property.GetValue( iresponse, null );
							if ( settings == null ) continue;
							ExtractSettings( ref list, settings );
							continue;
						case "Data":
							try
							{
								// A getter that throws is treated as having no data and nothing is
								// stored for it.
								_object = property.GetValue( iresponse, null ); //ushort[]
							}
							catch
							{
							} //In the case of the CurveResponse there is data and bytes so ignore bytes.
							// Only ushort[] arrays are expanded; a "Data" property of any other
							// type yields no entry. Example: three samples give keys Data0, Data1
							// and Data2.
							if ( _object != null && _object.GetType() == typeof( ushort[] ) )
							{
								ushort[] dat = (ushort[]) _object;
								for ( int count = 0; count < dat.Length; count++ )
								{
									list[ "Data" + count ] = dat[ count ].ToString();
								}
							}
							continue;
						default:
							try
							{
								_object = property.GetValue( iresponse, null );
							}
							catch
							{
								// A property whose getter throws, such as one parsing a too-short
								// payload, is left out rather than failing the whole extraction.
								continue;
							}
							break;
					}
					// A char would otherwise be stored as its glyph; as a number, 'A' is stored as
					// "65".
					if ( _object is char ) _object = Convert.ToInt32( _object ); //Make sure char's are always sent as numbers.
					if ( _object != null ) list[ property.Name ] = _object.ToString();
				}
			}
			return list;
		}

		/// <summary>
		/// Null values and getters that throw produce no entry. Modified is skipped because reading
		/// it clears the flag.
		/// </summary>
		public static void ExtractSettings( ref Dictionary<string, string> list, object settings )
		{
			foreach ( PropertyInfo property in settings.GetType().GetProperties( BindingFlags.Instance | BindingFlags.Public ) )
			{
				if ( property.Name == "Modified" ) continue;
				try
				{
					object _object;
					if ( ( _object = property.GetValue( settings, null ) ) != null )
						list[ property.Name ] = _object.ToString();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Returns null for any name without a label, so callers must fall back to the raw name.
		/// </summary>
		public static string ConvertName( string name )
		{
			switch ( name )
			{
				case "Channel":
					return "Channel";
				case "ActPeak":
					return "Peak Force (lb)";
				case "ActArea":
					return "HR+ (x10)";
				case "ActAFact":
					return "VR+ (x10)";
				case "CtrPass":
					return "Ctr - PASS";
				case "CtrFailSigma":
					return "Ctr - SIGMA FAIL";
				case "CtrFailGross":
					return "Ctr - GROSS FAIL";
				case "TargPeakRaw":
					return "Target Peak - ADC";
				case "TargPeakConv":
					return "Target Peak - LB";
				case "TolGPeakCoL":
					return "Peak- Gross Tol. (x10)";
				case "TolGPeakCoU":
					return "Peak+ Gross Tol. (x10)";
				case "TolGAreaCoL":
					return "HR- Gross Tol. (x10)";
				case "TolGAreaCoU":
					return "HR+ Gross Tol. (x10)";
				case "TolGAFactCoL":
					return "VR- Gross Tol. (x10)";
				case "TolGAFactCoU":
					return "VR+ Gross Tol. (x10)";
				case "TolSPeakCoL":
					return "Peak- Sigma Tol. (x10)";
				case "TolSPeakCoU":
					return "Peak+ Sigma Tol. (x10)";
				case "TolSAreaCoL":
					return "HR- Sigma Tol. (x10)";
				case "TolSAreaCoU":
					return "HR+ Sigma Tol. (x10)";
				case "TolSAFactCoL":
					return "VR- Sigma Tol. (x10)";
				case "TolSAFactCoU":
					return "VR+ Sigma Tol. (x10)";
				case "VrLoc1_COLoc1":
					return "VR1 Loc. (Sample #)";
				case "VrLoc2_COLoc2":
					return "VR2 Loc. (Sample #)";
				case "HrLoc1_COLoc3":
					return "HR1 Loc. (ADC)";
				case "HrLoc2_COLoc4":
					return "HR2 Loc. (ADC)";
				case "AlignOffset":
					return "Align. Offset (Samples)";
				case "AlignHeight":
					return "Align. Height (ADC)";
				case "ActAreaCDALwr":
					return "HR- (x100)";
				case "ActAFactCDALwr":
					return "VR- (x100)";
				case "CPK":
					return "CPK";
				case "VR_0":
					return "VR1 0% Loc. (Sample #)";
				case "VR_100":
					return "VR1 100% Loc. (Sample #)";
				case "TestResult":
					return "Test Result";
				case "CtrFailHiInsul":
					return "Ctr - High Insulation";
				case "ChannelGain":
					return "Gain Level";
				default:
					return null;
			}
		}
	}
}
