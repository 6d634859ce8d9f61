/*
 * Fills a hexa-lobe milling cycle's parameters from the syntax elements parsed for a G962 block.
 * Each dictionary key is compared against a chain of resource strings. A matching key names the
 * property to set, and its first element's initial lexeme is converted to an int or double for
 * that property. The same element's LexemeToInterpret flag is then set from a stored value. Keys
 * that match no branch leave the cycle and their elements unchanged.
 */
using System.Linq;
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
	public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
	{
		/// <summary>
		/// The dictionary maps a parameter key to the code elements found for it, and only the
		/// first element of a matched entry is read or flagged. For example, an entry holding two
		/// elements converts and flags just the first one.
		/// </summary>
		public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// A function that is not a HexaLobeMillingCycle makes this cast throw
			// InvalidCastException before any element is processed.
			HexaLobeMillingCycle hexaLobeMillingCycle = (HexaLobeMillingCycle)_Function;
			// Dictionary keys are unique, so each entry reaches at most one branch of the chain
			// below, and the order of enumeration does not change the result.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
			{
				// The key is both matched and reused as the property name, so the dictionary key
				// and the property name must be the same string.
				if (item.Key == StringResources.ReadString(4852))
				{
					// First() throws InvalidOperationException when a matched key has an empty
					// list, which stops the loop for all remaining entries.
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(4852), GetFunctionParameter<int>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61276) != 0;
				}
				else if (item.Key == StringResources.ReadString(4855))
				{
					// The branches differ only in the resource string, the parse type and the
					// stored flag. Four keys parse as int and eight as double, so a fractional
					// lexeme reaches only the double-typed properties.
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(4855), GetFunctionParameter<int>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61280) != 0;
				}
				else if (item.Key == StringResources.ReadString(2876))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(2876), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61284) != 0;
				}
				else if (item.Key == StringResources.ReadString(9000))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(9000), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61288) != 0;
				}
				else if (item.Key == StringResources.ReadString(9089))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(9089), GetFunctionParameter<int>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61292) != 0;
				}
				else if (item.Key == StringResources.ReadString(8338))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(8338), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61296) != 0;
				}
				else if (item.Key == StringResources.ReadString(9074))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(9074), GetFunctionParameter<int>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61300) != 0;
				}
				else if (item.Key == StringResources.ReadString(9077))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(9077), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61304) != 0;
				}
				else if (item.Key == StringResources.ReadString(9080))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(9080), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61308) != 0;
				}
				else if (item.Key == StringResources.ReadString(9083))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(9083), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61312) != 0;
				}
				else if (item.Key == StringResources.ReadString(7801))
				{
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(7801), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61316) != 0;
				}
				else if (item.Key == StringResources.ReadString(3165))
				{
					// The flag is whether the stored int is non-zero, so an entry's interpret
					// state is fixed data rather than computed from the lexeme.
					SetPropertyValue(hexaLobeMillingCycle, StringResources.ReadString(3165), GetFunctionParameter<double>(item.Key, item.Value.First().InitialLexeme));
					(item.Value.First()).LexemeToInterpret = EmbeddedDataReader.ReadInt32(61320) != 0;
				}
			}
		}
	}
}
