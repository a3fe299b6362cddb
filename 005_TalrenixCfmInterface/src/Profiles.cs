/*
 * Holds a fixed list of 100 profile strings addressed by zero-based index and stores them in a
 * key=value config file whose keys start at 1. On first use, the single instance fills every slot
 * with an empty string and then loads the file. Interface looks up a slot by the profile index
 * taken from a write message. Save writes every slot, including empty ones, so a later Reload
 * restores the same list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.Interface
{
    /// <summary>
    /// Manages the 100 profiles used for the interface protocol.
    /// </summary>
    public sealed class Profiles
    {
        public static readonly string Path = CfmRegistry.DirPath + "profilelist.config";
        private static readonly Profiles _singleton = new Profiles();
        public const int MaxCount = 100;

        /// <summary>
        /// Gets the Profiles instance.
        /// </summary>
        public static Profiles Instance 
        {
            get { return _singleton; }
        }

        private readonly List<string> _profiles = new List<string>(MaxCount);

        private Profiles()
        {
            // Slots are pre-filled so the indexer and Reload can assign by position; any index
            // outside 0 to 99 throws.
            for (int i = 0; i < MaxCount; i++) _profiles.Add("");
            this.Reload();
        }

        public string this[int index]
        {
            get { return _profiles[index]; }
            set { _profiles[index] = value; }
        }

        /// <summary>
        /// Reloads all the profiles from the config file.
        /// </summary>
        public void Reload()
        {
            try
            {
                if (File.Exists(Path))
                {
                    using (StreamReader reader = new StreamReader(Path))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // A line such as "3=abc" gives key 3 and puts "abc" in slot 2. Lines
                            // without '=' or with a non-numeric key are skipped. A key outside 1
                            // to 100 throws, which ends the load in the empty catch and keeps the
                            // slots read so far.
                            int keyindex = line.IndexOf("=");
                            int keylength = keyindex;
                            int key;
                            // Find the index of "="
                            if (keyindex > -1 && Int32.TryParse(line.Substring(0, keylength), out key))
                            {
                                // Save the value
                                _profiles[key - 1] = line.Substring(keyindex + 1);
                            }
                        }
                        reader.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves all the key-value pairs to disk.
        /// </summary>
        public void Save()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(Path))
                {
                    // Keys start at 1 to match the key minus one that Reload uses as the slot
                    // index.
                    int key = 1;
                    foreach (string value in _profiles)
                    {
                        writer.Write(key++); // Write key
                        writer.Write("="); // Write =
                        writer.WriteLine(value); // Write value
                    }
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch { }
        }
    }
}
