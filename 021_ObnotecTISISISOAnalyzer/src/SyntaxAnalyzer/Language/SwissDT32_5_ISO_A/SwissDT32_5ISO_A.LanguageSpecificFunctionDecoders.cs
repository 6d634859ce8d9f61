/*
 * Extends the decoder table inherited from the Fanuc type A base with entries for this machine
 * language, pairing each function type with the delegate that decodes it. The base method builds
 * the dictionary first, each Add then appends one mapping, and the finished table is returned for
 * lookup by function type. The alias on this line pins HexaLobeMillingCycle to the type in
 * ObnotecCycles, so the key registered below is that exact type.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System;
using System.Collections.Generic;

using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The base entries are kept. Because Dictionary.Add throws ArgumentException on a key
            // already present, no type added here may also be registered by the base or appear
            // twice in this list.
            var functionDecoders = base.GetLanguageSpecificFunctionDecoders();

            //variable initialization part
            functionDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
            // Not every key has its own decoder. This entry and the user socket entry use the
            // shared parameter-applying handlers, and the G907 axis management entry uses
            // ApplyCycleParameters.
            functionDecoders.Add(typeof(VariableInitializationCut), ApplyFunctionParameters2);
            functionDecoders.Add(typeof(VariableInitializationDwell), InitializeDwellVariables);
            functionDecoders.Add(typeof(VariableInitializationElement), InitializeElementVariables);
            functionDecoders.Add(typeof(TurboVariables), DecodeG805Function);

            //Program Initialization
            functionDecoders.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
            // The first and second channel variants are separate types, so each has its own key
            // and its own decoder.
            functionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            functionDecoders.Add(typeof(G907_PP_ManagementAxis), ApplyCycleParameters);
            functionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908Function);

            //G90X group cycles
            functionDecoders.Add(typeof(InitialCutting), DecodeInitialCutting);
            functionDecoders.Add(typeof(PositionCutting), DecodeG911Function);
            functionDecoders.Add(typeof(PartFeeding), DecodePartFeeding);
            functionDecoders.Add(typeof(EndOfBarTest), ApplyBarFunctions);
            functionDecoders.Add(typeof(EccentricPolygoning), ApplyEccentricPolygoningFunction);
            functionDecoders.Add(typeof(CalculateShifting), DecodeG915Function);
            functionDecoders.Add(typeof(StopAnticipated), ApplyStopAnticipatedFunctions);
            functionDecoders.Add(typeof(ExtractionPartInitialization), ApplyExtractionPartInitialization);
            functionDecoders.Add(typeof(PartPickOff), ApplyPartPickOffFunction);
            functionDecoders.Add(typeof(ManageWithoutMaterial), ApplyManageWithoutMaterialFunction);

            //G93X group cycles
            functionDecoders.Add(typeof(ThreadingCycle), DecodeG933Function);

            //G94X group cycles
            functionDecoders.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
            // As with program initialisation, cutting preparation is split by channel into two
            // keys, each with its own decoder.
            functionDecoders.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
            functionDecoders.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
            functionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ApplyBasicExtractorManagement);
            functionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeG945Function);
            functionDecoders.Add(typeof(G947_PP_ManagementProbes), ApplyProbeManagementParameters);
            functionDecoders.Add(typeof(G948_PP_ManagementHFSpindles), ApplyHFSpindleManagementParameters);
            functionDecoders.Add(typeof(G949_PP_ManagementUserSocket), ApplyFunctionParameters);

            //G96X group cycles
            functionDecoders.Add(typeof(InclinedThreadMilling), DecodeG960Function);
            // Lookup matches on the exact Type, so only the aliased ObnotecCycles type finds this
            // entry. A like-named type from another namespace finds no decoder here.
            functionDecoders.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);

            //G96X group cycles
            functionDecoders.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
            functionDecoders.Add(typeof(Pecking), DecodeG977Function);
            functionDecoders.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
            functionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);

            // Returns the same dictionary instance received from the base, now holding both the
            // base mappings and the ones added above.
            return functionDecoders;
        }

    }
}
