/*
 * Parses a text reply whose first character is the profile count as one hex digit and whose
 * remainder is the channel count in hex; for example, "3A" gives 3 profiles and 10 channels.
 */
using System.Globalization;

namespace Talrenix.Cfm.Protocol
{
    public class ProfileInfoResponse : TextResponse
    {
        public ProfileInfoResponse(string data)
            : base(data)
        {
            
        }

        public byte NumberOfProfiles
        {
            get
            {
                return byte.Parse(data.Substring(0, 1), NumberStyles.HexNumber);
            }
        }

        public uint NumberOfChannels
        {
            get
            {
                return uint.Parse(data.Substring(1), NumberStyles.HexNumber);
            }
        }
    }
}
