/*
 * Splits the message data into four-hex-digit groups parsed as uints, so "00FF1A" yields {255} and
 * the short tail is dropped.
 */
namespace Talrenix.Cfm.Protocol
{
	public class BasicConfigTableResponse : TextResponse
	{
		private uint[] _values;

		public BasicConfigTableResponse( string data )
			: base( data )
		{
			_values = new uint[ this.data.Length / 4 ];
			for ( int i = 0; i < _values.Length; i++ )
				_values[ i ] = uint.Parse( this.data.Substring( i * 4, 4 ), System.Globalization.NumberStyles.HexNumber );
		}

		public uint[] GetValues()
		{
			return _values;
		}
	}
}
