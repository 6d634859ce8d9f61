/*
 * Copies integer settings from raw parsed function entries onto a coolant-management cycle object.
 * The method walks the functionsRaw dictionary. For each key that matches one of eleven resource
 * strings, it reads an int with GetFunctionParameter from the key and the entry's first code
 * element, and stores it on the cycle as a parameter named by that string. It then marks that same
 * element through BothHolder63.SetFlag. Entries whose keys match no string are skipped, and the
 * cycle is changed in place rather than returned.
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
	public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
	{
		/// <summary>
		/// The caller must pass a cycle whose runtime type is G908_PP_EvoDECO_CoolantManagement.
		/// The only effects are the parameters set on that cycle and the flags set on the code
		/// elements.
		/// </summary>
		private void GetCoolantManagementFunctionCycle(IInterpretableFunction cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> functionsRaw, ProgramContext context)
		{
			// This is a direct cast, so a cycle of any other type fails here with
			// InvalidCastException before any parameter is set.
			G908_PP_EvoDECO_CoolantManagement g908_PP_EvoDECO_CoolantManagement = (G908_PP_EvoDECO_CoolantManagement)cycle;
			// The enumerator is taken by hand rather than with foreach, so the try/finally below
			// must dispose of it.
			IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = LightHolder.GetEnumerator(functionsRaw);
			try
			{
				while (InstanceHolder0964.MoveNext(enumerator))
				{
					KeyValuePair<string, List<SyntaxAnalyserCodeElement>> current = EnumeratorCurrent.GetCurrent(enumerator);
					// The branches are tried top to bottom and the first match wins; a key
					// matching none falls through with no effect. Every branch calls First() on
					// the entry's list, so a matched key with an empty list throws
					// InvalidOperationException, and elements after the first are neither read nor
					// flagged.
					if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(4852)))
					{
						// The resource string serves both as the key to match and as the parameter
						// name, so the name stored on the cycle is that string itself.
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(4852), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						// The flag comes from the embedded integer at 31136: any nonzero value
						// gives true and zero gives false. It is written after the parameter, on
						// the element whose value was just read.
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31136) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(9086)))
					{
						// This branch follows the same pattern as the first; only the string and
						// the embedded offset differ. The offsets rise by 4 per branch, from 31136
						// in the first to 31176 in the eleventh (31136 + 4 × 10).
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(9086), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31140) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(7801)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(7801), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31144) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(9092)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(9092), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31148) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(9095)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(9095), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31152) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(9614)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(9614), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31156) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(9101)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(9101), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31160) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(9003)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(9003), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31164) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(1480)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(1480), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31168) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(8329)))
					{
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(8329), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31172) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref current), StringResources.ReadString(8332)))
					{
						// This is the last branch, reading offset 31176; no else follows, so an
						// unmatched key simply moves on to the next entry.
						ParameterSetter.SetParameter(DateRange.AsCycle(g908_PP_EvoDECO_CoolantManagement), StringResources.ReadString(8332), GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref current), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref current).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref current).First(), EmbeddedDataReader.ReadInt32(31176) != 0);
					}
				}
			}
			finally
			{
				// The finally runs whether the loop ends normally or a cast, First() or parameter
				// call throws midway. Parameters set before such a throw stay on the cycle.
				if (enumerator != null)
				{
					InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
		}
	}
}
