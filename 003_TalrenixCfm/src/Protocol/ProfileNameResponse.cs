using System;
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>Represents a CFM Command 01 Profile Name Response.</summary>
	public class ProfileNameResponse : TextResponse
	{
		/// <summary>CFM Command 01 Profile Name Response</summary>
		/// <param name="data"></param>
		public ProfileNameResponse( string data )
			: base( data )
		{
		}

		/// <summary>CFM Command 01 Profile Name Response creates a new instance of the response</summary>
		/// <param name="index">The index of the name to set.</param>
		/// <param name="name">The name/label from 1-64 characters.</param>
		public ProfileNameResponse( byte index, string name ) {
			// Builds an outgoing message; the header is never set, so ToString fails here as
			// written.
			_command = "PN";
			_stx = STX;
			// One hex digit is expected for the index, so indexes above 15 take more than one
			// digit and shift the name.
			data = index.ToString( "X" ).PadLeft( 1 ) + name;
			_suffix = "";
			int csum = Instruction.GetChecksum( ToString() );
			_suffix = ( (char) csum ) + "\r";
		}

		/// <summary>The profile index from 0 to 10.</summary>
		public byte Index {
			// Reads only the first hex digit of the payload.
			get { return Byte.Parse( data.Substring( 0, 1 ), System.Globalization.NumberStyles.HexNumber ); }
		}

		/// <summary> The name/label from 1-64 characters.</summary>
		public string Name {
			get { return data.Substring( 1 ); }
		}
	}
}
