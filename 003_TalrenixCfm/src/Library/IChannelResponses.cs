/*
 * Read-only access to a channel's run curve, learn curve and settings.
 */
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    public interface IChannelResponses
    {
        ICurveResponse RunCurve { get; }
        ICurveResponse LearnCurve { get; }
        IChannelSettings ChannelSettings { get; }
    }
}
