using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
    public static class CfmOps
    {
        /// <summary>
        /// The string catalogue shared by every form.
        /// </summary>
        public static ResourceManager RM { get; set; }
    }
}
