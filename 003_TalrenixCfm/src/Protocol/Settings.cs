/*
 * Holds a settings record as a mutable string of characters, edited in place by the Set helpers.
 * These raise a modified flag only when a character actually changes, and reading Modified clears
 * the flag. The record keeps the response it came from, so Header is reached through it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Protocol
{
	public abstract class Settings : ISettings
	{
		protected StringBuilder data;
		private bool _modified;
		private readonly SettingsType _type;
		private readonly IResponse _response;

		public bool Modified
		{
			get
			{
				// Reading the flag also clears it, so two reads in a row return true and then
				// false.
				bool oldModified = _modified;
				_modified = false;
				return oldModified;
			}
		}

		public void ResetModified()
		{
			_modified = false;
		}

		public SettingsType GetSettingsType()
		{
			return _type;
		}

		public IResponse Response
		{
			get { return _response; }
		}

		public MessageHeader Header
		{
			get
			{
				if ( _response != null )
					return _response.Header;
				return null;
			}
		}

		public abstract void SetDefault();

		public virtual void WriteXmlElements( XmlWriter w ) {
			
		}

		protected Settings( int length, IResponse response, SettingsType type )
		{
			_response = response;
			_type = type;
			data = new StringBuilder( length );
			for ( int count = 0; count < length; count++ )
			{
				// Append(0) writes the character '0', so a new record of length 4 is "0000".
				data.Append( 0 );
			}
		}

		protected Settings( string data, IResponse response, SettingsType type )
		{
			this.data = new StringBuilder( data );
			_response = response;
			_type = type;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals( object obj )
		{
			// Properties are taken from obj's type and read from both objects; a TargetException
			// returns false, other read errors are ignored, and a null on either side counts as a
			// match.
			foreach ( PropertyInfo inf in ReflectionCache.GetPublicInstanceProperties(obj.GetType()) )
			{
				try {
					object my = inf.GetValue( this, null );
					object o2 = inf.GetValue( obj, null );
					if(my != null && o2 != null && !my.Equals(o2))
						return false;
				}
				catch ( TargetException ) { return false; }
				catch {}
			}
			return true;
		}

		public override string ToString() {
			return data.ToString();
		}

		protected void Set( string hex, int index, int count ) {
			// Pads to count and keeps the last count characters, so Set("5", 4, 3) writes "005"
			// and Set("1A3", 0, 2) writes "A3".
			string padded = hex.PadLeft(count,'0');
			string value = padded.Substring(padded.Length - count);
			for ( int i = 0; i < count; i++ )
			{
				if ( data[ index + i ] != value[ i ] )
				{
					data[ index + i ] = value[ i ];
					_modified = true;
				}
			}
		}

		protected void Set( bool value, int index ) {
			char chr = value ? '1' : '0';
			if ( data[ index ] != chr ) {
				data[ index ] = chr;
				_modified = true;
			}
		}
	}
}
