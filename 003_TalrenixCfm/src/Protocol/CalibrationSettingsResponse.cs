/*
 * Parses the message data into a CalibrationSettings object that keeps a link back to this
 * response; the setter can replace it.
 */
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	public class CalibrationSettingsResponse : TextResponse
	{
		private ICalibrationSettings _settings;

		public CalibrationSettingsResponse( string data )
			: base( data )
		{
			_settings = new CalibrationSettings( this, this.data );
		}

		public ICalibrationSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

	}
}
