using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Screenshots of the screen or of one window, copied from what is on screen.
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// The whole primary screen.
        /// </summary>
        public Image CaptureScreen()
        {
            return Capture(Screen.PrimaryScreen.Bounds);
        }

        /// <summary>
        /// The window hWnd (a control of this program) as it shows on screen.
        /// </summary>
        public Image CaptureWindow(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            return Capture(c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds));
        }

        public void CaptureWindowToFile(IntPtr hWnd, string fileName, ImageFormat format)
        {
            using (Image image = CaptureWindow(hWnd))
                image.Save(fileName, format);
        }

        private static Image Capture(Rectangle bounds)
        {
            Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            return bitmap;
        }
    }
}
