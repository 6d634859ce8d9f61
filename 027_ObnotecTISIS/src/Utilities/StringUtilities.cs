using System;
using System.Globalization;
using System.Text;

namespace Obnotec.TISIS.Utilities
{
	/// <summary>
	/// Usefull methods to manage string
	/// </summary>
	public static class StringUtilities
	{
		/// <summary>
		/// Removes empty lines from a string
		/// </summary>
		/// <param name="_Value">The value</param>
		/// <returns>The string without empty lines</returns>
		public static string RemoveEmptyLines( string _Value )
		{
			StringBuilder SB = new StringBuilder();
			// Splitting on '\n' alone handles both LF and CRLF text, because Trim then removes the
			// trailing '\r'.
			foreach( var Item in _Value.Split( new[] { '\n' } ) )
			{
				if( !String.IsNullOrWhiteSpace( Item.Trim() ) )
				{
					// Each kept line is trimmed at both ends, so indentation is lost too.
					SB.Append( Item.Trim() + Environment.NewLine );
				}
			}
			// The final Trim drops the last NewLine, so for example "a\n\n b" becomes "a" NewLine
			// "b".
			return SB.ToString().Trim();
		}

		/// <summary>
		/// Extension method for string objects to remove accents
		/// </summary>
		/// <param name="_Text">The text to process</param>
		/// <returns>Without accent</returns>
		public static string RemoveAccents( this string _Text )
		{
			StringBuilder Sbuilder = new StringBuilder();

			// FormD splits an accented letter into its base letter followed by a combining mark,
			// so "é" becomes "e" plus U+0301.
			char[] PlainTextArray = _Text.Normalize( NormalizationForm.FormD ).ToCharArray();

			for( int i = 0; i < PlainTextArray.Length; i += 1 )
			{
				var Text = PlainTextArray[i];
				// Dropping the non-spacing marks keeps only the base letters; the result stays
				// decomposed and is not renormalized.
				if( Char.GetUnicodeCategory( Text ) != UnicodeCategory.NonSpacingMark )
					Sbuilder.Append( Text );
			}
			return Sbuilder.ToString();
		}
	}
}
