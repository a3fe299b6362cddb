using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Talrenix.Utilities
{
    /// <summary>
    /// One XML file holding the public instance fields of the subclass, one element per field.
    /// The constructor does not load: the subclass assigns its defaults and then calls Reload,
    /// which overwrites the fields the file holds; a missing file or element keeps the default.
    /// </summary>
    public abstract class XmlSettingsFile
    {
        private readonly string _path;

        protected XmlSettingsFile(string path)
        {
            _path = path;
        }

        public void Reload()
        {
            if (!File.Exists(_path))
                return;

            // Read as a file, like the check above: XDocument.Load(string) takes a URI, which reads a
            // backslash as a folder separator.
            XElement root;
            using (Stream s = File.OpenRead(_path))
                root = XDocument.Load(s).Root;
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                XElement e = root.Element(f.Name);
                if (e != null)
                    f.SetValue(this, TypeDescriptor.GetConverter(f.FieldType).ConvertFromInvariantString(e.Value));
            }
        }

        public void Save()
        {
            XElement root = new XElement(GetType().Name);
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                root.Add(new XElement(f.Name, TypeDescriptor.GetConverter(f.FieldType).ConvertToInvariantString(f.GetValue(this))));

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            new XDocument(root).Save(_path);
        }
    }
}
