/*
 * Fills a chip-removal cycle function from parsed syntax elements grouped by code key. The method
 * walks every key in the supplied dictionary and compares it with nine fixed keys. On a match it
 * reads a typed int or double parameter from the first element under that key and flags that
 * element as decoded. A second pass then replaces any of the nine parameters that is still not
 * IsDefined, so each of those properties holds an object when the method returns.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class ISOLanguageBase : ILanguage
	{
		/// <summary>
		/// The loop must run before the fallback checks, because the checks only fill the
		/// properties that the loop left undefined.
		/// </summary>
		public virtual void DecodeChipsRemovalCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// The cast throws InvalidCastException if the function is not a ChipsRemovalBase. The
			// object is changed in place and nothing is returned.
			var chipsRemovalCycle = (ChipsRemovalBase)_Function;

			// Dictionary keys are unique, so each property is assigned at most once in this loop.
			// Keys that match none of the branches are skipped, and their elements keep their
			// current IsDecoded value.
			foreach (var chipRemovalInstruction in _SyntaxCodeElements)
			{
				if (chipRemovalInstruction.Key == "B=CT1")
				{
					// Only the first element's CodeName is read and flagged. If D=CTK01 held two
					// elements, the second would stay undecoded. First throws if the list is
					// empty.
					chipsRemovalCycle.ChipsProcessConfirmation = GetFunctionParameter<int>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "B=CT2")
				{
					chipsRemovalCycle.ChipRemovalWatchdog = GetFunctionParameter<int>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "D=CTK01")
				{
					chipsRemovalCycle.PrintingSideCoverCornerColorMax = GetFunctionParameter<double>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "D=CTK02")
				{
					chipsRemovalCycle.PrintingSideCoverCornerColorMin = GetFunctionParameter<double>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "D=CTK03")
				{
					chipsRemovalCycle.EncodeSideExternalCoverCornerColorMax = GetFunctionParameter<double>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "D=CTK04")
				{
					chipsRemovalCycle.EncodeSideExternalCoverCornerColorMin = GetFunctionParameter<double>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "D=CTK05")
				{
					chipsRemovalCycle.EncodeSideInternalCoverCornerColorMax = GetFunctionParameter<double>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "B=CT3")
				{
					// B=CT3 is read as int like the other B= keys, while every D= key is read as
					// double.
					chipsRemovalCycle.PrintingSideChipsTailThreshold = GetFunctionParameter<int>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
				else if (chipRemovalInstruction.Key == "D=CTK06")
				{
					chipsRemovalCycle.EncodeSideInternalCoverCornerColorMin = GetFunctionParameter<double>(chipRemovalInstruction.Key, chipRemovalInstruction.Value.First().CodeName);
					chipRemovalInstruction.Value.First().IsDecoded = true;
				}
			}

			// A parameter absent from the dictionary, or parsed but not IsDefined, is replaced by
			// one built from its key alone. For example, a missing B=CT1 yields new
			// FunctionParameter<int>("B=CT1").
			if (!chipsRemovalCycle.ChipsProcessConfirmation.IsDefined)
			{
				chipsRemovalCycle.ChipsProcessConfirmation = new FunctionParameter<int>("B=CT1");
			}

			if (!chipsRemovalCycle.ChipRemovalWatchdog.IsDefined)
			{
				chipsRemovalCycle.ChipRemovalWatchdog = new FunctionParameter<int>("B=CT2");
			}

			if (!chipsRemovalCycle.PrintingSideCoverCornerColorMax.IsDefined)
			{
				chipsRemovalCycle.PrintingSideCoverCornerColorMax = new FunctionParameter<double>("D=CTK01");
			}

			if (!chipsRemovalCycle.PrintingSideCoverCornerColorMin.IsDefined)
			{
				chipsRemovalCycle.PrintingSideCoverCornerColorMin = new FunctionParameter<double>("D=CTK02");
			}

			if (!chipsRemovalCycle.EncodeSideExternalCoverCornerColorMax.IsDefined)
			{
				chipsRemovalCycle.EncodeSideExternalCoverCornerColorMax = new FunctionParameter<double>("D=CTK03");
			}

			if (!chipsRemovalCycle.EncodeSideExternalCoverCornerColorMin.IsDefined)
			{
				chipsRemovalCycle.EncodeSideExternalCoverCornerColorMin = new FunctionParameter<double>("D=CTK04");
			}

			if (!chipsRemovalCycle.EncodeSideInternalCoverCornerColorMax.IsDefined)
			{
				chipsRemovalCycle.EncodeSideInternalCoverCornerColorMax = new FunctionParameter<double>("D=CTK05");
			}

			if (!chipsRemovalCycle.PrintingSideChipsTailThreshold.IsDefined)
			{
				chipsRemovalCycle.PrintingSideChipsTailThreshold = new FunctionParameter<int>("B=CT3");
			}

			// The fallback keys repeat the string literals used in the loop, so renaming a key
			// means changing it in both places.
			if (!chipsRemovalCycle.EncodeSideInternalCoverCornerColorMin.IsDefined)
			{
				chipsRemovalCycle.EncodeSideInternalCoverCornerColorMin = new FunctionParameter<double>("D=CTK06");
			}
		}
	}
}
