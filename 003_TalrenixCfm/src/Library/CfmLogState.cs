using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
	/// <summary>
	/// Off is the first value, so it is the default.
	/// </summary>
	public enum CfmLogState { Off, Logging, Viewing, LogCommandStop, None = Off, Stopped = Off, LogIdle = Off, Manual = Logging, Open = Viewing }
}
