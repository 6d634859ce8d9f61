/*
 * Copies evaluated variable values onto a G923_PP_EvoDECO2032_PartManipulatorManagement cycle for
 * the EvoDECO 32/10 language. ApplyCycleParameters walks the dictionary of evaluated variables and
 * compares each key with a fixed set of resource strings from StringResources.GetMessage. On a
 * match it converts the variable's first code element with GetFunctionParameter and passes the
 * result to ParameterSetter.SetParameter under the same name. It then calls BothHolder63.SetFlag
 * on that same element with a boolean read from EmbeddedDataReader. Keys that match none of the
 * names are skipped and leave the cycle unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    /// <summary>
    /// EvoDECO32ISO_10 : Language for EvoDECO 32/10 machines.
    /// </summary>
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
	{
		/// <summary>
		/// The caller must pass a cycle of the G923 type, or the cast below fails. Every matched
		/// variable needs at least one element, because First throws InvalidOperationException on
		/// an empty list. Only that first element is read, and any later elements in the list are
		/// ignored.
		/// </summary>
		private void ApplyCycleParameters(IInterpretableFunction cycle, 
										  IDictionary<string, List<SyntaxAnalyserCodeElement>>	evaluatedVariables, 
										  ProgramContext 										context)
			{
			// A direct cast is used rather than as, so a cycle of any other type throws
			// InvalidCastException here before any parameter is written.
			G923_PP_EvoDECO2032_PartManipulatorManagement cycle923 = (G923_PP_EvoDECO2032_PartManipulatorManagement)cycle;

			// Dictionary keys are unique, so each name is applied at most once per call. Writes
			// happen in the dictionary's enumeration order.
			foreach (var supportVar in evaluatedVariables)
				{
				// The else-if chain stops at the first name equal to the key. If two message
				// numbers resolved to the same text, only the earlier branch would run. Each
				// branch pairs one parameter name with its own EmbeddedDataReader entry.
				if (supportVar.Key == StringResources.GetMessage(9074))
					{
					// The key is passed to GetFunctionParameter along with the wrapped first
					// element. The converted value is stored on the cycle under the matched
					// resource string, which equals that key.
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9074), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					// The flag is true when the stored integer is nonzero. For example, 0 gives
					// false, while 1 or -1 gives true. It is set on the same first element whose
					// value was just applied.
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31236) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9077))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9077), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31240) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9080))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9080), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31244) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9083))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9083), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31248) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9086))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9086), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31252) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(7801))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(7801), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31256) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9092))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9092), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31260) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9095))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9095), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31264) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9614))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9614), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31268) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9098))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9098), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31272) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9101))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9101), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31276) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(9003))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(9003), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31280) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(1480))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(1480), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31284) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(8329))
					{
					// This is the only branch that converts to double, so a fractional value such
					// as 2.5 keeps its fraction. Every other name is read as int.
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(8329), GetFunctionParameter<double>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31288) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(8332))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(8332), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31292) != 0);
					}
				else if (supportVar.Key == StringResources.GetMessage(8335))
					{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle923), StringResources.GetMessage(8335), GetFunctionParameter<int>(supportVar.Key, ParameterValueWrapper.Wrap(supportVar.Value.First())));
					// The EmbeddedDataReader arguments rise by four from branch to branch, from
					// 31236 in the first to 31296 here. Each of the sixteen names therefore reads
					// its own flag entry.
					BothHolder63.SetFlag(supportVar.Value.First(), EmbeddedDataReader.GetInt(31296) != 0);
					}
				}
			}
		}
}
