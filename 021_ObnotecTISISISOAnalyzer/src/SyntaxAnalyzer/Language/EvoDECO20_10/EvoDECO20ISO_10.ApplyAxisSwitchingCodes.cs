/*
 * Fills the parameter fields of a free-axis switching function from the parameter lines parsed for
 * an EvoDECO20 program. ApplyAxisSwitchingCodes matches each line against seven numeric keys,
 * converts that line's first element to an int through GetFunctionParameter and flags the element
 * used. Any field the loop leaves without a value then receives its own key string instead. Lines
 * whose keys match none of the seven codes are left untouched, including their IsUsed state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Works on the function object in place and returns nothing. The only change it makes to
        /// remainingParameters is setting IsUsed on the elements it consumes.
        /// </summary>
        private void ApplyAxisSwitchingCodes(Functions.IInterpretableFunction parsedCode,
            IDictionary<String, List<SyntaxAnalyserCodeElement>> remainingParameters,
            ProgramContext context)
        {
            // Precondition: parsedCode must be a FreeAxisForSwitching, because a direct cast
            // throws InvalidCastException for any other function type.
            var axisPositioningFunction = (FreeAxisForSwitching)parsedCode;
            foreach (var parametersLine in remainingParameters)
            {
                // Keys are compared by exact ordinal string equality, so "02879" would not match
                // "2879". Dictionary keys are unique, so each of the seven fields is set at most
                // once by this loop.
                if (parametersLine.Key.Equals("2879"))
                {
                    // Only the first element of the line is read. First() throws on an empty list,
                    // and any further elements for the same key are neither read nor marked.
                    axisPositioningFunction.FeedRate = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    // Marking happens after the conversion, so a conversion that throws leaves the
                    // element unmarked.
                    parametersLine.Value.First().IsUsed = true;
                }

                else if (parametersLine.Key.Equals("2873"))
                {
                    axisPositioningFunction.ForcedCompletedTeethDistance = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    parametersLine.Value.First().IsUsed = true;
                }

                else if (parametersLine.Key.Equals("3165"))
                {
                    axisPositioningFunction.ForcedCompletedTeethDistanceSignal = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    parametersLine.Value.First().IsUsed = true;
                }

                else if (parametersLine.Key.Equals("4852"))
                {
                    axisPositioningFunction.IndividualAdvancement = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    parametersLine.Value.First().IsUsed = true;
                }

                else if (parametersLine.Key.Equals("4855"))
                {
                    axisPositioningFunction.IndividualAdvancementSignal = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    parametersLine.Value.First().IsUsed = true;
                }

                else if (parametersLine.Key.Equals("2876"))
                {
                    axisPositioningFunction.IndividualCutAdvancementDepth = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    parametersLine.Value.First().IsUsed = true;
                }

                else if (parametersLine.Key.Equals("9098"))
                {
                    axisPositioningFunction.ToothNumberMergePieceA = GetFunctionParameter<int>(parametersLine.Key, parametersLine.Value.First().AsArgumentList());
                    parametersLine.Value.First().IsUsed = true;
                }
            }

            
            // The fallbacks run after the loop so that parsed values take priority. For example,
            // when no "2879" line is present, FeedRate has no value here and is assigned the
            // string "2879" itself.
            if (!axisPositioningFunction.FeedRate.HasValue)
                axisPositioningFunction.FeedRate = "2879";
            if (!axisPositioningFunction.ForcedCompletedTeethDistance.HasValue)
                axisPositioningFunction.ForcedCompletedTeethDistance = "2873";
            if (!axisPositioningFunction.ForcedCompletedTeethDistanceSignal.HasValue)
                axisPositioningFunction.ForcedCompletedTeethDistanceSignal = "3165";
            if (!axisPositioningFunction.IndividualAdvancement.HasValue)
                axisPositioningFunction.IndividualAdvancement = "4852";
            if (!axisPositioningFunction.IndividualAdvancementSignal.HasValue)
                axisPositioningFunction.IndividualAdvancementSignal = "4855";
            if (!axisPositioningFunction.IndividualCutAdvancementDepth.HasValue)
                axisPositioningFunction.IndividualCutAdvancementDepth = "2876";
            if (!axisPositioningFunction.ToothNumberMergePieceA.HasValue)
                axisPositioningFunction.ToothNumberMergePieceA = "9098";
        }

    }
}
