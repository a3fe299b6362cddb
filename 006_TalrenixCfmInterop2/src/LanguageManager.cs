using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    /// <summary>
    /// COM-visible manager of ForceView's language. Languages are named by culture name ("en"),
    /// the ones the string catalogue has texts for.
    /// </summary>
    [ProgId(ProgIds.Language)]
    [Guid("c6a1e0f4-8d27-4b9e-b3f5-71d2a9e4c085")]
    [ClassInterface(ClassInterfaceType.None)]
    public class LanguageManager : BaseManager, ILanguageManager
    {
        private readonly Talrenix.Utilities.ResourceManager _resources;
        private readonly Action<CultureInfo> _translateTo;

        /// <summary>
        /// translateTo switches ForceView's windows to the culture; it runs on the UI thread.
        /// </summary>
        public LanguageManager(Talrenix.Utilities.ResourceManager resources, Action<CultureInfo> translateTo)
            : base(typeof(ILanguageManager))
        {
            _resources = resources;
            _translateTo = translateTo;
        }

        private CultureInfo Find(string langCode)
        {
            return Talrenix.Utilities.ResourceManager.GetCultures(_resources)
                .FirstOrDefault(c => string.Equals(c.Name, langCode, StringComparison.OrdinalIgnoreCase));
        }

        bool ILanguageManager.SetLanguage(string langCode)
        {
            CultureInfo culture = Find(langCode);
            if (culture == null)
                return false;
            OnUiThread(_translateTo, culture);
            return true;
        }

        bool ILanguageManager.HasLanguage(string langCode)
        {
            return Find(langCode) != null;
        }

        string[] ILanguageManager.GetLanguages()
        {
            return Talrenix.Utilities.ResourceManager.GetCultures(_resources).Select(c => c.Name).ToArray();
        }

        string ILanguageManager.GetCurrentLanguage()
        {
            return Talrenix.Utilities.ResourceManager.CultureInfo.Name;
        }
    }
}
