using System;
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>
    /// The drawing surface a control paints into and hands to its decorators: an off-screen
    /// bitmap the size of the control and a Graphics on it.
    /// </summary>
    public class ImagingState : IDisposable
    {
        Bitmap _bitmap = new Bitmap(1, 1);
        Graphics _graphics;

        public ImagingState()
        {
            _graphics = Graphics.FromImage(_bitmap);
        }

        public Bitmap Bitmap
        {
            get { return _bitmap; }
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        /// <summary>
        /// Makes a new bitmap when the size changed; sizes below one pixel are drawn as one pixel.
        /// </summary>
        public void EnsureSize(Size size)
        {
            int width = Math.Max(1, size.Width), height = Math.Max(1, size.Height);
            if (_bitmap.Width == width && _bitmap.Height == height)
            {
                return;
            }
            _graphics.Dispose();
            _bitmap.Dispose();
            _bitmap = new Bitmap(width, height);
            _graphics = Graphics.FromImage(_bitmap);
            _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            _graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        }

        public virtual void Dispose()
        {
            _graphics.Dispose();
            _bitmap.Dispose();
        }
    }
}
