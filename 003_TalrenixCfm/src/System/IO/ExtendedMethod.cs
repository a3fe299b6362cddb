/*
 * Adds a FileInfo extension that renames a file within its own directory to a new name and
 * extension. It first deletes a different file already at the target, then moves the file and
 * returns the new full path.
 */
namespace System.IO
{
    /// <summary>
    /// FileInfo里扩展的方法
    /// </summary>
    public static class ExtendedMethod
    {
        /// <summary>
        /// 根据当前文件名新名称与扩展名返回FileInfo重命名后的路径
        /// </summary>
        /// <param name="fileInfo">文件名</param>
        /// <param name="newName">新名称</param>
        /// <param name="newExtension">扩展名</param>
        /// <returns>重命名后的文件路径</returns>
        public static string Rename(this FileInfo fileInfo, string newName, string newExtension)
        {
            // 新路径
            string newPath = Path.Combine(fileInfo.Directory.FullName, Path.ChangeExtension(newName, newExtension));

            // An existing file at the target is deleted only when it is not this file. The paths
            // must differ exactly, and either they also differ ignoring case or the directory
            // listing holds a file with exactly the target name. A case-only rename on a
            // case-insensitive volume therefore keeps the source. This outer check governs only
            // the delete; the move always runs.
            if (!Directory.Exists(newPath))
            if (File.Exists(newPath) && !string.Equals(newPath, fileInfo.FullName, StringComparison.Ordinal)
                && (!string.Equals(newPath, fileInfo.FullName, StringComparison.OrdinalIgnoreCase)
                    || Array.Exists(fileInfo.Directory.GetFiles(), f => string.Equals(f.FullName, newPath, StringComparison.Ordinal))))
                File.Delete(newPath);   // 文件名可重写

            // 移动文件
            fileInfo.MoveTo(newPath);

            // 重命名后的路径
            return newPath;
        }
    }
}
