using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using MeldeRix.Util;

namespace MeldeRix.Graphics.OpenGL
{
	/// <summary>
	/// High-level library for rapidly creating OpenGL text.
	/// </summary>
	public class OpenGLText
	{
		private const int FIRST = 32;       // First Character (ASCII Code)
		/// <summary>
		/// LAST equals char.MaxValue, so CheckChar only ever replaces characters below the space.
		/// </summary>
		private const int LAST = 65535;      // Last Character (ASCII Code)
		private const char WHITESPACE = ' ';// Whitespace

		private Dictionary<char, int> charToDisplayListMap;
		private System.Drawing.Font font;
		
		/// <summary>
		/// Constructs a new OpenGLText object with a default font.
		/// </summary>
		public OpenGLText() : this(new System.Drawing.Font("Lucida Console", 8.5f, System.Drawing.FontStyle.Regular))
		{
		}
		
		/// <summary>
		/// Constructs a new OpenGLText object with the provided font.
		/// </summary>
		/// <param name="font"></param>
		public OpenGLText(System.Drawing.Font font)
		{
			charToDisplayListMap = new Dictionary<char, int>();
			
			this.font = font;
		}
		
		/// <summary>
		/// Only reports. Display lists are deleted only by CleanUp or Dispose, which need a current
		/// GL context.
		/// </summary>
		~OpenGLText()
		{
			if( charToDisplayListMap.Count != 0 )
				DebugWin.WriteLine("GLText was not disposed properly");
		}

		/// <summary>
		/// Disposed managed and unmanaged resources used by this object.
		/// </summary>
		public void Dispose()
		{
			CleanUp();
		}
		
		#region External interop declarations

		#region Device context

		[DllImport("user32.dll", EntryPoint="GetDC")]
		static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("gdi32.dll", EntryPoint = "SelectObject", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
		
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		static extern bool DeleteObject(IntPtr hObject);

		#endregion

		#region OpenGL

		/// <summary>
		/// Builds per-character fonts in OpenGL
		/// </summary>
		[DllImport("Opengl32.dll", EntryPoint = "wglUseFontBitmapsW")]
		[return: MarshalAsAttribute(UnmanagedType.Bool)]
		static extern Boolean wglUseFontBitmapsW(IntPtr hdc, UInt32 first, UInt32 count, UInt32 listBase);

		#endregion

		#endregion		
		
		/// <summary>
		/// Prints text at the specified 3D coordinates.
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="text"></param>
		public void Print(MeldeRix.Vectorf pos, string text)
		{
			GL.RasterPos3f(pos.X, pos.Y, pos.Z);
			CallListsForText(text);
			// Resets the raster position so later raster drawing does not start at the text
			// position.
			GL.RasterPos3f(0, 0, 0);
		}

		/// <summary>
		/// Characters without a display list are gathered first and built in one batch, sharing one
		/// DC and font selection. The second loop relies on every character of the text being in
		/// the map by then.
		/// </summary>
		private void CallListsForText(string text)
		{
			HashSet<char> unknownCharacters = new HashSet<char>();
			for (int i = 0; i != text.Length; ++i)
			{
				// Control characters all map to the space, so they share one display list.
				char aChar = CheckChar(text[i]);
				if( !charToDisplayListMap.ContainsKey(aChar) )
				{
					unknownCharacters.Add(aChar);
				}
			}
			if( unknownCharacters.Count > 0 )
			{
				BuildFont(unknownCharacters);
			}
			
			for (int i = 0; i != text.Length; ++i)
			{
				char aChar = CheckChar(text[i]);
				int displayListNumber = charToDisplayListMap[aChar];
				GL.CallList(displayListNumber);
			}
		}

		private char CheckChar(char aChar)
		{
			if( aChar < WHITESPACE || aChar > LAST )
				return WHITESPACE;
			
			return aChar;
		}
		
		/// <summary>
		/// Needs a current GL context, because GenLists is called. Builds exactly one display list
		/// per character with a clone of the font. The clone is disposed at the end.
		/// </summary>
		private void BuildFont(HashSet<char> unknownCharacters)
		{
			IntPtr dc = OpenGLText.GetDC(IntPtr.Zero);					// Get dc		
			
			System.Drawing.Font fnt = (System.Drawing.Font) font.Clone();	// Clone font
			IntPtr hFont = fnt.ToHfont();					// Create it by handle (Win32 API)
			
			IntPtr oldFont = SelectObject(dc, hFont);		// Sets our new font
			
			foreach( char aChar in unknownCharacters )
			{
				int lists = GL.GenLists(1);
				// A count of 1 fills only list `lists` with the glyph for aChar.
				OpenGLText.wglUseFontBitmapsW(dc, aChar, 1, (uint) lists);	// Builds 1 character-list starting at 'base'
				
				charToDisplayListMap.Add(aChar, lists);
			}
			
			// Restores the previous font before DeleteObject, so the GDI font is not deleted while
			// it is still selected into the DC.
			OpenGLText.SelectObject(dc, oldFont);
			OpenGLText.DeleteObject(hFont);
			
			fnt.Dispose();
			fnt = null;
			
			OpenGLText.ReleaseDC(IntPtr.Zero, dc);
		}

		/// <summary>
		/// After clearing, the next Print rebuilds the lists it needs.
		/// </summary>
		public void CleanUp()
		{
			foreach( int displayNumber in charToDisplayListMap.Values )
			{
				GL.DeleteLists(displayNumber, 1); // Delete the character's list
			}
			charToDisplayListMap.Clear();
		}
	}
}
