using System;
using System.Drawing;
using System.IO;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Brand colours and small helpers.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The brand blue.
        /// </summary>
        public static Color LogoBlue()
        {
            return LogoBlue(255);
        }

        public static Color LogoBlue(int alpha)
        {
            return Color.FromArgb(alpha, 0, 84, 164);
        }

        /// <summary>
        /// A lighter shade of the brand blue.
        /// </summary>
        public static Color LogoBlueLight()
        {
            return Color.FromArgb(255, 110, 160, 215);
        }

        /// <summary>
        /// The RGB complement of c; alpha is kept.
        /// </summary>
        public static Color Invert(Color c)
        {
            return Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B);
        }

        /// <summary>
        /// Percent of free space left on the drive (mount) that holds path.
        /// </summary>
        public static int DriveSpaceLeftPercent(string path, out long freeSpace, out long totalSize)
        {
            string full = Path.GetFullPath(path);
            DriveInfo drive = null;
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                if (full.StartsWith(d.Name, StringComparison.OrdinalIgnoreCase) && (drive == null || d.Name.Length > drive.Name.Length))
                    drive = d;
            }

            freeSpace = drive.AvailableFreeSpace;
            totalSize = drive.TotalSize;
            return totalSize == 0 ? 0 : (int)(freeSpace * 100 / totalSize);
        }
    }
}
