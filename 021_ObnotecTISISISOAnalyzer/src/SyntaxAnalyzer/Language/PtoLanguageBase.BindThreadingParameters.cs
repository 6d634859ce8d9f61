/*
 * Binds the parsed parameters of a multiple-threading function to its cycle. Each key and
 * element-list pair from the analysed code block is matched against a fixed chain of
 * resource-string keys. For a match, the first element's content is parsed as a double or an int
 * and stored through ParameterSetter on the object returned by DateRange.AsCycle. That same
 * element is then flagged through BothHolder63 with a boolean taken from embedded data. A key that
 * matches no branch is skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	/// <summary>
	/// Clase que analiza la sintaxis de un código ISO usando la interpretación original
	/// </summary>
	public partial class PtoLanguageBase : ISOLanguageBase
	{
		/// <summary>
		/// Run a single piece of line interpreting the function 978
		/// </summary>
		private void BindThreadingParameters(IInterpretableFunction interpretable, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElementsBlock, ProgramContext programContext)
		{
			// The cast has no type check, so an interpretable of any other type throws
			// InvalidCastException here, before any parameter is bound.
			var g978 = (G978_MultipleThreading)interpretable;

			// Dictionary keys are unique, so each parameter is set at most once per call, and
			// bindings happen in the dictionary's enumeration order.
			foreach (var pair in codeElementsBlock)
			{
				// Keys are compared with ordinal string equality, so a key that differs from every
				// resource string even by case or whitespace falls through all branches and is
				// ignored.
				if (pair.Key == StringResources.ReadString(4852))
				{
					// Only the first element of the list is read. First() throws
					// InvalidOperationException when the list is empty, and any further elements
					// are ignored. This key's content is converted by GetFunctionParameter as a
					// double.
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(4852),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					// The flag is the embedded integer at this key's own offset turned into a
					// boolean: any non-zero value gives true and zero gives false. For example, a
					// stored 1 or -1 both mark the element true.
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18448) != 0);
				}
				else if (pair.Key == StringResources.ReadString(4855))
				{
					// This branch follows the same pattern as the one above, but parses its key as
					// an int instead of a double. Of the sixteen keys handled, five use int and
					// eleven use double.
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(4855),
						GetFunctionParameter<int>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18452) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9000))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9000),
						GetFunctionParameter<int>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18456) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9089))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9089),
						GetFunctionParameter<int>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18460) != 0);
				}
				else if (pair.Key == StringResources.ReadString(8338))
				{
					// From here a run of double-typed keys continues the same flag offset stride
					// of four (18464, 18468, and so on) used by the branches above.
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(8338),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18464) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9074))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9074),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18468) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9077))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9077),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18472) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9080))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9080),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18476) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9083))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9083),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18480) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9086))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9086),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18484) != 0);
				}
				else if (pair.Key == StringResources.ReadString(7801))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(7801),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18488) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9003))
				{
					// This branch goes back to int parsing. Adding a new key means adding a branch
					// with its own key, value type and flag offset, because within this method the
					// chain alone decides which keys are accepted and how each is typed.
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9003),
						GetFunctionParameter<int>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18492) != 0);
				}
				else if (pair.Key == StringResources.ReadString(2879))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(2879),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18496) != 0);
				}
				else if (pair.Key == StringResources.ReadString(3165))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(3165),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18500) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9098))
				{
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9098),
						GetFunctionParameter<double>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18504) != 0);
				}
				else if (pair.Key == StringResources.ReadString(9095))
				{
					// The last branch is int-typed and its flag offset 18508 ends the run. A key
					// that fails all sixteen comparisons gets neither a parameter nor a flag.
					ParameterSetter.SetParameter(
						DateRange.AsCycle(g978),
						StringResources.ReadString(9095),
						GetFunctionParameter<int>(pair.Key, pair.Value.First().Content.ToString()));
					BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(18508) != 0);
				}
			}
		}
	}
}
