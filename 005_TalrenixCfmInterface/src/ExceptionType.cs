/*
 * Reasons a ParsingException carries; message constructors throw LengthTooShort for short input.
 */
namespace Talrenix.Cfm.Interface
{
    internal enum ExceptionType
    {
        None,
        LengthTooShort
    }
}
