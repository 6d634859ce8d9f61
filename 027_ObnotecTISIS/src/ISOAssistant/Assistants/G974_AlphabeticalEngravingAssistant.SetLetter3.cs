/*
 * Fills the choice list of the Letter3 parameter on the G974 assistant with a fixed set of
 * options. It looks the parameter up in AssistantParameters by its definition and does nothing if
 * none matches. The options are an empty string, the literal "üres" and the capital letters A to
 * Z, each with identical Description and Value.
 */
using System.Collections.Generic;
using System.Linq;


namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	/// <summary>
	/// G974: Gförözés alfabetikus módon.
	/// </summary>
	public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
	{
		/// <summary>
		/// Builds 28 entries in the order they are added: 2 special entries, then 26 letters.
		/// </summary>
		protected void SetLetter3()
		{
			// The static object.Equals compares the definitions, so a parameter with a null
			// Definition does not throw. FirstOrDefault yields null when no definition matches,
			// and then the method returns without side effects.
			AssistantParameter letter3Parameter = AssistantParameters.FirstOrDefault(parameter => Equals(parameter.Definition, Letter3));
			if (letter3Parameter != null) {
				List<AssistantParameterValue> values = new List<AssistantParameterValue>();
				// The empty entry is added first, so it sits at index 0, ahead of "üres" at index
				// 1 and "A" at index 2.
				values.Add(new AssistantParameterValue { Description = "", Value = "" });
				values.Add(new AssistantParameterValue { Description = "üres", Value = "üres" });
				values.Add(new AssistantParameterValue { Description = "A", Value = "A" });
				values.Add(new AssistantParameterValue { Description = "B", Value = "B" });
				values.Add(new AssistantParameterValue { Description = "C", Value = "C" });
				values.Add(new AssistantParameterValue { Description = "D", Value = "D" });
				values.Add(new AssistantParameterValue { Description = "E", Value = "E" });
				values.Add(new AssistantParameterValue { Description = "F", Value = "F" });
				values.Add(new AssistantParameterValue { Description = "G", Value = "G" });
				values.Add(new AssistantParameterValue { Description = "H", Value = "H" });
				values.Add(new AssistantParameterValue { Description = "I", Value = "I" });
				values.Add(new AssistantParameterValue { Description = "J", Value = "J" });
				values.Add(new AssistantParameterValue { Description = "K", Value = "K" });
				values.Add(new AssistantParameterValue { Description = "L", Value = "L" });
				values.Add(new AssistantParameterValue { Description = "M", Value = "M" });
				values.Add(new AssistantParameterValue { Description = "N", Value = "N" });
				values.Add(new AssistantParameterValue { Description = "O", Value = "O" });
				values.Add(new AssistantParameterValue { Description = "P", Value = "P" });
				values.Add(new AssistantParameterValue { Description = "Q", Value = "Q" });
				values.Add(new AssistantParameterValue { Description = "R", Value = "R" });
				values.Add(new AssistantParameterValue { Description = "S", Value = "S" });
				values.Add(new AssistantParameterValue { Description = "T", Value = "T" });
				values.Add(new AssistantParameterValue { Description = "U", Value = "U" });
				values.Add(new AssistantParameterValue { Description = "V", Value = "V" });
				values.Add(new AssistantParameterValue { Description = "W", Value = "W" });
				values.Add(new AssistantParameterValue { Description = "X", Value = "X" });
				values.Add(new AssistantParameterValue { Description = "Y", Value = "Y" });
				values.Add(new AssistantParameterValue { Description = "Z", Value = "Z" });
				// A new list is assigned rather than appended to, so repeated calls replace the
				// options and never duplicate them.
				letter3Parameter.Values = values;
			}
		}
	}
}
