// Stand-in for the Windows shell's COM automation (Shell32, "Shell.Application"), which Mono
// cannot activate. Only what CpmFiles uses to unzip a CPM archive is here, and it does the real
// work with System.IO.Compression: a zip file's namespace lists the archive's top-level entries,
// and CopyHere into a directory's namespace extracts such an entry (with everything under it).
// Listing a directory and copying into a zip file are not done here (nothing calls them).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Shell32
{
    /// <summary>
    /// The shell application object.
    /// </summary>
    public class Shell
    {
        /// <summary>
        /// The folder of a directory or of a .zip file; null when the path is neither.
        /// </summary>
        public Folder NameSpace(object vDir)
        {
            var path = vDir as string;
            if (Directory.Exists(path))
                return new DirectoryFolder(path);
            if (File.Exists(path) && string.Equals(Path.GetExtension(path), ".zip", System.StringComparison.OrdinalIgnoreCase))
                return new ZipFolder(path);
            return null;
        }
    }

    public interface Folder
    {
        FolderItems Items();

        /// <summary>
        /// Copies an item into this folder. vOptions are the shell's copy flags; a file that is
        /// there already is replaced.
        /// </summary>
        void CopyHere(object vItem, object vOptions);
    }

    public class FolderItems : IEnumerable
    {
        private readonly List<ZipItem> _items;

        internal FolderItems(IEnumerable<ZipItem> items)
        {
            _items = items.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>
    /// A top-level entry (file or folder) of a zip archive.
    /// </summary>
    internal class ZipItem
    {
        public string Archive;
        public string Name;
    }

    internal class ZipFolder : Folder
    {
        private readonly string _archive;

        public ZipFolder(string archive)
        {
            _archive = archive;
        }

        public FolderItems Items()
        {
            using (var zip = ZipFile.OpenRead(_archive))
            {
                return new FolderItems(zip.Entries.Select(e => e.FullName.Replace('\\', '/').Split('/')[0])
                                                  .Where(n => n.Length > 0).Distinct()
                                                  .Select(n => new ZipItem { Archive = _archive, Name = n }));
            }
        }

        public void CopyHere(object vItem, object vOptions)
        {
            throw new System.NotSupportedException("The stand-in only copies out of a zip archive.");
        }
    }

    internal class DirectoryFolder : Folder
    {
        private readonly string _dir;

        public DirectoryFolder(string dir)
        {
            _dir = Path.GetFullPath(dir);
        }

        public FolderItems Items()
        {
            throw new System.NotSupportedException("The stand-in only lists the items of a zip archive.");
        }

        public void CopyHere(object vItem, object vOptions)
        {
            var item = (ZipItem)vItem;
            using (var zip = ZipFile.OpenRead(item.Archive))
            {
                foreach (var entry in zip.Entries)
                {
                    var name = entry.FullName.Replace('\\', '/');
                    if (name != item.Name && !name.StartsWith(item.Name + "/"))
                        continue;

                    var target = Path.GetFullPath(Path.Combine(_dir, name));
                    if (!target.StartsWith(_dir + Path.DirectorySeparatorChar))
                        continue;

                    if (name.EndsWith("/"))
                    {
                        Directory.CreateDirectory(target);
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }
    }
}
