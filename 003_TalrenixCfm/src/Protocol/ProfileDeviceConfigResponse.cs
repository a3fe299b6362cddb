using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>Represents a CFM Command 02 Device Profile Configuration Response for the current power on profile.</summary>
	public class ProfileDeviceConfigResponse : ProfileConfigResponse
	{
		private DeviceSettings _settings;

		/// <summary>Represents a CFM Command 02 Device Profile Configuration Response for the current power on profile.</summary>
		/// <param name="data"></param>
		public ProfileDeviceConfigResponse( string data )
			: base( data )
		{
			// Parsed from the payload after the framing is removed.
			_settings = new DeviceSettings( this, this.data );
		}

		/// <summary>The device settings.</summary>
		public DeviceSettings Settings {
			get { return _settings; }
		}
	}
}
