using System.Collections.Generic;
using System.Globalization;

namespace Talrenix.Utilities
{
    /// <summary>
    /// The string catalogue: texts by key and culture.
    /// </summary>
    public abstract class ResourceManager
    {
        private static CultureInfo _culture = CultureInfo.GetCultureInfo(9);

        /// <summary>
        /// The culture GetString(key) reads.
        /// </summary>
        public static CultureInfo CultureInfo
        {
            get { return _culture; }
            set { _culture = value; }
        }

        public static ResourceManager Singleton { get; set; }

        /// <summary>
        /// The languages rm has texts for.
        /// </summary>
        public static IEnumerable<CultureInfo> GetCultures(ResourceManager rm)
        {
            return rm.ListCultures();
        }

        /// <summary>
        /// The text of key in the current culture; never null.
        /// </summary>
        public string GetString(string key)
        {
            return GetString(key, CultureInfo);
        }

        /// <summary>
        /// The text of key in culture; never null.
        /// </summary>
        public abstract string GetString(string key, CultureInfo culture);

        protected abstract IEnumerable<CultureInfo> ListCultures();
    }
}
