/*
 * Extends the inherited table that maps parsed function types to the FunctionDecoder delegates
 * that handle them. The override starts from the base class's dictionary, adds one entry per type,
 * and returns that same instance. Entries the base class registers remain in place, and these
 * language-specific decoders are layered on top. Each key is a Type, so a function type resolves
 * to the one delegate stored for it.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A {
   public partial class SwissDT26SII_ISO_A : ISOFanucTypeA {
      /// <summary>
      /// The result combines the base dictionary's pairs with the ones added here. A type not
      /// listed below has a decoder only if the base dictionary already holds one.
      /// </summary>
      protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders() {
         // Every entry below uses Dictionary.Add rather than the indexer. If the base dictionary
         // already holds any of these types, Add throws ArgumentException instead of replacing
         // that decoder, so a type the base already maps cannot be re-registered this way.
         Dictionary<Type, FunctionDecoder> dictionary = base.GetLanguageSpecificFunctionDecoders();
         // Method-group entries like this one and the explicit new FunctionDecoder(...) wrappers
         // produce equivalent delegates. In both forms the target method's signature must match
         // FunctionDecoder.
         dictionary.Add(typeof(VariableInitializationPart), DecodeG800Function);
         dictionary.Add(typeof(VariableInitializationCut), new FunctionDecoder(ApplyCutVariableInitialization));
         dictionary.Add(typeof(VariableInitializationDwell), new FunctionDecoder(ApplyDwellVariableInitialization));
         dictionary.Add(typeof(VariableInitializationElement), new FunctionDecoder(ApplyElementVariableInitialization));
         dictionary.Add(typeof(TurboVariables), DecodeG805Function);
         dictionary.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
         dictionary.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
         dictionary.Add(typeof(G907_PP_ManagementAxis), new FunctionDecoder(ApplyCycleParameters2));
         dictionary.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), new FunctionDecoder(AppendCoolantCommands));
         dictionary.Add(typeof(InitialCutting), new FunctionDecoder(ReadInitialCuttingArguments));
         dictionary.Add(typeof(PositionCutting), DecodeG911Function);
         dictionary.Add(typeof(PartFeeding), new FunctionDecoder(ReadPartFeedingArguments));
         dictionary.Add(typeof(EndOfBarTest), new FunctionDecoder(InterpretBlockCodes));
         dictionary.Add(typeof(EccentricPolygoning), new FunctionDecoder(ApplyEccentricPolygoning));
         dictionary.Add(typeof(CalculateShifting), DecodeG915Function);
         dictionary.Add(typeof(StopAnticipated), new FunctionDecoder(ApplyIntegerCodeParameters));
         dictionary.Add(typeof(ExtractionPartInitialization), new FunctionDecoder(ApplyMixedCodeParameters));
         dictionary.Add(typeof(G923_PP_BASE_BasicExtractor_Management), new FunctionDecoder(ApplyCycleParameters));
         dictionary.Add(typeof(PartPickOff), new FunctionDecoder(ApplyPartPickOff));
         dictionary.Add(typeof(ManageWithoutMaterial), new FunctionDecoder(ApplyManageWithoutMaterial));
         dictionary.Add(typeof(ThreadingCycle), DecodeG933Function);
         dictionary.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
         dictionary.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
         dictionary.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
         dictionary.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), new FunctionDecoder(DecodeG945Function));
         dictionary.Add(typeof(G947_PP_ManagementProbes), new FunctionDecoder(ProcessProbeManagementCodes));
         dictionary.Add(typeof(G948_PP_ManagementHFSpindles), new FunctionDecoder(ProcessHFSpindleCodes));
         dictionary.Add(typeof(G949_PP_ManagementUserSocket), new FunctionDecoder(ProcessUserSocketCodes));
         dictionary.Add(typeof(InclinedThreadMilling), DecodeG960Function);
         // HexaLobeMillingCycle resolves through the using alias at the top of the file. The key
         // is therefore that specific type, whatever same-named types the other imported
         // namespaces contain.
         dictionary.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
         dictionary.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
         dictionary.Add(typeof(Pecking), DecodeG977Function);
         dictionary.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
         dictionary.Add(typeof(InputOutputStateReading), DecodeG990Function);
         return dictionary;
      }
   }
}
