/*
 * Read-only log comment: id, text, class id and class name.
 */
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    public interface ILogComment
    {
        int Id { get; }
        string Comment { get; }
        int ClassID { get; }
        string ClassName { get; }
    }
}
