/*
 * Builds the table this language uses to choose a decoding routine for each kind of parsed
 * function, keyed by the function's type. The override takes the table produced by the base class
 * and extends it with entries for the initialization, cutting, feeding, extraction, cycle and
 * management functions this dialect supports, each mapped to a decoder method. Where a function
 * comes in a per-channel form, each channel's type gets its own decoder.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starting from the base table keeps every inherited decoder in place; because
            // Dictionary.Add throws ArgumentException on an existing key, any type below that the
            // base already registered would make this method fail rather than silently replace the
            // inherited decoder.
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();

            //function decoder
            functionDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
            functionDecoders.Add(typeof(VariableInitializationCut), ApplyCodeElementParameters2);
            functionDecoders.Add(typeof(VariableInitializationDwell), ApplyDwellVariableInitialization);
            functionDecoders.Add(typeof(VariableInitializationElement), ApplyElementVariableInitialization);
            functionDecoders.Add(typeof(TurboVariables), DecodeG805Function);
            // Channel 1 and the counter-spindle channel are distinct key types, so each is decoded
            // by its own routine instead of one decoder branching on channel.
            functionDecoders.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
            functionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            functionDecoders.Add(typeof(G907_PP_ManagementAxis), ApplyAxisParameters);
            functionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), ApplyCoolantParameters);
            functionDecoders.Add(typeof(InitialCutting), DecodeInitialCutting);
            functionDecoders.Add(typeof(PositionCutting), DecodeG911Function);
            functionDecoders.Add(typeof(PartFeeding), DecodePartFeeding);
            functionDecoders.Add(typeof(EndOfBarTest), ApplyEndOfBarFunctions);
            functionDecoders.Add(typeof(EccentricPolygoning), ProcessEccentricPolygoning);
            functionDecoders.Add(typeof(CalculateShifting), DecodeG915Function);
            functionDecoders.Add(typeof(StopAnticipated), ApplyIntegerParameters);
            functionDecoders.Add(typeof(ExtractionPartInitialization), ApplyMixedParameters);
            functionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ApplyIndexedParameters);
            functionDecoders.Add(typeof(PartPickOff), ProcessPartPickOff);
            functionDecoders.Add(typeof(ManageWithoutMaterial), ProcessManageWithoutMaterial);
            functionDecoders.Add(typeof(ThreadingCycle), DecodeG933Function);
            // The cutting-channel preparation is likewise split into two key types, one for each
            // channel, with matching decoders.
            functionDecoders.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
            functionDecoders.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
            functionDecoders.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
            functionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), ApplyBackSpindleCleaningParameters);
            functionDecoders.Add(typeof(G947_PP_ManagementProbes), ApplyProbeManagementCodes);
            functionDecoders.Add(typeof(G948_PP_ManagementHFSpindles), ApplyHFSpindleManagementCodes);
            functionDecoders.Add(typeof(G949_PP_ManagementUserSocket), ApplyCodeElementParameters);
            functionDecoders.Add(typeof(InclinedThreadMilling), DecodeG960Function);
            // The alias in the using directives ties this key to the hexalobe milling cycle type
            // under Functions.Macros.ObnotecCycles; an alias is resolved before types imported
            // through the using-namespace directives, so this entry keys on that exact type.
            functionDecoders.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
            functionDecoders.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
            functionDecoders.Add(typeof(Pecking), DecodeG977Function);
            functionDecoders.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
            functionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);

            // The returned table holds the inherited entries plus the ones added above; lookups go
            // by exact Type, so insertion order has no effect on which decoder is chosen.
            return functionDecoders;
        }
    }
}
