// ReportWriter was written against PDFsharp 1.x; the build uses PDFsharp 6.2.4. The old font style
// enum is XFontStyleEx there, and XGraphics takes XRect where 1.x also took System.Drawing
// rectangles: the alias and the three extension methods below bridge exactly those calls.
global using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

using System;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Talrenix.Cfm.TerminalValidation
{
    internal static class PdfSharpBridge
    {
        public static void DrawString(this XGraphics graph, string text, XFont font, XBrush brush, RectangleF r, XStringFormat format)
        {
            graph.DrawString(text, font, brush, new XRect(r.X, r.Y, r.Width, r.Height), format);
        }

        public static void DrawRectangle(this XGraphics graph, XPen pen, RectangleF r)
        {
            graph.DrawRectangle(pen, new XRect(r.X, r.Y, r.Width, r.Height));
        }

        public static void DrawImage(this XGraphics graph, XImage image, Rectangle r)
        {
            graph.DrawImage(image, new XRect(r.X, r.Y, r.Width, r.Height));
        }

        /// <summary>
        /// PDFsharp must be able to resolve a font before the first XFont is made, and ReportWriter
        /// makes its fonts in field initialisers: so the resolver is set when the assembly loads.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void SetFontResolver()
        {
            GlobalFontSettings.FallbackFontResolver = new DejaVuFontResolver();
        }
    }

    /// <summary>
    /// Resolves every font family to the installed DejaVu Sans faces (Debian fonts-dejavu-core),
    /// for systems where PDFsharp finds no font of the asked name.
    /// </summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        private const string FontDir = "/usr/share/fonts/truetype/dejavu";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string face = "DejaVuSans" + (bold && italic ? "-BoldOblique" : bold ? "-Bold" : italic ? "-Oblique" : "");
            return new FontResolverInfo(face);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(FontDir, faceName + ".ttf"));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks a method the runtime calls when the assembly is loaded (C# 9); .NET Framework 4.8 does
    /// not declare it, the compiler only needs the name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
