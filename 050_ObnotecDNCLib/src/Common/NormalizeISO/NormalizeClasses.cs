using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Obnotec.DNCLib.Common.NormalizeISO
{
	#region NormalizeGroup
	/// <summary>
	/// A normlization group that contains all codes which can be ordered by their first number as integer.
	/// </summary>
	internal class NormalizeGroup
	{
		#region Constructor

		/// <summary>
		/// Creates a <see cref="NormalizeGroup"/> with initial codes.
		/// </summary>
		/// <param name="_Codes">The codes that have to be added to the one and only existing code list.</param>
		/// <param name="_Priority">The priority of the group.</param>
		/// <param name="_SortType">The sort type of the group.</param>
		/// <param name="_ArgumentType">The type of the code arguments; <see cref="string"/> if not given.</param>
		/// <param name="_Order">The order in which the codes have to be ordered.</param>
		public NormalizeGroup(NormalizeCode[] _Codes, int _Priority, EnumNormalizeSortType _SortType, Type _ArgumentType = null, EnumNormalizeOrder _Order = EnumNormalizeOrder.Ascending)
		{
			// The array is stored as given and not copied, so later changes to its elements show
			// through Codes.
			Codes = _Codes;
			Priority = _Priority;
			SortType = _SortType;
			// A missing argument type defaults to string, so callers can omit it for text-only
			// codes.
			ArgumentType = _ArgumentType ?? typeof(string);
			Order = _Order;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets all codes that are in this normalization group.
		/// </summary>
		public NormalizeCode[] Codes { get; }

		/// <summary>
		/// Gets the order in which the codes have to be ordered.
		/// </summary>
		public EnumNormalizeOrder Order { get; }

		/// <summary>
		/// Gets the priority for the current normalize group.
		/// </summary>
		public int Priority { get; }

		/// <summary>
		/// Gets the type of the code arguments.
		/// </summary>
		public Type ArgumentType { get; }

		/// <summary>
		/// Gets the sort type of the current normalize group.
		/// </summary>
		public EnumNormalizeSortType SortType { get; }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Determines whether the group contains a normalize code with the given looks.
		/// </summary>
		/// <param name="_Letter">The letter the code has to have.</param>
		/// <param name="_Number">The number in the code that has to be contained.</param>
		public bool Contains(string _Letter, string _Number)
		{
			// Only the first code with a matching letter is checked, so a second code with the
			// same letter is never searched.
			var code = Codes.FirstOrDefault(_N =>  _N.Letter == _Letter);
			// Arguments compare as exact strings, so "1" does not match "01".
			return code != null &&code .Arguments != null &&  code.Arguments.Any(_N => _N == _Number);
		}

		/// <summary>
		/// Determines whether the group contains a normalize code with the given looks.
		/// </summary>
		/// <param name="_Code">The code that must be the same (e.g. "G01").</param>
		public bool Contains(string _Code)
		{
			if (string.IsNullOrEmpty(_Code))
				return false;
			// The pattern needs one non-digit followed by one or two digits at the start, so "G01"
			// and "M3" match but "01" does not.
			var match = Regex.Match(_Code, @"^\D\d{1,2}");
			if (match.Success)
			{
				// The letter is taken from the match, while the arguments come from the whole
				// input.
				var pLetter = match.Value.Substring(0, 1);
				// Every occurrence of the letter is removed, not just the first, so "G01" gives
				// "01" and the argument part is whatever remains, including characters beyond the
				// matched digits.
				var pArguments = _Code.Replace(pLetter, "");
				return Contains(pLetter, pArguments);
			}
			return false;
		}

		#endregion //Methods
	}
	#endregion //NormalizeGroup

	#region NormalizeSortValue
	/// <summary>
	/// Represents a normalize sort value. it contains both the original value and the normalized once.
	/// </summary>
	public struct NormalizeSortValue
	{
		/// <summary>
		/// Creates a new <see cref="NormalizeSortValue"/> struct.
		/// </summary>
		/// <param name="_OriginalValue">The original normalized value e.g. G01.</param>
		/// <param name="_Letter">The normalized letter.</param>
		/// <param name="_Value">The value as an <see cref="object"/></param>
		public NormalizeSortValue(string _OriginalValue, string _Letter, object _Value)
		{
			OriginalValue = _OriginalValue;
			Letter = _Letter;
			Value = _Value;
		}

		/// <summary>
		/// Gets the original normalized value e.g. G01.
		/// </summary>
		public string OriginalValue { get; }

		/// <summary>
		/// Gets the normalized letter e.g. G.
		/// </summary>
		public string Letter { get; }

		/// <summary>
		/// Gets the value as an <see cref="object"/>.
		/// </summary>
		public object Value { get; }

		/// <summary>
		/// Returns a description of the original value and the type of the value.
		/// </summary>
		public override string ToString()
		{
			// Value may be null, in which case the type part reads "NULL".
			return $"Value {OriginalValue}, Type: {Value?.GetType().Name ?? "NULL"}";
		}
	}
	#endregion //NormalizeSortValue
}
