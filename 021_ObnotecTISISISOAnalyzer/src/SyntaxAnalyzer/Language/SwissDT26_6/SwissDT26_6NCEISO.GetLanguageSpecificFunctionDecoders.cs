/*
 * Builds the table that links each function type this language variant recognises to the method
 * that decodes it. It starts from the table the Fanuc type A parent returns, adds this variant's
 * own entries for part initialisation, cutting, feeding, extraction, spindle, probe and
 * machining-cycle functions, and returns the combined table.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
#region Directives

using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;

using static System.String;
using InitialCutting = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting;
using InputOutputStateReading = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    /// <summary>
    /// Language definition is referenced by "nuance" model or customer and version.
    /// </summary>
    public partial class SwissDT26_6NCEISO: ISOFanucTypeA
    {

        #region Definition of Component functions

        /// <summary>
        /// Specific Language decoders
        /// </summary>
        protected override Dictionary<System.Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The base call comes first so that this variant's entries are added on top of the
            // parent's. Dictionary.Add throws ArgumentException on a key that is already present,
            // so none of the types below may already be in the base table or appear twice here.
            var functionDecoders = base.GetLanguageSpecificFunctionDecoders();
            // Each method group is converted to the FunctionDecoder delegate, so every method
            // named here must match that delegate's signature.
            functionDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
            functionDecoders.Add(typeof(VariableInitializationCut), AddCutCodes);
            functionDecoders.Add(typeof(VariableInitializationDwell), AddDwellCodes);
            functionDecoders.Add(typeof(VariableInitializationElement), AddElementCodes);
            functionDecoders.Add(typeof(TurboVariables), DecodeG805Function);
            functionDecoders.Add(typeof(ProgramInitialisationCuttingC1), DecodeG900C1Function);
            functionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            functionDecoders.Add(typeof(G907_PP_ManagementAxis), ApplyManagementAxisParameters);
            functionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), ApplyCoolantFunctions);
            // InitialCutting is the TMCISOLanguageBase type chosen by the alias in the directives,
            // and that type is the key stored here.
            functionDecoders.Add(typeof(InitialCutting), DecodeInitialCutting);
            functionDecoders.Add(typeof(PositionCutting), DecodeG911Function);
            functionDecoders.Add(typeof(PartFeeding), DecodePartFeeding);
            functionDecoders.Add(typeof(EndOfBarTest), ApplyEndOfBarFunctions);
            functionDecoders.Add(typeof(EccentricPolygoning), ApplyEccentricPolygoning);
            functionDecoders.Add(typeof(CalculateShifting), DecodeG915Function);
            functionDecoders.Add(typeof(StopAnticipated), ApplyStopAnticipatedFunctions);
            functionDecoders.Add(typeof(ExtractionPartInitialization), ApplyExtractionPartFunctions);
            functionDecoders.Add(typeof(PartPickOff), ApplyPartPickOff);
            functionDecoders.Add(typeof(BAxisWorkingPlaneFunction), DecodeG926Function);
            functionDecoders.Add(typeof(ManageWithoutMaterial), ApplyWithoutMaterial);
            functionDecoders.Add(typeof(ThreadingCycle), DecodeG933Function);
            functionDecoders.Add(typeof(PreparingCuttingChannel1), DecodeG940C1Funtion);
            functionDecoders.Add(typeof(PreparingCuttingChannel2), DecodeG940C2Funtion);
            functionDecoders.Add(typeof(BarFeedAndCuttingChannel2), DecodeG942C2Function);
            functionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), ApplyBasicExtractorFunctions);
            functionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeCleaningBackSpindleParameters);
            functionDecoders.Add(typeof(G947_PP_ManagementProbes), AddProbeManagementParameters);
            functionDecoders.Add(typeof(G948_PP_ManagementHFSpindles), AddSpindleManagementParameters);
            functionDecoders.Add(typeof(G949_PP_ManagementUserSocket), ApplyFunctionParameters);
            functionDecoders.Add(typeof(InclinedThreadMilling), DecodeG960Function);
            // The key is the ObnotecCycles HexaLobeMillingCycle type chosen by the alias on the
            // first line. A type with the same simple name from another namespace would not match
            // this entry.
            functionDecoders.Add(typeof(HexaLobeMillingCycle), DecodeG962Function);
            functionDecoders.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
            functionDecoders.Add(typeof(Pecking), DecodeG977Function);
            functionDecoders.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
            // InputOutputStateReading is the TMCISOLanguageBase type chosen by the alias in the
            // directives.
            functionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);

            // Returns the same dictionary instance that the base call produced, now holding both
            // the parent's decoders and this variant's additions.
            return functionDecoders;
        }

        #endregion
    }
}
