/*
 * Splits a text frame into a start character, a header whose PrefixLength marks where the data
 * begins, the data, and a two-character suffix of checksum then terminator. ToString joins these
 * parts back into one frame.
 */
using System;
using System.Text;
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public class TextResponse : IResponse
	{
		protected string data;
		protected char _stx;
		protected string _command;
		protected char _index;
		protected string _suffix;
		private MessageHeader _header;
		protected TextResponse( string data )
		{
			// Frames of five characters or fewer, or with PrefixLength -1, leave every field null
			// or default.
			if ( data != null && data.Length > 5 )
			{
				_stx = data[ 0 ];
				_header = new MessageHeader(data);
				if ( _header.PrefixLength != -1 )
				{
					int i = _header.PrefixLength;
					_index = _header.Index;
					_command = _header.Command;
					_suffix = data.Substring( data.Length - 2 );
					// Example: a prefix of 5 in a 12-character frame gives data from indexes 5 to
					// 9 and a suffix from 10 to 11.
					this.data = data.Substring( i, data.Length - i - 2 ); //Strip off the STX, index, command, and suffix.
				}				
			}
		}

		/// <summary>
		/// Leaves every field empty for subclasses that build outgoing frames and fill the fields
		/// themselves.
		/// </summary>
		internal TextResponse()
		{
		}

		public override string ToString()
		{
			return _stx + _header.Header + data + _suffix;
		}

		public byte[] ToBytes()
		{
			return CommOps.GetBytes( ToString() );
		}

		public char STX
		{
			get { return _stx; }
		}

		public char ETX
		{
			get { return _suffix[ 1 ]; }
		}

		public char Checksum
		{
			get { return _suffix[ 0 ]; }
		}

		public string MessageData
		{
			get { return data; }
		}

		public char MsgIndex
		{
			get { return _index; }
		}

		public MessageHeader Header {
			get { return _header; }
			set { _header = value; }
		}

		public byte Channel
		{
			get {
				return _header.Channel;
			}
		}

		public string Command
		{
			get { return _header.Command; }
		}
	}
}
