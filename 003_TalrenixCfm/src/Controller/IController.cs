/*
 * Exposes an object's ControllerBase through one read-only property.
 */
namespace Talrenix.Cfm.Controller
{
    public interface IController
    {
        ControllerBase Controller { get; }
    }
}
