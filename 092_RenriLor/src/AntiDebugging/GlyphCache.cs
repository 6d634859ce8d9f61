/*
 * Draws text in an OpenGL context by turning characters into display lists made from GDI font
 * bitmaps and caching the list id for each character. DrawText sets the raster position, and
 * RenderString normalizes each character, gathers those with no cached list, builds lists for them
 * in one pass over a desktop DC, then calls each character's list in text order. SetSize replaces
 * the font and resets fontChanged, which RenderString checks so it can delete every cached list
 * before drawing. GenLists, CallList and DeleteLists act on whichever GL context is current, so
 * drawing, rebuilding and Dispose all need that context to be current.
 */
namespace AntiDebugging
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using RenriLor;
    
    class GlyphCache : IDisposable
    { 
    
        #region Private variables

        /// <summary>
        /// Maps each normalized character to the display list that draws its bitmap; ids belong to
        /// the GL context current when they were generated.
        /// </summary>
        private Dictionary<char, uint> glyphLists;
        /// <summary>
        /// When true, the next RenderString deletes all cached lists and empties glyphLists, so
        /// glyphs are rebuilt from the current font.
        /// </summary>
        private bool fontChanged;

        #endregion

        #region Contants

        private const int MinChar = 32, MaxChar = 65535;
        private const char DefaultChar = ' ';

        #endregion

        #region Win32 API

        [DllImport("user32.dll", EntryPoint = "GetDC")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        static extern bool ReleaseDC
            (IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll", EntryPoint = "SelectObject", ExactSpelling = true, SetLastError = true)]
        static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Creates count display lists starting at listBase; each one draws the bitmap of glyph
        /// first + i from the font selected into hdc.
        /// </summary>
        [DllImport("Opengl32.dll", EntryPoint = "wglUseFontBitmapsW")]
        static extern bool wglUseFontBitmaps
            (IntPtr hdc, uint first, uint count, uint listBase);
        #endregion

        #region Constructors
        /// <summary>
        /// The family name, size and style all come from stored values.
        /// </summary>
        public GlyphCache()
            : this(new System.Drawing.Font(StringTable.ReadString(2133), EmbeddedBlob.ReadSingle(1732), (System.Drawing.FontStyle)EmbeddedBlob.ReadInt32(1736))) { }

        public GlyphCache(System.Drawing.Font font)
        {
            glyphLists = new Dictionary<char, uint>();
            this.font = font;
            fontChanged = EmbeddedBlob.ReadInt32(1740) != 0;
        }
        #endregion

        #region Public members
        public System.Drawing.Font font { get; private set; }

        #region Dispose
        /// <summary>
        /// Deletes the display lists but leaves the Font object undisposed.
        /// </summary>
        public void Dispose()
        {
            ReleaseLists();
        }
        #endregion

        #region Set font
        public void SetSize(float size)
        {
            // This Font constructor keeps family, size unit and the new size, but not the style,
            // so the new font is regular; lists already built still hold the old font's bitmaps.
            font = new System.Drawing.Font(font.FontFamily, size, font.Unit);
            fontChanged = EmbeddedBlob.ReadInt32(1664) != 0;
        }
        #endregion
        #region Measure string - static
        public SizeF MeasureString(string text)
        {
            return MeasureString(text, font);
        }
        /// <summary>
        /// Measures with GDI+ on a Graphics wrapped around the desktop DC, so no window or GL
        /// context is needed.
        /// </summary>
        public static SizeF MeasureString(string text, System.Drawing.Font font)
        {
            // DC for desktop
            IntPtr hdc = GetDC(IntPtr.Zero);

            try
            {
                // Requires reference to System.Drawing
                using (Graphics graphics = Graphics.FromHdcInternal(hdc))
                {
                    // Uses graphics.MeasureString to calculate size  
                    // of text in pixels.  
                    return graphics.MeasureString(text, font);
                }
            }
            finally
            {
                // Release device context
                ReleaseDC(IntPtr.Zero, hdc);
            }
        }
        #endregion
        #region drawing functions
        /// <summary>
        /// After drawing, the raster position is set again from stored coordinates.
        /// </summary>
        public void DrawText(MeldeRix.Point2d<float> position, string text)
        {
            OpenTK.Graphics.OpenGL.GL.RasterPos2(position.X, position.Y);
            RenderString(text);
            OpenTK.Graphics.OpenGL.GL.RasterPos2(EmbeddedBlob.ReadInt32(1668), EmbeddedBlob.ReadInt32(1672));
        }
        public void DrawText(float x, float y, string text)
        {
            OpenTK.Graphics.OpenGL.GL.RasterPos2(x, y);
            RenderString(text);
            OpenTK.Graphics.OpenGL.GL.RasterPos2(EmbeddedBlob.ReadInt32(1676), EmbeddedBlob.ReadInt32(1680));
        }

        /// <summary>
        /// Works in two passes: the first finds every character with no list so all of them are
        /// built with one DC and one HFONT, and the second calls the lists in order.
        /// </summary>
        private void RenderString(string text)
        {
            if (fontChanged)
            {
                fontChanged = EmbeddedBlob.ReadInt32(1684) != 0;
                ReleaseLists();
            }
            // A set, so a repeated character is built once; "aaa" adds one entry.
            HashSet<char> missingChars = new HashSet<char>();
            for (int index = EmbeddedBlob.ReadInt32(1688);
                index != text.Length;
                index += EmbeddedBlob.ReadInt32(1692))
            {
                // Lookup and drawing both use the normalized character, so characters outside the
                // range share the substitute's list.
                char character = NormalizeChar(text[index]);
                if (!glyphLists.ContainsKey(character))
                {
                    missingChars.Add(character);
                }
            }
            if (missingChars.Count > EmbeddedBlob.ReadInt32(1696))
            {
                BuildLists(missingChars);
            }
            for (int index = EmbeddedBlob.ReadInt32(1700);
                index != text.Length;
                index += EmbeddedBlob.ReadInt32(1704))
            {
                char character = NormalizeChar(text[index]);
                // Throws KeyNotFoundException if a character still has no list, so every character
                // must have been built in the first pass.
                OpenTK.Graphics.OpenGL.GL.CallList(glyphLists[character]);
            }
        }

        /// <summary>
        /// Characters outside a stored range are replaced by a stored substitute character.
        /// </summary>
        private char NormalizeChar(char character)
        {
            if (character < EmbeddedBlob.ReadInt32(1708) || character >
                EmbeddedBlob.ReadInt32(1712))
            {
                return (char)EmbeddedBlob.ReadInt32(1716);
            }
            return character;
        }

        private void BuildLists(HashSet<char> characters)
        {
            IntPtr hdc = GetDC(IntPtr.Zero);
            // The HFONT is made from a copy, which is disposed at the end of this method.
            System.Drawing.Font glyphFont = (System.Drawing.Font)font.Clone();
            IntPtr hFont = glyphFont.ToHfont();
            // The previous font is kept so it can be selected back before the HFONT is deleted.
            IntPtr previousFont = SelectObject(hdc, hFont);
            foreach (char character in characters)
            {
                uint listId = (uint)OpenTK.Graphics.OpenGL.GL.GenLists(EmbeddedBlob.ReadInt32(1720));
                OpenTK.Graphics.OpenGL.ErrorCode error = OpenTK.Graphics.OpenGL.GL.GetError();
                wglUseFontBitmaps(hdc, character, (uint)EmbeddedBlob.ReadInt32(1724), listId);
                // Assigning through the indexer replaces any earlier id for the same character.
                glyphLists[character] = listId;
            }

            // The HFONT is deselected first because a GDI object should not be deleted while it is
            // still selected into a DC.
            SelectObject(hdc, previousFont);
            DeleteObject(hFont);
            glyphFont.Dispose();
            glyphFont = null;
            ReleaseDC(IntPtr.Zero, hdc);
        }
        #endregion
        #endregion
        #region Private members

        #region IDisposable impl.

        /// <summary>
        /// Deletes every cached list and empties the map; RenderString and Dispose both rely on
        /// this.
        /// </summary>
        private void ReleaseLists()
        {
            foreach (uint listId in glyphLists.Values)
            {
                OpenTK.Graphics.OpenGL.GL.DeleteLists(listId, EmbeddedBlob.ReadInt32(1728));
            }
            glyphLists.Clear();
        }
        #endregion
        #endregion
    }
}
