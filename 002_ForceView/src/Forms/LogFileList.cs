/*
 * Describes one existing file for display in a list. It records the file's path, name, size, a
 * model ID and a channel name. ToString returns a one-line summary that the constructor builds
 * once.
 */
namespace ForceView.Forms
{
    using System.IO;

    public class LogFileList
    {
        private string _fileListing;

        public long FileSize { get; set; }

        public string FilePath { get; set; }

        public string FileName { get; set; }

        public int CfmModelID { get; set; }

        public string ChannelName { get; set; }

        public bool IsValid { get; set; }

        public bool IsSelected { get; set; }

        public LogFileList(string filePath, int modelID, string name)
        {
            // A blank or missing path leaves the object unset, so IsValid stays false and ToString
            // returns null.
            if (string.IsNullOrWhiteSpace(filePath) || File.Exists(filePath) == false)
                return;

            CfmModelID = modelID;
            ChannelName = name;
            FilePath = filePath;
            FileName = Path.GetFileNameWithoutExtension(filePath);

            FileInfo ai = new FileInfo(filePath);
            FileSize = ai.Length;
            IsValid = true;
            string szSize = "Bytes";

            // Sizes above 999 bytes become whole kilobytes by integer division; for example, 2500
            // bytes shows as 2 KB.
            if (ai.Length > 999) 
            {
                FileSize = ai.Length/1000;
                szSize = "KB";
            }

            _fileListing = string.Format("File: {0}  [size = {1} {2}] for {3}", FileName, FileSize, szSize, name);
        }

        public override string ToString()
        {
            return _fileListing;
        }
    }
}
