/*
 * Copies recognised coolant-management parameters from syntax-analysed code into a cycle function
 * and marks the code elements they came from. The single method casts the interpreted function to
 * its coolant-management type and walks the dictionary of parameter names to parsed elements. For
 * each matching name, it stores the integer value of the first element as a cycle parameter
 * through GetFunctionParameter. That same element then gets a flag whose state comes from an
 * integer read through the shared EmbeddedDataReader singleton. Names that match no branch are
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10;
using Obnotec.TISIS.ISOAnalyzer.Functions;

#pragma warning disable 0067

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10 
{
	public partial class EvoDECO16ISO_10: TMCISOLanguageSwissMachine4Channel
	
	{
		private void ApplyCoolantCycleParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction x, IDictionary<string, List<SyntaxAnalyserCodeElement>> syntaxAnalyzedCodeElements, ProgramContext context)
		{
			// The cast throws InvalidCastException if x is any other function type, so callers
			// must pass only coolant-management functions here.
			var function = (G908_PP_EvoDECO_CoolantManagement) x;
			
			// Dictionary keys are unique, so each name is handled at most once per call, in
			// enumeration order. Names are compared with case-sensitive ordinal string equality.
			foreach (var parameter in syntaxAnalyzedCodeElements) {
				if ( parameter.Key == "P4858")
				{
					// Only the first parsed element for each name is used, and an empty list makes
					// First throw InvalidOperationException. The value is read as int, so even a
					// key such as P49=1.1 stores an integer.
					function.AsCycle().SetParameter("P4858", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					// The flag is true when the embedded-data integer is nonzero and false when it
					// is zero.
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34536) != 0);
					
				}else 
				if ( parameter.Key == "P49=00") // "P49=00"
				{
					// Each branch passes its own argument to the embedded-data reader, so adding a
					// name means choosing both its parameter key and its reading.
					function.AsCycle().SetParameter("P49=00", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34540) != 0);
					
				}else 
				if ( parameter.Key == "P49=1") // "P49=1"
				{
					function.AsCycle().SetParameter("P49=1", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34544) != 0);
					
				}else 
				if ( parameter.Key == "P49=2") // "P49=2"
				{
					function.AsCycle().SetParameter("P49=2", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34548) != 0);
					
				}else 
				if ( parameter.Key == "P49=3") // "P49=3"
				{
					function.AsCycle().SetParameter("P49=3", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34552) != 0);
					
				}else 
				if ( parameter.Key == "P49=6") // "P49=6"
				{
					function.AsCycle().SetParameter("P49=6", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34556) != 0);
					
				}else 
				if ( parameter.Key == "P49=1") // "P49=1"
				{
					function.AsCycle().SetParameter("P49=1", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34560) != 0);
					
				}else 
				if ( parameter.Key == "P49=0") // "P49=0"
				{
					function.AsCycle().SetParameter("P49=0", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34564) != 0);
					
				}else 
				if ( parameter.Key == "P49=1.1") // "P49=1.1"
				{
					function.AsCycle().SetParameter("P49=1.1", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34568) != 0);
					
				}else 
				if ( parameter.Key == "P49=2.1") // "P49=2.1"
				{
					function.AsCycle().SetParameter("P49=2.1", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34572) != 0);
					
				}else 
				if ( parameter.Key == "P49=3.1") // "P49=3.1"
				{
					function.AsCycle().SetParameter("P49=3.1", GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GetValue<int>()));
					parameter.Value.First().SetFlag(Singletons.EmbeddedDataReader.GetInt(34576) != 0);
					
				}
		    }
		}
	}
}
