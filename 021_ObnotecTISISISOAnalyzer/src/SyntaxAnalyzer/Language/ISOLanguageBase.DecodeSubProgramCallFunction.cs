/*
 * Fills a SubProgramCall's parameters from a dictionary of analyzed syntax codes, keyed by strings
 * of the form "nnnn/nnnnn". The method works in two passes. The first pass walks every dictionary
 * entry. For each of the 23 keys it recognizes, it parses the code of the entry's first element
 * through GetFunctionParameter and flags that element as decoded. The second pass asks
 * GetDefaultFunctionParameter, under the same key, for a default for every parameter still not
 * marked IsSet. Because the defaults come second, a parsed value that reports IsSet is never
 * overwritten.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class ISOLanguageBase : ILanguage
	{
		
		/// <summary>
		/// Decodes the functions of a subprogram call.
		/// </summary>
		/// <param name="_Function">The interpretable function associated with a subprogram.</param>
		/// <param name="_SyntaxCodeElements">A collection of the analyzed syntax codes.</param>
		/// <param name="_ProgramContext">The program context being executed.</param>
		public void DecodeSubProgramCallFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// Typed handle on the incoming function, so the parameter properties can be assigned
			// directly.
			SubProgramCall tmpSubProgramCall;
			
			// This is a direct cast, so a function of any other type throws InvalidCastException
			// instead of being skipped; only subprogram-call functions may be passed in.
			tmpSubProgramCall = (SubProgramCall)_Function;
			
			// The loop changes only element properties, never the dictionary itself, so writing
			// IsDecoded while enumerating is allowed. Each lookup by Key below returns the same
			// list as the pair's Value.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> tmpSyntaxCodeElementkeyValuePair in _SyntaxCodeElements)
			{
				// Each case reads only the first element of its list. First() throws
				// InvalidOperationException on an empty list, and any further elements under the
				// same key are neither parsed nor flagged.
				switch (tmpSyntaxCodeElementkeyValuePair.Key)
				{
					// Two keys are parsed as int and the other 21 as double, following the generic
					// argument given to GetFunctionParameter. Changing a property's type means
					// changing the argument both here and in the matching default call of the
					// second pass.
					case "9614/70129":
						// The key is passed to GetFunctionParameter along with the code, so the
						// same code text can be parsed per key under this key's settings.
						tmpSubProgramCall.ProgramNumberParameter = GetFunctionParameter<int>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						// The decoded flag is set only after the assignment succeeds, so if
						// GetFunctionParameter throws, the element keeps whatever flag it had.
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					// Example: an entry "9086/70127" whose first element carries a code fills
					// RepeatNTimesParameter with the int parsed from it and sets that element's
					// IsDecoded to true. The second pass then leaves this parameter alone if it
					// reports IsSet.
					case "9086/70127":
						tmpSubProgramCall.RepeatNTimesParameter = GetFunctionParameter<int>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					// From here on, each key maps one to one onto a double parameter property with
					// the identical pattern. Adding a parameter means a new case here plus a
					// default line in the second pass with the same key string.
					case "4852/70214":
						tmpSubProgramCall.SequenceNumberParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					// Each key string appears twice in this method, once here and once in the
					// default pass, and the two copies must stay identical.
					case "4855/70217":
						tmpSubProgramCall.DParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "2876/70131":
						tmpSubProgramCall.PParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9000/70218":
						tmpSubProgramCall.XParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9089/70220":
						tmpSubProgramCall.YParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "8338/70125":
						tmpSubProgramCall.ZParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9074/70221":
						tmpSubProgramCall.AParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9077/70219":
						tmpSubProgramCall.BParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9080/70128":
						tmpSubProgramCall.CParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9083/70216":
						tmpSubProgramCall.HParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "7801/70132":
						tmpSubProgramCall.IParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9098/70222":
						tmpSubProgramCall.JParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9101/70126":
						tmpSubProgramCall.KParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "9003/70130":
						tmpSubProgramCall.LParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "1480/70121":
						tmpSubProgramCall.MParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "8329/70124":
						tmpSubProgramCall.NParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "8332/70123":
						tmpSubProgramCall.OParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "8335/70122":
						tmpSubProgramCall.QParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "2879/70115":
						tmpSubProgramCall.RParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "2873/70133":
						tmpSubProgramCall.SParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					case "3165/70116":
						tmpSubProgramCall.TParameter = GetFunctionParameter<double>(tmpSyntaxCodeElementkeyValuePair.Key, _SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().Code);
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = true;
						break;
					// Unknown keys are not an error. Their first element is explicitly flagged as
					// not decoded, overwriting any IsDecoded value it held, and the loop moves on
					// to the next entry.
					default:
						_SyntaxCodeElements[tmpSyntaxCodeElementkeyValuePair.Key].First().IsDecoded = false;
						break;
				}
			}
			
			//
			// Check for unsettled function parameters and initialize them to their default values.
			
			if (!tmpSubProgramCall.ProgramNumberParameter.IsSet) tmpSubProgramCall.ProgramNumberParameter = GetDefaultFunctionParameter<int>("9614/70129");
			
			// The IsSet flag, not whether a key was present, decides whether a default applies. A
			// parameter assigned in the first pass that still reports IsSet false is replaced here
			// too. The key passed to each default lookup must equal the one in the matching case
			// above, or the property receives a default looked up under another key.
			if (!tmpSubProgramCall.RepeatNTimesParameter.IsSet) tmpSubProgramCall.RepeatNTimesParameter = GetDefaultFunctionParameter<int>("9086/70127");
			
			// The remaining checks all use double defaults, mirroring the double parsing of the
			// matching cases in the first pass.
			if (!tmpSubProgramCall.SequenceNumberParameter.IsSet) tmpSubProgramCall.SequenceNumberParameter = GetDefaultFunctionParameter<double>("4852/70214");
			
			if (!tmpSubProgramCall.DParameter.IsSet) tmpSubProgramCall.DParameter = GetDefaultFunctionParameter<double>("4855/70217");
			
			// These default checks are independent of each other, so their order has no effect on
			// the result; only their coming after the decoding loop matters.
			if (!tmpSubProgramCall.PParameter.IsSet) tmpSubProgramCall.PParameter = GetDefaultFunctionParameter<double>("2876/70131");
			
			if (!tmpSubProgramCall.XParameter.IsSet) tmpSubProgramCall.XParameter = GetDefaultFunctionParameter<double>("9000/70218");
			
			if (!tmpSubProgramCall.YParameter.IsSet) tmpSubProgramCall.YParameter = GetDefaultFunctionParameter<double>("9089/70220");
			
			if (!tmpSubProgramCall.ZParameter.IsSet) tmpSubProgramCall.ZParameter = GetDefaultFunctionParameter<double>("8338/70125");
			
			if (!tmpSubProgramCall.AParameter.IsSet) tmpSubProgramCall.AParameter = GetDefaultFunctionParameter<double>("9074/70221");
			
			if (!tmpSubProgramCall.BParameter.IsSet) tmpSubProgramCall.BParameter = GetDefaultFunctionParameter<double>("9077/70219");
			
			if (!tmpSubProgramCall.CParameter.IsSet) tmpSubProgramCall.CParameter = GetDefaultFunctionParameter<double>("9080/70128");
			
			if (!tmpSubProgramCall.HParameter.IsSet) tmpSubProgramCall.HParameter = GetDefaultFunctionParameter<double>("9083/70216");
			
			if (!tmpSubProgramCall.IParameter.IsSet) tmpSubProgramCall.IParameter = GetDefaultFunctionParameter<double>("7801/70132");
			
			if (!tmpSubProgramCall.JParameter.IsSet) tmpSubProgramCall.JParameter = GetDefaultFunctionParameter<double>("9098/70222");
			
			if (!tmpSubProgramCall.KParameter.IsSet) tmpSubProgramCall.KParameter = GetDefaultFunctionParameter<double>("9101/70126");
			
			if (!tmpSubProgramCall.LParameter.IsSet) tmpSubProgramCall.LParameter = GetDefaultFunctionParameter<double>("9003/70130");
			
			if (!tmpSubProgramCall.MParameter.IsSet) tmpSubProgramCall.MParameter = GetDefaultFunctionParameter<double>("1480/70121");
			
			if (!tmpSubProgramCall.NParameter.IsSet) tmpSubProgramCall.NParameter = GetDefaultFunctionParameter<double>("8329/70124");
			
			if (!tmpSubProgramCall.OParameter.IsSet) tmpSubProgramCall.OParameter = GetDefaultFunctionParameter<double>("8332/70123");

			// A key missing from the dictionary and a key present but parsed into an unset value
			// both end up here with the same default.
			if (!tmpSubProgramCall.QParameter.IsSet) tmpSubProgramCall.QParameter = GetDefaultFunctionParameter<double>("8335/70122");
			
			if (!tmpSubProgramCall.RParameter.IsSet) tmpSubProgramCall.RParameter = GetDefaultFunctionParameter<double>("2879/70115");
			
			if (!tmpSubProgramCall.SParameter.IsSet) tmpSubProgramCall.SParameter = GetDefaultFunctionParameter<double>("2873/70133");
			
			// After this last check, each of the 23 parameter properties holds a value produced
			// either by GetFunctionParameter in the first pass or by GetDefaultFunctionParameter
			// here.
			if (!tmpSubProgramCall.TParameter.IsSet) tmpSubProgramCall.TParameter = GetDefaultFunctionParameter<double>("3165/70116");
		}

    }

}
