/*
 * Copies parsed parameter values from a function call onto a part-manipulator cycle object.
 * ApplyFunctionParameters walks each keyed chain of code elements and matches the key against a
 * fixed set of resource strings. For a matched key it converts the chain's first element into a
 * typed value and stores it on the cycle under that same key. Each branch then sets a flag on that
 * first element from an embedded integer. Keys outside the set are passed over with no effect.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
	// ReSharper disable once InconsistentNaming
	public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
	{
		/// <summary>
		/// Changes result in place and returns nothing, so callers see the new parameter values
		/// only through the cycle object they passed in.
		/// </summary>
		private void ApplyFunctionParameters(IInterpretableFunction result, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> elementChains, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext programContext)
		{
			// The direct cast throws InvalidCastException if result is any other function type, so
			// callers must already have chosen this cycle type before calling.
			var cycle = (G923_PP_EvoDECO2032_PartManipulatorManagement)result;

			// Each dictionary entry is handled on its own and dictionary keys are unique, so each
			// parameter key is visited at most once per call.
			foreach (var node in elementChains)
			{
				var key = node.Key;
				var elements = node.Value;

				// Keys are compared by exact string equality against resource-table strings, which
				// are read again for every comparison. A key that matches none of the branches
				// falls through and is ignored.
				if (key == StringResources.ReadString(9074))
				{
					// Only the first element of the chain supplies the value, and First throws
					// InvalidOperationException if a matched key maps to an empty list.
					// GetFunctionParameter<int> converts that element to an integer, and the cycle
					// passes through DateRange.AsCycle before ParameterSetter stores the value
					// under key.
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					// The flag is true exactly when the embedded integer read at this offset is
					// non-zero. Each branch reads its own offset, and the offsets step by four
					// from one branch to the next (32936, 32940, and so on).
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32936) != 0);
				}
				else if (key == StringResources.ReadString(9077))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32940) != 0);
				}
				else if (key == StringResources.ReadString(9080))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32944) != 0);
				}
				else if (key == StringResources.ReadString(9083))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32948) != 0);
				}
				else if (key == StringResources.ReadString(9086))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32952) != 0);
				}
				else if (key == StringResources.ReadString(7801))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32956) != 0);
				}
				else if (key == StringResources.ReadString(9092))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32960) != 0);
				}
				else if (key == StringResources.ReadString(9095))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32964) != 0);
				}
				else if (key == StringResources.ReadString(9614))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32968) != 0);
				}
				else if (key == StringResources.ReadString(9098))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32972) != 0);
				}
				else if (key == StringResources.ReadString(9101))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32976) != 0);
				}
				else if (key == StringResources.ReadString(9003))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32980) != 0);
				}
				else if (key == StringResources.ReadString(1480))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32984) != 0);
				}
				else if (key == StringResources.ReadString(8329))
				{
					// Only this key is converted with GetFunctionParameter<double> rather than
					// int, so its value keeps a fractional part.
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32988) != 0);
				}
				else if (key == StringResources.ReadString(8332))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32992) != 0);
				}
				else if (key == StringResources.ReadString(8335))
				{
					// This is the last branch, so adding a key means adding a new else-if with its
					// own type argument and its own embedded offset.
					ParameterSetter.SetParameter(DateRange.AsCycle(cycle), key, GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(elements.First())));
					BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.ReadInt32(32996) != 0);
				}
			}
		}
	}
}
