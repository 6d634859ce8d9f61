/*
 * Builds the map from ISO function types to decoder methods for the SwissDT26NCE SISO language by
 * extending the map inherited from ISOFanucTypeA. The base map comes first, then each type this
 * language recognises is added with the delegate that decodes it, and the combined dictionary is
 * returned. The alias below binds HexaLobeMillingCycle to the ObnotecCycles type, which takes
 * precedence over same-named types brought in by the namespace imports.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System;
using System.Collections.Generic;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>
    ///  ISO language for SwissDTxx SISO
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Method GetLanguageSpecificFunctionDecoders
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starting from the base map keeps every inherited decoder and lets this method only
            // add entries; the result holds the base entries plus the 34 added here.
            Dictionary<Type, FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();


            // Dictionary.Add throws ArgumentException when the key is already present, so none of
            // these types may already be registered in the base map or added twice below; an
            // indexer assignment would silently replace an entry instead.
            functionDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
            functionDecoders.Add(typeof(VariableInitializationCut), ApplyFunctionParameters);
            functionDecoders.Add(typeof(VariableInitializationDwell), InitializeDwellVariables);
            functionDecoders.Add(typeof(VariableInitializationElement), InitializeElementVariables);
            functionDecoders.Add(typeof(TurboVariables), DecodeG805Function);
            // The two program-initialisation types are separate keys, so channel 1 and the
            // counter-spindle channel each get their own decoder.
            functionDecoders.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
            functionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            functionDecoders.Add(typeof(G907_PP_ManagementAxis), DecodeG907Function);
            functionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), ApplyCoolantParameters);
            functionDecoders.Add(typeof(InitialCutting), DecodeInitialCuttingFunction);
            functionDecoders.Add(typeof(PositionCutting), DecodeG911Function);
            functionDecoders.Add(typeof(PartFeeding), DecodePartFeedingFunction);
            functionDecoders.Add(typeof(EndOfBarTest), DecodeG914Function);
            functionDecoders.Add(typeof(EccentricPolygoning), ApplyPolygoningParameters);
            functionDecoders.Add(typeof(CalculateShifting), DecodeG915Function);
            functionDecoders.Add(typeof(StopAnticipated), ApplyStopAnticipatedParameters);
            functionDecoders.Add(typeof(ExtractionPartInitialization), ApplyExtractionPartParameters);
            functionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ApplyBasicExtractorParameters);
            functionDecoders.Add(typeof(PartPickOff), ApplyPickOffParameters);
            functionDecoders.Add(typeof(ManageWithoutMaterial), ApplyMaterialFreeParameters);
            functionDecoders.Add(typeof(ThreadingCycle), DecodeG933Function);
            // The same split applies to cutting preparation: channel 1 and channel 2 are distinct
            // types mapped to distinct methods.
            functionDecoders.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
            functionDecoders.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
            functionDecoders.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
            functionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), ApplyCycleParameters);
            functionDecoders.Add(typeof(G947_PP_ManagementProbes), ApplyProbeManagementCycle);
            functionDecoders.Add(typeof(G948_PP_ManagementHFSpindles), ApplyHFSpindleCycle);
            functionDecoders.Add(typeof(G949_PP_ManagementUserSocket), LoadCycleParameters);
            functionDecoders.Add(typeof(InclinedThreadMilling), DecodeG960Function);
            // The key here is the aliased ObnotecCycles type, not a same-named type from the
            // imported namespaces.
            functionDecoders.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
            functionDecoders.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
            functionDecoders.Add(typeof(Pecking), DecodeG977Function);
            functionDecoders.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
            functionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);



            // The caller receives the same dictionary instance the base returned, now extended
            // with this language's entries.
            return functionDecoders;
        }
    }
}
