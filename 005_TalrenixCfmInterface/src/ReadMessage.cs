namespace Talrenix.Cfm.Interface
{
    internal class ReadMessage : Message
    {
        public ReadMessage(string data)
            :base(data)
        {
            // Six chars is the smallest frame with a device digit, checksum and ETX.
            if (data.Length < 6) throw new ParsingException("The message is too short.", ExceptionType.LengthTooShort);
            // Data layout
            // STX | Command | Device index | Checksum (2 characters) | ETX
        }
    }
}
