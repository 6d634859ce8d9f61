// Stand-in for QuickFont's QFont (bitmap font text for OpenGL), which is not served here.
// Compile only: every member throws NotSupportedException.
using System;
using System.Drawing;

namespace QuickFont
{
    public class QFont : IDisposable
    {
        public QFont(Font font)
        {
            throw new NotSupportedException("QuickFont is a compile-only stand-in here.");
        }

        /// <summary>Size of the given text when printed with this font.</summary>
        public SizeF Measure(string text)
        {
            throw new NotSupportedException("QuickFont is a compile-only stand-in here.");
        }

        /// <summary>Prints the text at the current GL position.</summary>
        public void Print(string text)
        {
            throw new NotSupportedException("QuickFont is a compile-only stand-in here.");
        }

        /// <summary>Render options (colour etc.) used by Print.</summary>
        public QFontRenderOptions Options { get; private set; }

        public void Dispose()
        {
        }
    }

    /// <summary>Options QFont prints with.</summary>
    public class QFontRenderOptions
    {
        public OpenTK.Graphics.Color4 Colour;
    }
}
