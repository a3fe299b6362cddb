/*
 * Keeps one shared list of distinct path strings that callers add to and remove from.
 */
using System.Collections.Generic;

namespace ForceView
{
    internal static class Paths
    {
        public static bool Add(string path)
        {
            if (!_paths.Contains(path))
            {
                _paths.Add(path);
            }
            // Returns true even when the path was already present, so callers cannot tell whether
            // it was added.
            return true;
        }
        public static void Remove(string path)
        {
            _paths.Remove(path);
        }

        private static readonly List<string> _paths = new List<string>();
    }
}
