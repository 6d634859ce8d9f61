/*
 * Copies the parameters of a G963 hexagonal milling cycle from parsed syntax elements, which are
 * grouped by parameter tag. For each tag it knows, it converts the first element's variable to int
 * or double with GetFunctionParameter, stores the value on the cycle with SetVariable, and marks
 * that element as instantiated. Tags outside the switch are skipped and their elements stay
 * unmarked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public partial class PtoLanguageBase : ISOLanguageBase
	{
		#region HEUESE
		#region G963

		public void DecodeG963PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// The cast throws InvalidCastException if the caller passes any function that is not a
			// G963_HexagonalMillingCycle, since no type check comes before it.
			G963_HexagonalMillingCycle AuxFunction = (G963_HexagonalMillingCycle)_Function;
			// Dictionary keys are unique, so each tag's variable is written at most once and the
			// order of iteration does not change the result.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> KP in _SyntaxCodeElements)
			{
				switch (KP.Key)
				{
					// Only the first element of each tag's list is read and marked, and First()
					// throws on an empty list. HPARAM11, HPARAM3 and HPARAM9 are read as int; the
					// others are read as double.
					case HeuesePTOTags.HPARAM11:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM11, GetFunctionParameter<int>(KP.Key, KP.Value.First().Variable));
						// This flag comes after SetVariable, so an element is marked only once its
						// value has been read and stored without an exception.
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM1:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM1, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM2:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM2, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM3:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM3, GetFunctionParameter<int>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM4:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM4, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM9:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM9, GetFunctionParameter<int>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM10:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM10, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM12:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM12, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM13:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM13, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;

					case HeuesePTOTags.HPARAM14:
						AuxFunction.SetVariable(HeuesePTOTags.HPARAM14, GetFunctionParameter<double>(KP.Key, KP.Value.First().Variable));
						KP.Value.First().Instantiated = true;
						break;
				}
			}
		}

		#endregion //G963
		#endregion //HEUESE
	}
}
