/*
 * Specializes VariableInitializationElementAssistant by filling the preview choices of three
 * assistant parameters with fixed pairs of values. The constructor passes its arguments to the
 * base constructor, then calls UpdateOptions on CodeOption, NonModalParameters and
 * CoordinatesEditor, and UpdateBindings on FormulaEditor with the same function and program
 * editor. Each of the three overrides looks up its parameter by Id in AssistantParameters and does
 * nothing when there is no match. Otherwise it assigns a newly built list of
 * AssistantParameterValue entries to PreviewValues, so AssistantParameters must already be filled
 * when the overrides run.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOAssistant.Assistants;

namespace Singletons
{
	internal class ToolParameterInitializer : VariableInitializationElementAssistant
	{
		/// <summary>
		/// The base constructor runs before these four calls, so whatever it does happens before
		/// the options and bindings are updated here.
		/// </summary>
		public ToolParameterInitializer(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, global::ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _EnumUnit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _XZEnumFeedMode) : base(_Function, _ProgramEditor, _EnumUnit, _XZEnumFeedMode)
		{
			CodeOption.UpdateOptions();
			NonModalParameters.UpdateOptions();
			CoordinatesEditor.UpdateOptions();
			FormulaEditor.UpdateBindings(_Function, _ProgramEditor);
		}

		protected override void SetGuideBushTypeParameter()
		{
			// FirstOrDefault takes the first parameter whose Id equals the string exactly
			// (ordinal, case-sensitive comparison), so a later parameter with the same Id is never
			// configured.
			AssistantParameter assistantParameter = AssistantParameters.FirstOrDefault((AssistantParameter itemParameter) => itemParameter.Id == "EnumColletBushing");
			if (assistantParameter == null)
			{
				return;
			}
			AssistantParameter _PreviewParameter = assistantParameter;
			// The aliases declared below all refer to this one list, and the entries keep the
			// order in which they are added. Each entry pairs a PreviewValue string with a
			// NumericalValue string.
			List<AssistantParameterValue> assistantParameterValues = new List<AssistantParameterValue>();
			List<AssistantParameterValue> _PreviewAssistantParameterValues = assistantParameterValues;
			AssistantParameterValue item = new AssistantParameterValue();
			item.PreviewValue = "75723";
			item.NumericalValue = "69000";
			_PreviewAssistantParameterValues.Add(item);
			List<AssistantParameterValue> list = assistantParameterValues;
			AssistantParameterValue item2 = new AssistantParameterValue();
			item2.PreviewValue = "75796";
			item2.NumericalValue = "69377";
			list.Add(item2);
			List<AssistantParameterValue> list2 = assistantParameterValues;
			AssistantParameterValue item3 = new AssistantParameterValue();
			item3.PreviewValue = "76157";
			item3.NumericalValue = "76246";
			list2.Add(item3);
			List<AssistantParameterValue> list3 = assistantParameterValues;
			AssistantParameterValue item4 = new AssistantParameterValue();
			item4.PreviewValue = "76386";
			item4.NumericalValue = "68951";
			list3.Add(item4);
			List<AssistantParameterValue> list4 = assistantParameterValues;
			AssistantParameterValue item5 = new AssistantParameterValue();
			item5.PreviewValue = "75875";
			item5.NumericalValue = "74832";
			list4.Add(item5);
			// The finished five-entry list is assigned in a single step, after every entry has
			// been added.
			_PreviewParameter.PreviewValues = assistantParameterValues;
		}

		protected override void SetBarLoaderTypeParameter()
		{
			// Follows the same lookup-and-assign pattern as the guide bush method, keyed on
			// EnumBarLoaderType, and builds three entries.
			AssistantParameter assistantParameter = AssistantParameters.FirstOrDefault((AssistantParameter itemParameter) => itemParameter.Id == "EnumBarLoaderType");
			if (assistantParameter == null)
			{
				return;
			}
			AssistantParameter _PreviewParameter = assistantParameter;
			List<AssistantParameterValue> assistantParameterValues = new List<AssistantParameterValue>();
			List<AssistantParameterValue> _PreviewAssistantParameterValues = assistantParameterValues;
			AssistantParameterValue item = new AssistantParameterValue();
			item.PreviewValue = "76029";
			item.NumericalValue = "68743";
			_PreviewAssistantParameterValues.Add(item);
			List<AssistantParameterValue> list = assistantParameterValues;
			AssistantParameterValue item2 = new AssistantParameterValue();
			item2.PreviewValue = "76090";
			item2.NumericalValue = "71260";
			list.Add(item2);
			List<AssistantParameterValue> list2 = assistantParameterValues;
			AssistantParameterValue item3 = new AssistantParameterValue();
			item3.PreviewValue = "75960";
			item3.NumericalValue = "74832";
			// The last NumericalValue, 74832, also ends the lists built by the other two
			// overrides.
			list2.Add(item3);
			_PreviewParameter.PreviewValues = assistantParameterValues;
		}

		protected override void SetExtratorType()
		{
			// Keyed on EnumExtractorType; if no parameter has that Id, PreviewValues is left as it
			// was.
			AssistantParameter assistantParameter = AssistantParameters.FirstOrDefault((AssistantParameter itemParameter) => itemParameter.Id == "EnumExtractorType");
			if (assistantParameter == null)
			{
				return;
			}
			AssistantParameter _PreviewParameter = assistantParameter;
			List<AssistantParameterValue> assistantParameterValues = new List<AssistantParameterValue>();
			List<AssistantParameterValue> _PreviewAssistantParameterValues = assistantParameterValues;
			// Unlike the other two lists, this one starts with an entry whose PreviewValue and
			// NumericalValue are both empty strings, which gives five entries in all.
			AssistantParameterValue item = new AssistantParameterValue();
			item.PreviewValue = "";
			item.NumericalValue = "";
			_PreviewAssistantParameterValues.Add(item);
			List<AssistantParameterValue> list = assistantParameterValues;
			AssistantParameterValue item2 = new AssistantParameterValue();
			item2.PreviewValue = "76971";
			item2.NumericalValue = "69000";
			list.Add(item2);
			List<AssistantParameterValue> list2 = assistantParameterValues;
			AssistantParameterValue item3 = new AssistantParameterValue();
			item3.PreviewValue = "77060";
			item3.NumericalValue = "71171";
			list2.Add(item3);
			List<AssistantParameterValue> list3 = assistantParameterValues;
			AssistantParameterValue item4 = new AssistantParameterValue();
			item4.PreviewValue = "76611";
			item4.NumericalValue = "71200";
			list3.Add(item4);
			List<AssistantParameterValue> list4 = assistantParameterValues;
			AssistantParameterValue item5 = new AssistantParameterValue();
			item5.PreviewValue = "76302";
			item5.NumericalValue = "74832";
			list4.Add(item5);
			// As in the other overrides, the list is assigned only after all of its entries have
			// been added.
			_PreviewParameter.PreviewValues = assistantParameterValues;
		}
	}
}
