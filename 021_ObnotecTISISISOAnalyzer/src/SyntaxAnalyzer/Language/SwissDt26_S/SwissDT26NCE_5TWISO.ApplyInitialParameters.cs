/*
 * Fills a cut variable-initialization function from one parsed block of token values, then falls
 * back to defaults. The block maps token codes to lists of code elements. For each of ten
 * recognized codes, the first element's value is converted and stored on the matching field, and
 * that element's IsProcessed flag is set from embedded data. After the loop, any field that
 * VariableCheck rejects is replaced by its token's default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using TokenCodes = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S.TokenCodes;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
	public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
	{
		/// <summary>
		/// The function argument must be a VariableInitializationCut; the method mutates it in
		/// place and returns nothing.
		/// </summary>
		private void ApplyInitialParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> block, ProgramContext programContext)
		{
			// The direct cast throws InvalidCastException for any other function type instead of
			// yielding null.
			TMCISOLanguageBase.VariableInitializationCut cUTPRM = (TMCISOLanguageBase.VariableInitializationCut)function;
			// Keys are matched with SameAs, not dictionary lookup. A key matching none of the ten
			// codes is skipped, and its elements keep their IsProcessed state.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> cur in block)
			{
				if (cur.Key.SameAs(TokenCodes.TFRAME))
				{
					// Only the first element of the list is read, so further elements under the
					// same key are ignored. First throws if a matched key has an empty list.
					// TFRAME is the only parameter converted to int; the other nine become double.
					cUTPRM.TFRAME_610 = base.GetFunctionParameter<int>(cur.Key, cur.Value.First().Value);
					// IsProcessed becomes true only when the embedded integer read here is
					// nonzero; each token reads its own embedded value.
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60824) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.HR610))
				{
					cUTPRM.HR610_500 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60828) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.HR620))
				{
					cUTPRM.HR620_506 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60832) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.HR621))
				{
					cUTPRM.HR621_512 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60836) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.HR630))
				{
					cUTPRM.HR630_518 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60840) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.HR631))
				{
					cUTPRM.HR631_524 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60844) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.NOMBRE_MOTEURS))
				{
					// This branch follows the same pattern as the others: a double parameter, with
					// the flag taken from its own embedded integer.
					cUTPRM.NOMBRE_MOTEURS_237 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60848) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.INCKTAB))
				{
					cUTPRM.INCKTAB_559 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60852) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.INCKCYCLE))
				{
					cUTPRM.INCKCYCLE_560 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60856) != 0;
				}
				else if (cur.Key.SameAs(TokenCodes.GEOMBR))
				{
					cUTPRM.GEOMBR_3005 = base.GetFunctionParameter<double>(cur.Key, cur.Value.First().Value);
					cur.Value.First().IsProcessed = EmbeddedDataReader.ReadInt32(60860) != 0;
				}
			}
			// Defaults run only after the whole loop. That way a token absent from the block still
			// gets its default, and a value that was read but fails VariableCheck is overwritten
			// as well.
			if (!VariableCheck(cUTPRM.TFRAME_610))
			{
				cUTPRM.TFRAME_610 = GetDefaultValue<int>(TokenCodes.TFRAME);
			}
			if (!VariableCheck(cUTPRM.HR610_500))
			{
				cUTPRM.HR610_500 = GetDefaultValue<double>(TokenCodes.HR610);
			}
			if (!VariableCheck(cUTPRM.HR620_506))
			{
				cUTPRM.HR620_506 = GetDefaultValue<double>(TokenCodes.HR620);
			}
			if (!VariableCheck(cUTPRM.HR621_512))
			{
				cUTPRM.HR621_512 = GetDefaultValue<double>(TokenCodes.HR621);
			}
			if (!VariableCheck(cUTPRM.HR630_518))
			{
				cUTPRM.HR630_518 = GetDefaultValue<double>(TokenCodes.HR630);
			}
			if (!VariableCheck(cUTPRM.HR631_524))
			{
				cUTPRM.HR631_524 = GetDefaultValue<double>(TokenCodes.HR631);
			}
			if (!VariableCheck(cUTPRM.NOMBRE_MOTEURS_237))
			{
				cUTPRM.NOMBRE_MOTEURS_237 = GetDefaultValue<double>(TokenCodes.NOMBRE_MOTEURS);
			}
			if (!VariableCheck(cUTPRM.INCKTAB_559))
			{
				cUTPRM.INCKTAB_559 = GetDefaultValue<double>(TokenCodes.INCKTAB);
			}
			if (!VariableCheck(cUTPRM.INCKCYCLE_560))
			{
				cUTPRM.INCKCYCLE_560 = GetDefaultValue<double>(TokenCodes.INCKCYCLE);
			}
			if (!VariableCheck(cUTPRM.GEOMBR_3005))
			{
				// This is the last of the ten fallbacks, one per field set in the loop.
				cUTPRM.GEOMBR_3005 = GetDefaultValue<double>(TokenCodes.GEOMBR);
			}
		}
	}
}
