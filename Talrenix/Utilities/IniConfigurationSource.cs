using System.Collections.Generic;
using System.IO;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Keys and values of an INI file ("key=value" lines under one [section]), in file order.
    /// Nothing is read until Reload.
    /// </summary>
    public abstract class IniConfigurationSource
    {
        private readonly string _path;
        private readonly List<string> _keys = new List<string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private string _section;

        protected IniConfigurationSource(string path)
        {
            _path = path;
        }

        /// <summary>
        /// The section name written when the file has none yet.
        /// </summary>
        protected abstract string GetNewConfigurationName();

        /// <summary>
        /// The value of key, or null when the file has no such key.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return _values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                if (!_values.ContainsKey(key))
                    _keys.Add(key);
                _values[key] = value;
            }
        }

        public string[] GetKeys()
        {
            return _keys.ToArray();
        }

        /// <summary>
        /// Reads the file again; a missing file gives no keys.
        /// </summary>
        public virtual void Reload()
        {
            _keys.Clear();
            _values.Clear();
            _section = null;
            if (!File.Exists(_path))
                return;

            foreach (string raw in File.ReadAllLines(_path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';')
                    continue;

                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    if (_section == null)
                        _section = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }

                int eq = line.IndexOf('=');
                if (eq > 0)
                    this[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        /// <summary>
        /// Writes every key to the file, creating it when new.
        /// </summary>
        public void Save()
        {
            List<string> lines = new List<string>();
            lines.Add("[" + (_section ?? GetNewConfigurationName()) + "]");
            foreach (string key in _keys)
                lines.Add(key + "=" + _values[key]);
            File.WriteAllLines(_path, lines.ToArray());
        }
    }
}
