using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;

namespace Talrenix.Utilities
{
    /// <summary>
    /// The string catalogue read from a SQLite file (language.db): one row per key and culture
    /// in the table Strings (Key, LCID, Text).
    /// </summary>
    public class DbResourceManager : ResourceManager
    {
        private readonly Dictionary<int, Dictionary<string, string>> _texts = new Dictionary<int, Dictionary<string, string>>();

        /// <summary>
        /// Reads every text of the file at path.
        /// </summary>
        public DbResourceManager(string path)
        {
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + path + ";Read Only=True"))
            {
                c.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT LCID, Key, Text FROM Strings", c))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        Dictionary<string, string> texts;
                        int lcid = r.GetInt32(0);
                        if (!_texts.TryGetValue(lcid, out texts))
                        {
                            texts = new Dictionary<string, string>();
                            _texts.Add(lcid, texts);
                        }
                        texts[r.GetString(1)] = r.GetString(2);
                    }
                }
            }
        }

        /// <summary>
        /// The text of key in culture, else in its parent cultures (en-US falls back to en);
        /// a key without a text gives the key itself.
        /// </summary>
        public override string GetString(string key, CultureInfo culture)
        {
            for (CultureInfo c = culture; ; c = c.Parent)
            {
                Dictionary<string, string> texts;
                string text;
                if (_texts.TryGetValue(c.LCID, out texts) && texts.TryGetValue(key, out text))
                    return text;
                if (c.Equals(CultureInfo.InvariantCulture))
                    return key;
            }
        }

        protected override IEnumerable<CultureInfo> ListCultures()
        {
            List<CultureInfo> cultures = new List<CultureInfo>();
            foreach (int lcid in _texts.Keys)
                cultures.Add(CultureInfo.GetCultureInfo(lcid));
            return cultures;
        }
    }
}
