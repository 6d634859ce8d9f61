/*
 * Decodes the parameter words of the G910 to G914 cutting and bar functions into their typed
 * function objects. Each decoder casts the generic function to its concrete G-code class, then
 * walks the map from parameter letter to parsed code elements. For each letter it recognises, it
 * converts the first element to double or int, stores it through the program context, and marks
 * that parameter as set. G913 and G914 read no parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;

using Obnotec.TISIS.ISOAnalyzer.Cycles;

using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public partial class PtoLanguageBase : ISOLanguageBase
	{

		private void DecodeG910InitialCuttingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// Cast to G code
			G910_InitialCutting function = (G910_InitialCutting)_Function;

			foreach (var variable in _SyntaxCodeElements)
			{
				if (variable.Key.Equals("Z"))
				{
					_ProgramContext.SetFunctionParameterValue(function, "Z", GetFunctionParameter<double>(variable.Value.First(), variable.Value.First().Value));
					function.Z.SetIsSet();
				}
				else if (variable.Key.Equals("I"))
				{
					_ProgramContext.SetFunctionParameterValue(function, "I", GetFunctionParameter<double>(variable.Value.First(), variable.Value.First().Value));
					function.I.SetIsSet();
				}
			}
		}

		protected void DecodeG911PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// Cast to G code
			G911_PositionForCutting function = (G911_PositionForCutting)_Function;

			foreach (var variable in _SyntaxCodeElements)
			{
				if (variable.Key.Equals("C"))
				{
					_ProgramContext.SetFunctionParameterValue(function, "C", GetFunctionParameter<int>(variable.Value.First(), variable.Value.First().Value));
					function.C.SetIsSet();
				}
			}
		}

		private void DecodeG912PartFeedingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// Cast to G code
			G912_PartFeeding function = (G912_PartFeeding)_Function;

			foreach (var variable in _SyntaxCodeElements)
			{
				if (variable.Key.Equals("C"))
				{
					_ProgramContext.SetFunctionParameterValue(function, "C", GetFunctionParameter<int>(variable.Value.First(), variable.Value.First().Value));
					function.C.SetIsSet();
				}
				else if (variable.Key.Equals("X"))
				{
					_ProgramContext.SetFunctionParameterValue(function, "X", GetFunctionParameter<double>(variable.Value.First(), variable.Value.First().Value));
					function.X.SetIsSet();
				}
			}
		}

		private void DecodeG913ExtractionEndOfBarFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// This decoder only casts, so any words given with G913 are ignored.
			G913_ExtractionEndOfBar function = (G913_ExtractionEndOfBar)_Function;
		}

		private void DecodeG914PreparationNewBarFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// As with G913, any words given with G914 are ignored after the cast.
			G914_PreparationNewBar function = (G914_PreparationNewBar)_Function;
		}
	}
}
