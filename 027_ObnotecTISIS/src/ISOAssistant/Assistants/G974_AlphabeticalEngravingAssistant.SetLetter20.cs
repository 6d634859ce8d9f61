/*
 * Fills the possible-value list of the assistant parameter keyed "ALF_00020" with a fixed, ordered
 * set of value/description pairs. The method finds that parameter, builds a fresh list of one
 * blank entry followed by 27 entries whose text is read from StringResources by numeric id, and
 * then assigns the whole list. If no parameter carries that key, nothing is changed.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
	{
		/// <summary>
		/// The list is rebuilt from scratch on every call, so calling this more than once replaces
		/// the previous choices rather than adding to them.
		/// </summary>
		protected void SetLetter20()
		{
			// FirstOrDefault stops at the first match, so if two parameters share the key
			// "ALF_00020", only the earlier one in Parameters gets the list. If none match, the
			// result is null.
			AssistantParameter assistantParameter = base.Parameters.FirstOrDefault((AssistantParameter item) => item.Args.Key == "ALF_00020");
			// Skipping on null makes a missing parameter a silent no-op rather than an error.
			if (assistantParameter != null)
			{
				AssistantParameter assistantParameter2 = assistantParameter;
				// The list is filled locally and only assigned at the end, so PossibleValues never
				// holds a half-built list.
				List<AssistantParameterValue> possibleValues = new List<AssistantParameterValue>();
				// The first entry, at index 0, has an empty Value and Description, ahead of every
				// resource-backed entry. It lets the parameter offer an empty choice alongside the
				// 27 listed ones, giving 28 entries in total.
				AssistantParameterValue assistantParameterValue = new AssistantParameterValue();
				assistantParameterValue.Value = "";
				assistantParameterValue.Description = "";
				possibleValues.Add(assistantParameterValue);
				// Each entry pairs two resource ids, one for Value and one for Description. The
				// two ids differ in every pair, so changing one leaves the other untouched. List
				// order follows the order of these Add calls.
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45932),
					Description = StringResources.ReadInternedString(68746)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45935),
					Description = StringResources.ReadInternedString(69000)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45938),
					Description = StringResources.ReadInternedString(69377)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71162),
					Description = StringResources.ReadInternedString(68951)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71165),
					Description = StringResources.ReadInternedString(70965)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71168),
					Description = StringResources.ReadInternedString(71171)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71174),
					Description = StringResources.ReadInternedString(71177)
				});
				// Value ids do not follow one ascending run. Some come from the 45xxx range
				// between entries drawn from 71xxx, so keep each pair's ids together when
				// reordering or inserting entries.
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45950),
					Description = StringResources.ReadInternedString(71180)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71183),
					Description = StringResources.ReadInternedString(71186)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71189),
					Description = StringResources.ReadInternedString(71192)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71197),
					Description = StringResources.ReadInternedString(71200)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71205),
					Description = StringResources.ReadInternedString(71208)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71213),
					Description = StringResources.ReadInternedString(71216)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71221),
					Description = StringResources.ReadInternedString(71224)
				});
				// This pair and several later ones take their Value from ids far outside the
				// neighbouring ranges, such as 23945, 47845 and 64392, while their Description ids
				// keep rising from 71229 upward.
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(23945),
					Description = StringResources.ReadInternedString(71229)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(47845),
					Description = StringResources.ReadInternedString(71234)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71239),
					Description = StringResources.ReadInternedString(71242)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(64392),
					Description = StringResources.ReadInternedString(71247)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(71252),
					Description = StringResources.ReadInternedString(71255)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(21254),
					Description = StringResources.ReadInternedString(71260)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45941),
					Description = StringResources.ReadInternedString(71265)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45944),
					Description = StringResources.ReadInternedString(71270)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(45947),
					Description = StringResources.ReadInternedString(71275)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(21842),
					Description = StringResources.ReadInternedString(71280)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(21845),
					Description = StringResources.ReadInternedString(71285)
				});
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(21848),
					Description = StringResources.ReadInternedString(71290)
				});
				// This is the last of the 27 resource-backed entries, so the finished list ends
				// with the pair read from ids 49153 and 71295.
				possibleValues.Add(new AssistantParameterValue
				{
					Value = StringResources.ReadInternedString(49153),
					Description = StringResources.ReadInternedString(71295)
				});
				// The assignment goes through the alias, which refers to the same object found by
				// the lookup, so the parameter inside base.Parameters receives the new list.
				assistantParameter2.PossibleValues = possibleValues;
			}
		}
	}
}
