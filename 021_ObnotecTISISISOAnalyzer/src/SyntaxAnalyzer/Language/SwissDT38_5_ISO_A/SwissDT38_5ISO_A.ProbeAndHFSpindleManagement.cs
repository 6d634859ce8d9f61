/*
 * Copies recognised parameters onto a probe-management function object or an HF-spindle-management
 * function object. Each method walks the parameter dictionary and compares every key with names
 * read from StringResources. On a match, it passes that key's first code element, converted
 * through GetFunctionParameter<int>, to ParameterSetter. It then flags the same element from
 * whether an embedded integer is nonzero.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
	public partial class SwissDT38_5ISO_A : ISOFanucTypeA
	{
		#region SpecialCycle    

		/// <summary>
		/// gMformula must be a G947_PP_ManagementProbes, or the explicit cast throws
		/// InvalidCastException before any parameter is read.
		/// </summary>
		private void ApplyProbeManagementParameters(IInterpretableFunction gMformula, IDictionary<string, List<SyntaxAnalyserCodeElement>> FunctionParameters, ProgramContext Context)
		{
			G947_PP_ManagementProbes g947formula = (G947_PP_ManagementProbes) gMformula;

			// Dictionary keys are unique, so each entry enters at most one branch.
			foreach (var auxParameter in FunctionParameters)
			{
				if (auxParameter.Key == StringResources.ReadString(4852))
				{
					// Only the first element of the list is used and any further elements are
					// ignored; an empty list makes First() throw InvalidOperationException.
					ParameterSetter.SetParameter(DateRange.AsCycle(g947formula), StringResources.ReadString(4852), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					// Each branch reads its own embedded integer, so every parameter name carries
					// a separate flag setting; any nonzero value gives true.
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49112) != 0);
				}

				else if (auxParameter.Key == StringResources.ReadString(4855))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(g947formula), StringResources.ReadString(4855), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49116) != 0);
				}

				else if (auxParameter.Key == StringResources.ReadString(9092))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(g947formula), StringResources.ReadString(9092), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49120) != 0);
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for a G948_PP_ManagementHFSpindles with four recognised names;
		/// its first two names share resource ids 4852 and 4855 with the probe method.
		/// </summary>
		private void ApplyHFSpindleParameters(IInterpretableFunction gMformula, IDictionary<string, List<SyntaxAnalyserCodeElement>> FunctionParameters, ProgramContext Context)
		{
			G948_PP_ManagementHFSpindles g948formula = (G948_PP_ManagementHFSpindles) gMformula;

			foreach (var auxParameter in FunctionParameters)
			{
				if (auxParameter.Key == StringResources.ReadString(4852))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(g948formula), StringResources.ReadString(4852), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49124) != 0);
				}

				else if (auxParameter.Key == StringResources.ReadString(4855))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(g948formula), StringResources.ReadString(4855), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49128) != 0);
				}

				else if (auxParameter.Key == StringResources.ReadString(2876))
				{
					// The embedded flag offsets continue from the probe method's, running 49124 to
					// 49136 in steps of four.
					ParameterSetter.SetParameter(DateRange.AsCycle(g948formula), StringResources.ReadString(2876), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49132) != 0);
				}

				else if (auxParameter.Key == StringResources.ReadString(9000))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(g948formula), StringResources.ReadString(9000), GetFunctionParameter<int>(auxParameter.Key, ParameterValueWrapper.Wrap(auxParameter.Value.First())));
					// A key equal to none of the four names falls through the chain, and no call
					// is made for it.
					BothHolder63.SetFlag(auxParameter.Value.First(), EmbeddedDataReader.ReadInt32(49136) != 0);
				}
			}
		}

		#endregion
	}
}
