using System.Globalization;

namespace Talrenix.Utilities
{
    /// <summary>
    /// A form or control whose texts are set from the string catalogue.
    /// </summary>
    public interface ITranslatable
    {
        void Translate(ResourceManager resources, CultureInfo culture);
    }
}
