/*
 * Extends the decoder table inherited from ISOFanucTypeA with the decoders specific to this
 * language. The override takes the dictionary built by the base, registers one FunctionDecoder
 * delegate per function type, and returns that same dictionary, so base entries and these entries
 * end up in one table keyed by Type. The alias on this line fixes which HexaLobeMillingCycle type
 * is used as a key further down.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
	public partial class SwissDT13S_ISO_A : ISOFanucTypeA
	{
		/// <summary>
		/// Builds the table by chaining to the base implementation and then only adding to it; no
		/// base entry is removed or replaced here.
		/// </summary>
		protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
		{
			// Entries are added to whichever dictionary instance the base returns rather than to a
			// new copy.
			Dictionary<Type, ISOLanguageBase.FunctionDecoder> languageSpecificFunctionDecoders = base.GetLanguageSpecificFunctionDecoders();
			// Dictionary.Add throws ArgumentException when the key is already present, so none of
			// these types may already be registered by the base class, and each type may appear
			// only once in this list; the order of the calls does not affect lookup.
			languageSpecificFunctionDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
			// Keys are matched by exact Type, so which delegate an entry yields depends only on
			// its key type, whatever the method's name.
			languageSpecificFunctionDecoders.Add(typeof(VariableInitializationCut), ApplyFunctionParameters);
			languageSpecificFunctionDecoders.Add(typeof(VariableInitializationDwell), ApplyDwellInitializations);
			languageSpecificFunctionDecoders.Add(typeof(VariableInitializationElement), ApplyElementInitializations);
			languageSpecificFunctionDecoders.Add(typeof(TurboVariables), DecodeG805Function);
			languageSpecificFunctionDecoders.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
			languageSpecificFunctionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
			languageSpecificFunctionDecoders.Add(typeof(G907_PP_ManagementAxis), ApplyAxisFunctionParameters);
			languageSpecificFunctionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), ApplyCoolantParameters);
			languageSpecificFunctionDecoders.Add(typeof(InitialCutting), DecodeInitialCutting);
			languageSpecificFunctionDecoders.Add(typeof(PositionCutting), DecodeG911Function);
			languageSpecificFunctionDecoders.Add(typeof(PartFeeding), DecodePartFeeding);
			languageSpecificFunctionDecoders.Add(typeof(EndOfBarTest), ApplyEndOfBarFunction);
			languageSpecificFunctionDecoders.Add(typeof(EccentricPolygoning), ApplyEccentricPolygoning);
			languageSpecificFunctionDecoders.Add(typeof(CalculateShifting), DecodeG915Function);
			languageSpecificFunctionDecoders.Add(typeof(StopAnticipated), ExtractIntegerParameters);
			languageSpecificFunctionDecoders.Add(typeof(ExtractionPartInitialization), ExtractDecimalParameters);
			languageSpecificFunctionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ExtractCycleParameters);
			languageSpecificFunctionDecoders.Add(typeof(PartPickOff), ApplyPartPickOff);
			languageSpecificFunctionDecoders.Add(typeof(ManageWithoutMaterial), ApplyManageWithoutMaterial);
			languageSpecificFunctionDecoders.Add(typeof(ThreadingCycle), DecodeG933Function);
			languageSpecificFunctionDecoders.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
			languageSpecificFunctionDecoders.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
			languageSpecificFunctionDecoders.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
			languageSpecificFunctionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeG945Function);
			languageSpecificFunctionDecoders.Add(typeof(G947_PP_ManagementProbes), ApplyProbeManagement);
			languageSpecificFunctionDecoders.Add(typeof(G948_PP_ManagementHFSpindles), ApplyHFSpindleManagement);
			languageSpecificFunctionDecoders.Add(typeof(G949_PP_ManagementUserSocket), LoadCycleParameters);
			languageSpecificFunctionDecoders.Add(typeof(InclinedThreadMilling), DecodeG960Function);
			// The key resolves to the ObnotecCycles.HexaLobeMillingCycle class named by the alias
			// at the top of the file.
			languageSpecificFunctionDecoders.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
			languageSpecificFunctionDecoders.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
			languageSpecificFunctionDecoders.Add(typeof(Pecking), DecodeG977Function);
			languageSpecificFunctionDecoders.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
			languageSpecificFunctionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);
			// Returns the base dictionary now holding both sets of entries; if any Add above
			// threw, this point is never reached and no table is returned.
			return languageSpecificFunctionDecoders;
		}
	}
}
