using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
	/// <summary>
	/// Off is the first value, so it is the default. LogIdle is a running log waiting for its next curve.
	/// </summary>
	public enum CfmLogState { Off, Logging, Viewing, LogCommandStop, None = Off, Stopped = Off, LogIdle = Logging, Manual = Logging, Open = Viewing }
}
