/*
 * Splits a raw binary frame into a prefix, whose length the parsed MessageHeader reports, and the
 * remaining data bytes, then rebuilds or exposes them. Header fields come from that header, and
 * the static helpers read big-endian integers out of byte arrays.
 */
using System;
using System.Text;
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public abstract class BinaryResponse : IResponse
	{
		protected byte[] _data;
		private byte[] _prefix;
		private MessageHeader _header;
		protected BinaryResponse(byte[] data)
		{
			// A null frame or a header reporting PrefixLength -1 leaves _data and _prefix null;
			// ToBytes, STX and Checksum read those arrays, so they rely on a frame that was split
			// here.
			if ( data != null )
			{
				_header = new MessageHeader( data );
				if ( _header.PrefixLength != -1 )
				{
					int prefixLength = _header.PrefixLength;
					_data = new byte[ data.Length - prefixLength ];
					_prefix = new byte[ prefixLength ];
					Buffer.BlockCopy( data, 0, _prefix, 0, prefixLength );
					Buffer.BlockCopy( data, prefixLength, _data, 0, _data.Length );
				}
			}
		}

		public override string ToString()
		{
			byte[] data = ToBytes();
			return CommOps.GetString( data, 0, data.Length );
		}

		public byte[] ToBytes()
		{
			byte[] data = new byte[ _data.Length + _prefix.Length ];
			Buffer.BlockCopy( _prefix, 0, data, 0, _prefix.Length );
			Buffer.BlockCopy( _data, 0, data, _prefix.Length, _data.Length );
			return data;
		}

		public byte[] ToBytesDataOnly()
		{
			byte[] data = new byte[ _data.Length ];
			Buffer.BlockCopy( _data, 0, data, 0, _data.Length );
			return data;
		}

		public byte[] ToBytesPrefixOnly()
		{
			byte[] data = new byte[ _prefix.Length ];
			Buffer.BlockCopy( _prefix, 0, data, 0, _prefix.Length );
			return data;
		}

		public char STX
		{
			get { return (char) _prefix[ 0 ]; }
		}

		public char Checksum
		{
			// The checksum is the last byte of _data, so MessageData includes it as well.
			get { return (char) _data[ _data.Length - 1 ]; }
		}

		public string MessageData
		{
			get { return CommOps.GetString( _data ); }
		}

		public MessageHeader Header
		{
			get { return _header; }
		}

		public byte Channel {
			get {
				return _header.Channel;
			}
		}

		public string Command {
			get { return _header.Command; }
		}

		public char MsgIndex {
			get { return _header.Index; }
		}

		public static UInt16 ParseUInt16( byte[] data, int startIndex ) {
			// BitConverter reads in host byte order, and swapping gives the big-endian value on a
			// little-endian host, e.g. bytes 12 34 read as 0x3412 and become 0x1234.
			return SwapEndian( BitConverter.ToUInt16( data, startIndex ));
		}
		public static Int16 ParseInt16( byte[] data, int startIndex ) {
			return SwapEndian( BitConverter.ToInt16( data, startIndex ));
		}
		public static UInt32 ParseUInt32( byte[] data, int startIndex ) {
			return SwapEndian( BitConverter.ToUInt32( data, startIndex ));
		}
		public static UInt64 ParseUInt64( byte[] data, int startIndex ) {
			return SwapEndian( BitConverter.ToUInt64( data, startIndex ) );
		}

		public static UInt16 SwapEndian( UInt16 value) {
			int val2 = (int)value;
			return (UInt16)(((val2 & 0xFF00) >> 8) | ((val2 & 0x00FF) << 8));
		}
		public static Int16 SwapEndian( Int16 value) {
			int val2 = (int)value;
			// The masks keep only the low 16 bits, which drops the sign extension from the int
			// cast, so 0xFF00 (-256) becomes 0x00FF (255).
			return (Int16) (((val2 & 0xFF00) >> 8) | ((val2 & 0x00FF) << 8));
		}
		public static UInt32 SwapEndian( UInt32 value) {
			// Reverses all four bytes, e.g. 0x11223344 becomes 0x44332211.
			return ((value & 0xFF000000) >> 24) | ((value & 0x00FF0000) >> 16 << 8) | ((value & 0x0000FF00) >> 8 << 16) | ((value & 0x000000FF) << 24);
		}
		public static UInt64 SwapEndian( UInt64 value) {
			return (value >> 56) | ((value << 40) & 0x00ff000000000000ul) | ((value << 24) & 0x0000ff0000000000ul) | ((value << 8) & 0x000000ff00000000ul) | ((value >> 8) & 0x00000000ff000000) | ((value >> 24) & 0x0000000000ff0000) | ((value >> 40) & 0x000000000000ff00) | (value << 56);
		}

	}
}
