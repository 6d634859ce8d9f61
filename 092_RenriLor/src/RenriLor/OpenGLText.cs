using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK.Graphics.OpenGL;
using MeldeRix;
using System.Runtime.InteropServices;

namespace RenriLor
{
    /// <summary>
    /// class that should simplify rendering text with OpenGL. 
    /// It uses System.Drawing.Font to render TrueType fonts through OpenGl.
    /// </summary>
    class OpenGLText : IDisposable
    {
        /// <summary>
        /// DisplayLists for the chars used at the Screen at the moment.
        /// </summary>
        private Dictionary<char, uint> charToDisplayListMap;

        /// <summary>
        /// The font that is used to render text.
        /// </summary>
        public Font font { get; private set; }

        /// <summary>
        /// true, if the style or Size of the font has changed. In this case we mus build new DisplayLists.
        /// </summary>
        private bool FontChanged;

        /// <summary>
        /// Get the Device context handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// close Device Context Handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Selects a GDI object into a device context.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true, SetLastError = true)]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        /// <summary>
        /// Deletes a GDI object.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Creates bitmap display lists for glyphs of the font selected into the device context.
        /// </summary>
        [DllImport("Opengl32.dll", EntryPoint = "wglUseFontBitmapsW")]
        private static extern bool wglUseFontBitmapsW(IntPtr hdc, uint first, uint count, uint listBase);

        //The first std character
        private const int FIRST = 32;
        //The last supported character. This is for unicode char set. Character Set: http://en.wikipedia.org/wiki/List_of_Unicode_characters
        private const int LAST = 65535;
        //The whitespace character.
        private const char WHITESPACE = ' ';

        #region constructors

        /// <summary>
        /// Creates a new Text renderer, uses the Lucida Console Font, Size: 8.5 by default.
        /// </summary>
        public OpenGLText()
            : this(new Font("Lucida Console", 8.5f))
        {
        }

        /// <summary>
        /// creates a new text renderer by using the gifen Font.
        /// </summary>
        /// <param name="font">The font which is used by the renderer.</param>
        public OpenGLText(Font font)
        {
            // Maps each rendered char to its own one-entry display list. Lists are created on
            // demand the first time a char is printed.
            charToDisplayListMap = new Dictionary<char, uint>();
            this.font = font;
            this.FontChanged = false;
        }

        /// <summary>
        /// This is not the right way to do it cause the finalizer gets executet by another thread. 
        /// </summary>
        ~OpenGLText()
        {
            // Only reads the count. GL lists can't be deleted here, so Dispose must be called on
            // the thread with the GL context.
            int test = charToDisplayListMap.Count;
        }

        #endregion constructors

        #region functions

        #region public

        /// <summary>
        /// Cleans up resources
        /// </summary>
        public void Dispose()
        {
            // Deletes the display lists through GL, so it needs the context that created them to
            // be current.
            CleanUp();
        }

        /// <summary>
        /// this method call forces a rebuild of the Font,
        /// and with that a resizing of the font.
        /// </summary>
        /// <param name="newValue">The font size.</param>
        public void ChangeFontSize(float newValue)
        {
            // Sets a flag rather than rebuilding at once. The old lists are dropped on the next
            // print, where a GL context is expected. The previous Font is replaced without being
            // disposed here.
            font = new Font(font.FontFamily, newValue, font.Style);
            FontChanged = true;
        }

        /// <summary>
        /// Using this method we measure the resulting string bounds in px (screen coordinates).
        /// </summary>
        /// <param name="text">The text to measure.</param>
        /// <returns>A Size Object.</returns>
        public SizeF MeasureString(string text)
        {
            return MeasureString(text, this.font);
        }

        /// <summary>
        /// Using this method we measure the resulting string bounds in px (screen coordinates).
        /// </summary>
        /// <param name="text">The string to measure.</param>
        /// <param name="font">The font used to measure the string.</param>
        /// <returns>A Size Object.</returns>
        public static SizeF MeasureString(string text, Font font)
        {
            // Measurement uses the screen DC, so the result is in screen pixels and independent of
            // any GL state.
            IntPtr deviceContext = GetDC(IntPtr.Zero);
            try
            {
                using (Graphics g = Graphics.FromHdc(deviceContext))
                {
                    return g.MeasureString(text, font);
                }
            }
            finally
            {
                // Since we're dealing with IntPtr, we need to manage it manually.
                ReleaseDC(IntPtr.Zero, deviceContext);
            }
        }

        /// <summary>
        /// Renders a string at a given Screen position.
        /// </summary>
        /// <param name="pos">The screen position.</param>
        /// <param name="text">is the text that should be rendered.</param>
        public void Print(Point2d<float> pos, string text)
        {
            // apply the translation..
            OpenTK.Graphics.OpenGL.GL.RasterPos2(pos.X, pos.Y);
            // render the text
            CallListsForText(text);
            // move the RasterPos back to 0 0
            OpenTK.Graphics.OpenGL.GL.RasterPos2(0, 0);
        }

        /// <summary>
        /// Renders a string at a given Screen position.
        /// </summary>
        /// <param name="x">the x Screen position.</param>
        /// <param name="y">the y Screen position.</param>
        /// <param name="text">is the text that should be rendered.</param>
        public void Print(float x, float y, string text)
        {
            // apply the translation..
            OpenTK.Graphics.OpenGL.GL.RasterPos2(x, y);
            // render the text
            CallListsForText(text);
            // move the RasterPos back to 0 0
            OpenTK.Graphics.OpenGL.GL.RasterPos2(0, 0);
        }

        #endregion public

        #region private

        /// <summary>
        /// Renders the chars in a string.
        /// </summary>
        /// <param name="text">The string to be rendered.</param>
        private void CallListsForText(string text)
        {
            // Check if the last font was changed
            if (FontChanged)
            {
                //set state to unchanged
                FontChanged = false;
                //remove the old DisplayLists.
                CleanUp();
                //have to build again
            }

            // A set, so repeated characters in one string get only one display list each.
            HashSet<char> unknownCharacters = new HashSet<char>();
            //Build the unknown characters.
            for (int i = 0; i != text.Length; i++)
            {
                char testedChar = this.CheckChar(text[i]);
                if (!charToDisplayListMap.ContainsKey(testedChar))
                {
                    // Add char to unknown characters set.
                    unknownCharacters.Add(testedChar);
                }
            }

            //Check if set contains new characters..
            if (unknownCharacters.Count > 0)
            {
                //if build new font for character.
                BuildFont(unknownCharacters);
            }

            // Render the characters. Call the DisplayList for every char.
            for (int i = 0; i != text.Length; i++)
            {
                // The same CheckChar mapping is applied as in the build pass, so every lookup here
                // finds a list built above.
                char checkedChar = this.CheckChar(text[i]);
                // Draws the display list text.
                OpenTK.Graphics.OpenGL.GL.CallList(charToDisplayListMap[checkedChar]);
            }
        }

        /// <summary>
        /// To avoid a rebuild of the fonts we should check, if the chars
        /// which we want to render are between fist and last.
        /// Else replace it with ' '.
        /// </summary>
        /// <param name="aChar">The char wich should be checked.</param>
        /// <returns>The checked char.</returns>
        private char CheckChar(char aChar)
        {
            // Chars below 32, such as control characters like '\n', render as a space. No char
            // exceeds LAST, since LAST equals char.MaxValue.
            if (aChar < FIRST || aChar > LAST)
            {
                return WHITESPACE;
            }
            else
            {
                return aChar;
            }
        }

        /// <summary>
        /// This method builds OpenGL Fonts from System.Drawing.Fonts to be displayed by OpenGl.
        /// This is done in a DisplayList. The displayList represents a character. The advantages is, the speed, but the font consumes more memory.
        /// </summary>
        /// <param name="unknownCharacters">The chars for witch the unknownCharacters.</param>
        private void BuildFont(HashSet<char> unknownCharacters)
        {
            // Get the Device Context of the "desktop" - Like we want to print it to the screen.
            IntPtr hdc = GetDC(IntPtr.Zero);

            // make a copy of the font, the cloning thing avoids a problem wich windows,
            // if the font could not be opened.
            Font myFont = (Font)font.Clone();
            // making a Handle of the Font.
            IntPtr hFont = myFont.ToHfont();
            // Select our Font into the made Device context. Grap the outdated Context.
            IntPtr hOldFont = SelectObject(hdc, hFont);
            // render the unknown chars to DisplayLists.
            foreach (char aCha in unknownCharacters)
            {
                // Reserve a list / the display list number
                uint displayList = (uint)OpenTK.Graphics.OpenGL.GL.GenLists(1);


                // Clears any pending GL error left by earlier calls before the wgl call runs.
                OpenTK.Graphics.OpenGL.GL.GetError();   // NECESSARY TO PREVENT SYSTEM EXCEPTION ON THREAD

                // create a DisplayList for every char.

                //Render Text
                wglUseFontBitmapsW(hdc, aCha, 1, displayList);

                // we add the display list to our dictionary
                charToDisplayListMap.Add(aCha, displayList);
            }
            // select the old font back into the device context
            SelectObject(hdc, hOldFont);
            // free resources
            DeleteObject(hFont);
            // free resources
            myFont.Dispose();
            // zero the font
            myFont = null;
            // release the device context.
            ReleaseDC(IntPtr.Zero, hdc);
        }

        /// <summary>
        /// This method cleans up the resources we have created so far to avoid memory leak.
        /// </summary>
        private void CleanUp()
        {
            // Each list was generated singly, so each is deleted one at a time.
            foreach (uint aDisplayListNumber in charToDisplayListMap.Values)
            {
                OpenTK.Graphics.OpenGL.GL.DeleteLists(aDisplayListNumber, 1);
            }
            charToDisplayListMap.Clear();
        }

        #endregion private
        #endregion functions
    }
}
