/*
 * Builds the table that pairs function types with their decoders for this language. It starts from
 * the table returned by the base language class and adds one entry per function type, each keyed
 * by a Type and mapped to a decoder method of this class. Any entries the base class supplies stay
 * in the returned table.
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

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {

        /// <summary>
        /// TMC specific cycles and macros.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The base dictionary is extended in place rather than rebuilt, so base entries and
            // the entries added here end up in one table.
            var functionDecoders = base.GetLanguageSpecificFunctionDecoders();
            // Dictionary.Add throws ArgumentException if the key is already present, so none of
            // these types may already be registered by the base class or earlier in this method.
            functionDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
            functionDecoders.Add(typeof(VariableInitializationCut), ApplyFunctionParameters2);
            functionDecoders.Add(typeof(VariableInitializationDwell), ApplyDwellInitialization);
            functionDecoders.Add(typeof(VariableInitializationElement), ApplyElementInitialization);
            // Each method group converts to a FunctionDecoder delegate, so every method named here
            // must match that delegate's signature or the file will not compile.
            functionDecoders.Add(typeof(TurboVariables), DecodeG805Function);
            functionDecoders.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
            functionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            functionDecoders.Add(typeof(G907_PP_ManagementAxis), ApplyAxisFunctions);
            functionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), ApplyInterpretedFunction);
            functionDecoders.Add(typeof(InitialCutting), ApplyInitialCuttingCodes);
            functionDecoders.Add(typeof(PositionCutting), DecodeG911Function);
            functionDecoders.Add(typeof(PartFeeding),ApplyPartFeedingCodes);
            functionDecoders.Add(typeof(EndOfBarTest), DecodeG914PrivateFunction);
            // Decoders are bound by key only, so the same method can serve several types. Each
            // type here currently maps to its own method.
            functionDecoders.Add(typeof(EccentricPolygoning),EmitEccentricPolygoning);
            functionDecoders.Add(typeof(CalculateShifting),DecodeG915Function);
            functionDecoders.Add(typeof(StopAnticipated),ApplyIntegerFunctionParameters);
            functionDecoders.Add(typeof(ExtractionPartInitialization),ApplyDoubleFunctionParameters);
            functionDecoders.Add(typeof(PartPickOff),EmitPartPickOff);
            functionDecoders.Add(typeof(ManageWithoutMaterial),EmitManageWithoutMaterial);
            functionDecoders.Add(typeof(ThreadingCycle),DecodeG933Function);
            functionDecoders.Add(typeof(PreparingCuttingChannel1),DecodeG940C1Funtion);
            functionDecoders.Add(typeof(PreparingCuttingChannel2),DecodeG940C2Funtion);
            functionDecoders.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
            // Adding a new function type for this language means adding one line here. A type with
            // no entry has no decoder in this table.
            functionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ApplyCycleParameters);
            functionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeG945Cycle);
            functionDecoders.Add(typeof(G947_PP_ManagementProbes), ApplyProbeManagementParameters);
            functionDecoders.Add(typeof(G948_PP_ManagementHFSpindles), ApplyHFSpindleParameters);
            functionDecoders.Add(typeof(G949_PP_ManagementUserSocket), ApplyFunctionParameters);
            functionDecoders.Add(typeof(InclinedThreadMilling), DecodeG960Function);
            // The key is the type named by the alias at the top of the file, so changing that
            // alias changes which type this decoder is registered under.
            functionDecoders.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
            functionDecoders.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
            functionDecoders.Add(typeof(Pecking), DecodeG977Function);
            functionDecoders.Add(typeof(DoubleApproachPositionCycle),DecodeG980Function);
            functionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);
            // The caller receives the same dictionary object the base method returned, now holding
            // every added entry.
            return functionDecoders;
        }

    }
}
