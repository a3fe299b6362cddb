/*
 * Splits one profile file path into its full path, file name and extension-less name, e.g.
 * "C:\p\a.prf" gives "a.prf" and "a".
 */
namespace Talrenix.Cfm.Library
{
    public class FileList
    {
        public string ProfileFile { get; private set; }
        public string ProfileName { get; private set; }
        public string ProfilePath { get; private set; }

        public FileList()
        {
        }

        public FileList(string file)
        {
            ProfilePath = file;
            ProfileName = System.IO.Path.GetFileNameWithoutExtension(file);
            ProfileFile = System.IO.Path.GetFileName(file);
        }
    }
}
