/*
 * Fills in the parameters of a variable-initialization-cut function for this Swiss dialect. Each
 * parsed parameter whose key matches one of ten known keys is converted and stored on the
 * function, and its first code element is marked as interpreted. Any of the ten properties still
 * empty after that gets a default value. Explicitly given values therefore always take priority
 * over defaults.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using System;
    using System.Collections.Generic;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using System.Linq;

    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {

        /// <summary>
        /// The functionParameters dictionary maps each parameter key to the code elements parsed
        /// for it. Only the first element of each list is read.
        /// </summary>
        private void ApplyFunctionParameters2(IInterpretableFunction currentFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> functionParameters, ProgramContext context)
        {
            // The cast throws InvalidCastException if currentFunction is not a
            // VariableInitializationCut, so callers must route only that function type here.
            TMCISOLanguageBase.VariableInitializationCut currentFunctionVC = (TMCISOLanguageBase.VariableInitializationCut)(object)(currentFunction);

            // Keys that match none of the ten branches are skipped, and their elements keep
            // IsInterpreted unchanged. An empty element list for a matched key makes First() throw
            // InvalidOperationException.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> functionParameterData in functionParameters)
            {
                // String.CompareTo uses a culture-sensitive comparison; a result of 0 is treated
                // as a key match.
                if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.TargetTool) == 0)
                {
                    // TargetTool is the only parameter converted to int; the other nine branches
                    // convert to double.
                    currentFunctionVC.TargetTool = this.GetFunctionParameter<int>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    // The element is flagged only after the conversion returns, so a conversion
                    // that throws leaves it unflagged.
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.StdHoleDepth) == 0)
                {
                    // Every later branch repeats the same pattern: convert the first element's
                    // text using the key, store it on the matching property, then flag that
                    // element.
                    currentFunctionVC.StdHoleDepth = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.StdBushCounter) == 0)
                {
                    currentFunctionVC.StdBushCounter = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.MaxToolLifeTime) == 0)
                {
                    currentFunctionVC.MaxToolLifeTime = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.MaxPartCounter) == 0)
                {
                    // MaxPartCounter and StdBushCounter are converted to double, not int, even
                    // though their names suggest counts.
                    currentFunctionVC.MaxPartCounter = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.MinRunOutValue) == 0)
                {
                    // MinRunOutValue and MaxRunOutValue are stored independently, and nothing here
                    // checks their order against each other.
                    currentFunctionVC.MinRunOutValue = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.MaxRunOutValue) == 0)
                {
                    currentFunctionVC.MaxRunOutValue = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.WarnLowerLimitValue) == 0)
                {
                    // The warn limits and the control lower limit are likewise stored without any
                    // range or ordering check.
                    currentFunctionVC.WarnLowerLimitValue = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.WarnUpperLimitValue) == 0)
                {
                    currentFunctionVC.WarnUpperLimitValue = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
                else if (functionParameterData.Key.CompareTo(IsoA.SwissDT385.ControlLowerLimitValue) == 0)
                {
                    currentFunctionVC.ControlLowerLimitValue = this.GetFunctionParameter<double>(functionParameterData.Key, functionParameterData.Value.First().Value.ToString());
                    functionParameterData.Value.First().IsInterpreted = true;
                }
            }

            // Defaults are applied only after the loop, so a value parsed from the program is
            // never overwritten. For example, if only TargetTool was given as 5, TargetTool stays
            // 5 and the other nine properties are taken from GetDefaultFunctionParameter. A
            // property that already held a value before this call is also kept.
            if (!currentFunctionVC.TargetTool.HasValue)
                currentFunctionVC.TargetTool = GetDefaultFunctionParameter<int>(IsoA.SwissDT385.TargetTool);
            if (!currentFunctionVC.StdHoleDepth.HasValue)
                currentFunctionVC.StdHoleDepth = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.StdHoleDepth);
            if (!currentFunctionVC.StdBushCounter.HasValue)
                currentFunctionVC.StdBushCounter = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.StdBushCounter);
            if (!currentFunctionVC.MaxToolLifeTime.HasValue)
                currentFunctionVC.MaxToolLifeTime = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.MaxToolLifeTime);
            if (!currentFunctionVC.MaxPartCounter.HasValue)
                currentFunctionVC.MaxPartCounter = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.MaxPartCounter);
            if (!currentFunctionVC.MinRunOutValue.HasValue)
                currentFunctionVC.MinRunOutValue = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.MinRunOutValue);
            if (!currentFunctionVC.MaxRunOutValue.HasValue)
                currentFunctionVC.MaxRunOutValue = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.MaxRunOutValue);
            if (!currentFunctionVC.WarnLowerLimitValue.HasValue)
                currentFunctionVC.WarnLowerLimitValue = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.WarnLowerLimitValue);
            if (!currentFunctionVC.WarnUpperLimitValue.HasValue)
                currentFunctionVC.WarnUpperLimitValue = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.WarnUpperLimitValue);
            // ControlLowerLimitValue is the last of the ten defaulted properties; there is no
            // matching control upper limit among them.
            if (!currentFunctionVC.ControlLowerLimitValue.HasValue)
                currentFunctionVC.ControlLowerLimitValue = GetDefaultFunctionParameter<double>(IsoA.SwissDT385.ControlLowerLimitValue);
        }
    }
}
