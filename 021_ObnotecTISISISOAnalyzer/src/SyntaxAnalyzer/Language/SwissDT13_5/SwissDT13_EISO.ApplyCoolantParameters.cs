/*
 * Copies coolant-preparation values from parsed left-hand-side program elements onto a coolant
 * management cycle, and sets a flag on each matched element from embedded data.
 * ApplyCoolantParameters walks the dictionary of parameter names and matches each name against a
 * fixed set of eleven keys. For a match, it converts the first element of that key's list to an
 * int parameter on the cycle, then sets a flag on that same element. Entries whose names match
 * none of the keys are passed over without effect.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
	public partial class SwissDT13_EISO : ISOFanucTypeA
	{
		/// <summary>
		/// Each key in leftSideParameters is a parameter name, and its list holds the code elements
		/// written for it. Only the first element of a list is read, so any further elements are
		/// ignored. An empty list makes First throw InvalidOperationException for a matched key.
		/// </summary>
		private void ApplyCoolantParameters(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> leftSideParameters, ProgramContext programContext)
		{
			{
				// This is a direct cast, so a function of any other type throws
				// InvalidCastException before any parameter is set.
				G908_PP_BASE_ASIA_CoolantManagement coolantManagement = (G908_PP_BASE_ASIA_CoolantManagement)interpretableFunction;
				// Entries are processed in dictionary enumeration order, and each matched entry
				// causes exactly one SetParameter call followed by one SetFlag call.
				foreach (var leftSideStructure in leftSideParameters)
				{
					// Keys are compared with string.Equals, which is ordinal and case-sensitive,
					// so a name differing only in letter case matches no branch.
					if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP03"))
					{
						// GetFunctionParameter<int> receives the key along with the wrapped first
						// element. The result is stored under the same literal name on the cycle
						// produced by DateRange.AsCycle.
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP03", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						// The flag for each key is true when the embedded int at its id is
						// nonzero. Ids rise by 4 per key in branch order, from 70040 for SP03 to
						// 70080 for the last resource-named key, so SP05, the third key, reads
						// 70040 + 2 × 4 = 70048.
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70040) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP04"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP04", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70044) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP05"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP05", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70048) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP06"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP06", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70052) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP07"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP07", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70056) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP08"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP08", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70060) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP09"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP09", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70064) != 0);
					}
					else if (leftSideStructure.Key.Equals("COOLANT_PREPARATION_SP10"))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), "COOLANT_PREPARATION_SP10", GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70068) != 0);
					}
					else if (leftSideStructure.Key.Equals(ServiceLocator.StringResources.GetMessage(1480)))
					{
						// These three keys come from StringResources, fetched each time the
						// earlier branches fail, rather than being written literally. Because the
						// branches are chained with else-if, a resource name equal to one of the
						// SP literals above would be handled by that earlier branch instead.
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), ServiceLocator.StringResources.GetMessage(1480), GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70072) != 0);
					}
					else if (leftSideStructure.Key.Equals(ServiceLocator.StringResources.GetMessage(8329)))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), ServiceLocator.StringResources.GetMessage(8329), GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70076) != 0);
					}
					else if (leftSideStructure.Key.Equals(ServiceLocator.StringResources.GetMessage(8332)))
					{
						ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(coolantManagement), ServiceLocator.StringResources.GetMessage(8332), GetFunctionParameter<int>(leftSideStructure.Key, ServiceLocator.ParameterValueWrapper.Wrap(leftSideStructure.Value.First())));
						// After this last branch the loop moves to the next entry. Nothing is
						// returned, so every result exists only as a side effect on the cycle and
						// on the flagged elements.
						ServiceLocator.BothHolder63.SetFlag(leftSideStructure.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(70080) != 0);
					}
				}
			}
		}
	}
}
