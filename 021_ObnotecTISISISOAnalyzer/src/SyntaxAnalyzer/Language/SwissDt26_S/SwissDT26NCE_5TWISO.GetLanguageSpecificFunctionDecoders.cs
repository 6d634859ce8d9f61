/*
 * Builds the table this Swiss DT26 language variant uses to find the decoder for each parsed
 * function type. It takes the table from the Fanuc type A base class and adds this variant's own
 * decoders, one per function class. Entries are keyed by the function object's runtime type, so
 * each function class can map to only one decoder. The alias on this line supplies the type used
 * as the key for the hexalobe milling cycle entry.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using System;
    using System.Collections.Generic;

    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// The result keeps every entry the base class returned and adds this variant's entries on
        /// top. A subclass that overrides this method again should call it through base so that
        /// these entries are not lost.
        /// </summary>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The base table is extended in place rather than copied.
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> dictionary = base.GetLanguageSpecificFunctionDecoders();
            // Dictionary.Add throws ArgumentException if the key is already present. If the base
            // class, or an earlier line here, has already registered one of these types, building
            // the table fails instead of replacing the old decoder.
            dictionary.Add(typeof(VariableInitializationPart), DecodeG800Function);
            dictionary.Add(typeof(VariableInitializationCut), ApplyInitialParameters);
            dictionary.Add(typeof(VariableInitializationDwell), InitializeDwellVariables);
            dictionary.Add(typeof(VariableInitializationElement), InitializeElementVariables);
            dictionary.Add(typeof(TurboVariables), DecodeG805Function);
            dictionary.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
            dictionary.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            dictionary.Add(typeof(G907_PP_ManagementAxis), ApplyAxisParameters);
            dictionary.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), ApplyCoolantManagement);
            dictionary.Add(typeof(InitialCutting), DecodeInitialCutting);
            dictionary.Add(typeof(PositionCutting), DecodeG911Function);
            dictionary.Add(typeof(PartFeeding), DecodePartFeeding);
            dictionary.Add(typeof(EndOfBarTest), EmitEndOfBarChecks);
            dictionary.Add(typeof(EccentricPolygoning), ProcessEccentricPolygoning);
            // Each method group becomes a FunctionDecoder delegate bound to this instance, so each
            // decoder works on this object's state.
            dictionary.Add(typeof(CalculateShifting), DecodeG915Function);
            dictionary.Add(typeof(StopAnticipated), ApplyStopAnticipatedParameters);
            dictionary.Add(typeof(ExtractionPartInitialization), ApplyExtractionPartParameters);
            dictionary.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ApplyBasicExtractorParameters);
            dictionary.Add(typeof(BAxisWorkingPlaneFunction), DecodeG926Function);
            dictionary.Add(typeof(PartPickOff), ProcessPartPickOff);
            dictionary.Add(typeof(ManageWithoutMaterial), ProcessManageWithoutMaterial);
            dictionary.Add(typeof(ThreadingCycle), DecodeG933Function);
            dictionary.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
            dictionary.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
            dictionary.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
            dictionary.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), ApplyCleaningBackSpindleCodes);
            dictionary.Add(typeof(G947_PP_ManagementProbes), ApplyProbeCycleParameters);
            dictionary.Add(typeof(G948_PP_ManagementHFSpindles), ApplyHfSpindleCycleParameters);
            dictionary.Add(typeof(G949_PP_ManagementUserSocket), ApplySocketParameters);
            dictionary.Add(typeof(InclinedThreadMilling), DecodeG960Function);
            // The key here is the type named by the alias at the top of the file.
            dictionary.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
            dictionary.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
            dictionary.Add(typeof(Pecking), DecodeG977Function);
            dictionary.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
            dictionary.Add(typeof(InputOutputStateReading), DecodeG990Function);
            // The table is returned with the base entries and all entries added above.
            return dictionary;
        }
    }
}
