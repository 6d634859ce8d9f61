using System.Collections.Generic;

namespace Obnotec.DNCLib.Common.NormalizeISO
{
	/// <summary>
	/// Represents a code of normalization.
	/// </summary>
	internal class NormalizeCode
	{
		/// <summary>
		/// Creates a new <see cref="NormalizeCode"/> with the given letter and numbers.
		/// </summary>
		/// <param name="_Letter">The leading letter.</param>
		/// <param name="_Numbers">The optional numbers that follow the letter.</param>
		public NormalizeCode(string _Letter, params string[] _Numbers)
		{
			Letter = _Letter;
			// The list is always created, so Arguments is never null even when no numbers are
			// passed.
			Arguments = new List<string>();

			// A null array passed explicitly for the params argument would throw here; an omitted
			// argument yields an empty array and an empty list.
			foreach (var n in _Numbers)
				Arguments.Add(n);
		}

		/// <summary>
		/// Gets the letter of the normalization code (e.g. G in G20).
		/// </summary>
		public string Letter { get; }

		/// <summary>
		/// Gets all math code arguments (e.g. many code arguments can have multiple arguments. E.g. G96 S200).
		/// </summary>
		public List<string> Arguments { get; }
	}
}
