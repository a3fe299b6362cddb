/*
 * Declares a memberless interface that marks validation-mode responses as a kind of IResponse.
 */
namespace Talrenix.Cfm.Protocol
{
    public interface IValidationModeResponse : IResponse
    {
    }
}
