/*
 * Rebuilds text without blank lines and without spaces outside angle brackets, so "a b <c d> e"
 * becomes "ab<c d>e".
 */
using System;
using System.Linq;
using System.Text;

namespace TISIS.Generator
{
	public partial class Generator
	{
		protected string RemoveEmptyLinesAndSpaces (string _Value)
		{
			StringBuilder NewValue = new StringBuilder ();
			string Value = _Value;
			string[] InitialValues = Value.Split ('\n');
			foreach (string Initial in InitialValues) {
				if (!string.IsNullOrEmpty (Initial.Trim())) {
					bool _InComment = false;
					string InitialValue = Initial;
					for (int i = 0; i < InitialValue.Length; i += 1) {
						// Spaces are kept from a '<' to the next '>' on the same line, because the
						// flag resets for every line.
						if (InitialValue [i] == '<') {
							_InComment = true;
						} else if (InitialValue [i] == '>') {
							_InComment = false;
						} else if (InitialValue [i] == ' ' && !_InComment) {
							continue;
						}
					
						NewValue.Append (InitialValue [i]);
					}
				
					NewValue.Append ('\n');
				}
			}
		
			// Trim drops the newline left after the last kept line.
			return NewValue.ToString().Trim ();
		
		}

	}
}
