/*
 * Bundles the device, output, input and IP settings as four read-only properties.
 */
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
	public interface ISettingsResponses
	{
		IDeviceSettings DeviceSettings { get; }
		IOutputSettings OutputSettings { get; }
		IInputSettings InputSettings { get; }
		ICfmIPSettings CfmIPSettings { get; }
	}
}
