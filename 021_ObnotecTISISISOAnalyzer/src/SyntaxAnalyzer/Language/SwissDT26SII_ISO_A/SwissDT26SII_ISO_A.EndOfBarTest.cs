/*
 * Interprets the parameters of an end-of-bar-test block for this machine language. The block's
 * parsed parameters arrive as a dictionary keyed by parameter code. Each key is matched by prefix
 * against a set of known codes, and the first code element becomes the matching property of the
 * EndOfBarTest function. The token type of that element is passed to the function's completion
 * status. Any property still unset after the loop gets a default value token, so later stages find
 * every property filled.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        #region Functions with code to E code or U parameter
        private void InterpretBlockCodes(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> paramsInFunction, ProgramContext programContext)
        {
            // A direct cast, so passing any function that is not an EndOfBarTest throws
            // InvalidCastException before any state is changed.
            var functionType = (EndOfBarTest)function;
            // Reset status of the function
            function.SetCompleteStatus(FunctionCompleteStatusEnum.InterpretationPending);

            // Iterate over the function params, params can be only one and one of type U_Parameter or code to E            
            foreach (var param in paramsInFunction)
            {
                // Keys are matched with StartsWith in this order, so the first code whose
                // description prefixes the key wins. Keys that match none of the codes are
                // silently ignored.
                if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.UParameter.Description()))
                {
                    // Only the first element of the value list is read, and First() throws on an
                    // empty list. The status reflects whether that element is the upload token
                    // kind expected for a U parameter.
                    functionType.UParameter = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBUpload));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.Start.Description()))
                {
                    // Each branch has the same shape: read the first element, then report whether
                    // its token kind matches the one this code expects.
                    functionType.StartOfCycle = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBStart));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.Unload.Description()))// Unload or Unload Live
                {
                    // The prefix match is what lets both Unload and Unload Live keys land here and
                    // fill EndOfCycle.
                    functionType.EndOfCycle = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBUnload));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.ClampLength.Description()))
                {
                    // The clamp length is read as a double, like every other parameter except the
                    // language type.
                    functionType.ClampingLength = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBClampLength));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.BackLash.Description()))
                {
                    // Backlash follows the same pattern, checking for the backlash token kind.
                    functionType.BackLash = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBBackLash));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.ReleaseFactor.Description()))
                {
                    // The release factor is checked against the release factor token kind.
                    functionType.ReleaseFactor = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBReleaseFactor));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.LanguageType.Description()))
                {
                    // The language type is the only parameter parsed as int rather than double.
                    functionType.LanguageType = GetFunctionParameter<int>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBLanguajeType));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.HighPressureClampingForce.Description()))
                {
                    // The high and low pressure clamping forces use separate codes and token
                    // kinds, so each fills only its own property.
                    functionType.HighPresureClampingForce = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBHighPressureClampingForce));
                }
                else if (param.Key.StartsWith(SyntaxAnalyserCodesESofar.LowPressureClampingForce.Description()))
                {
                    // Same pattern as the high pressure force, checking for the low pressure token
                    // kind.
                    functionType.LowPresureClampingForce = GetFunctionParameter<double>(param.Key, param.Value.First());
                    function.SetCompleteStatus(param.Value.First().IsTypeOfToken(EtoBeamClassSyntaxValues.eBLowPressureClampingForce));
                }
            }

            // Gaps are filled only after the loop, so supplied values are never overwritten. Each
            // default is built from the same code used for matching above.
            if (functionType.IsUNull) functionType.UParameter = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.UParameter);
            if (functionType.IsStartOfCycleNull) functionType.StartOfCycle = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.Start);
            if (functionType.IsEndOfCycleNull) functionType.EndOfCycle = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.Unload);
            if (functionType.IsClampingLengthNull) functionType.ClampingLength = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.ClampLength);
            if (functionType.IsBackLashNull) functionType.BackLash = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.BackLash);
            if (functionType.IsReleaseFactorNull) functionType.ReleaseFactor = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.ReleaseFactor);
            if (functionType.IsLanguageTypeNull) functionType.LanguageType = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.LanguageType);
            if (functionType.IsHighPresureClampingForceNull) functionType.HighPresureClampingForce = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.HighPressureClampingForce);
            // This is the last default; after it, none of the nine properties is left reporting
            // null.
            if (functionType.IsLowPresureClampingForceNull) functionType.LowPresureClampingForce = ValueFactory.CreateValueToken(SyntaxAnalyserCodesESofar.LowPressureClampingForce);
        }
        #endregion
    }
}
