/*
 * Defines the command byte carried as the second character of framed messages.
 */
namespace Talrenix.Cfm.Interface
{
    internal enum Commands : byte
    {
        Write = 0x30,
        Read = 0x31,
        Acknowledge = 0x41,
        Error = 0x45
    }
}
