using System.Windows;
using Obnotec.TISIS.Localization;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
	internal static class Extensions
	{
		/// <summary>
		/// Transform a string to a formatted string
		/// </summary>
		/// <param name="s">Format string</param>
		/// <param name="args">Arguments to insert</param>
		/// <returns>The formatted string</returns>
		public static string FormatWith(this string s, params object[] args)
		{
			// Same rules as string.Format, so a placeholder index beyond the arguments throws
			// FormatException.
			return string.Format(s, args);
		}
	}
}
