/*
 * Pairs a profile name response with its channel config response; both start null.
 */
using Talrenix.Cfm.Protocol;
using Talrenix.Communications.Logging;

namespace Talrenix.Cfm.Library
{
   public class ProfileEntry
   {
      public ProfileNameResponse ProfileName;
      public ProfileChannelConfigResponse ProfileConfig;

      public ProfileEntry()
      {

      }
   }
}
