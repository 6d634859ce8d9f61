/*
 * Copies parameter words from a parsed block into the function objects for stop-anticipated,
 * extraction-part initialization and basic extractor commands of this language. Each method casts
 * the generic function to its concrete type and walks the code elements grouped by key. For any
 * key it recognises, it parses the first element into the matching property and marks that element
 * processed. The first two methods then fill any property that is still null through GetIntValue
 * or GetDoubleValue, looked up by the same key. The basic extractor method sets only the
 * parameters that appear in the block.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        private void ApplyStopAnticipatedParameters(IInterpretableFunction pFunction,
            IDictionary<string, System.Collections.Generic.List<Data.SyntaxAnalyserCodeElement>> pCodeElements,
            ProgramContext pContext)
        {
            //Block function
            var curFun = (StopAnticipated)pFunction;
            var codeElements = pCodeElements;
            foreach (var item in codeElements)
            {
                // Keys that match no branch are skipped, and their elements are not marked
                // processed.
                if (item.Key.Equals(TMResources.StopProc))
                {
                    // Only the first element under a key is parsed and flagged; any further
                    // elements with the same key stay unprocessed.
                    curFun.StopProc = GetFunctionParameter<int>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
                else if (item.Key.Equals(TMResources.StopReset))
                {
                    curFun.StopReset = GetFunctionParameter<int>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
                else if (item.Key.Equals(TMResources.StopWearOffset))
                {
                    curFun.StopWearOffset = GetFunctionParameter<int>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
            }

            // A property that is still null after the loop gets a value looked up by the same
            // resource key. A property the loop already set keeps its parsed value.
            if (true != curFun.StopProc.HasValue)
                curFun.StopProc = GetIntValue(TMResources.StopProc);
            if (true != curFun.StopReset.HasValue)
                curFun.StopReset = GetIntValue(TMResources.StopReset);
            if (true != curFun.StopWearOffset.HasValue)
                curFun.StopWearOffset = GetIntValue(TMResources.StopWearOffset);
        }

        private void ApplyExtractionPartParameters(IInterpretableFunction pFunction,
            IDictionary<string, System.Collections.Generic.List<Data.SyntaxAnalyserCodeElement>> pCodeElements,
            ProgramContext pContext)
        {
            var curFun = (ExtractionPartInitialization)pFunction;
            var codeElements = pCodeElements;
            foreach (var item in codeElements)
            {
                if (item.Key.Equals(TMResources.ExtractionPartInitializationX))
                {
                    // X and Y are parsed as double while SU and PO below are parsed as int,
                    // matching the nullable properties they fill.
                    curFun.X = GetFunctionParameter<double>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
                else if (item.Key.Equals(TMResources.ExtractionPartInitializationY))
                {
                    curFun.Y = GetFunctionParameter<double>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
                else if (item.Key.Equals(TMResources.ExtractionPartInitializationSU))
                {
                    curFun.SU = GetFunctionParameter<int>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
                else if (item.Key.Equals(TMResources.ExtractionPartInitializationPO))
                {
                    curFun.PO = GetFunctionParameter<int>(item.Key, item.Value.First().Words);
                    item.Value.First().Processed = true;
                }
            }
            // Only properties left null by the loop get a value from GetDoubleValue or
            // GetIntValue. For example, a block carrying only X keeps its parsed X and takes Y, SU
            // and PO from those lookups.
            if (true != curFun.X.HasValue)
                curFun.X = GetDoubleValue(TMResources.ExtractionPartInitializationX);
            if (true != curFun.Y.HasValue)
                curFun.Y = GetDoubleValue(TMResources.ExtractionPartInitializationY);
            if (true != curFun.SU.HasValue)
                curFun.SU = GetIntValue(TMResources.ExtractionPartInitializationSU);
            if (true != curFun.PO.HasValue)
                curFun.PO = GetIntValue(TMResources.ExtractionPartInitializationPO);
        }

        private void ApplyBasicExtractorParameters(IInterpretableFunction pFunction,
            IDictionary<string, System.Collections.Generic.List<Data.SyntaxAnalyserCodeElement>> pCodeElements,
            ProgramContext pContext)
        {
            var curFun = (G923_PP_BASE_BasicExtractor_Management)pFunction;
            var codeElements = pCodeElements;
            foreach (var item in codeElements)
            {
                // Each value is stored through SetParameter under the same target key used for
                // matching, with target 61 parsed as a double and target 80 as an int. There is no
                // fallback step afterwards, so a target absent from the block is not set by this
                // method.
                if (item.Key.Equals(ePATT_Target.TMTarget(61)))
                {
                    curFun.Parameters.SetParameter(ePATT_Target.TMTarget(61), GetFunctionParameter<double>(item.Key, item.Value.First().Words));
                    item.Value.First().Processed = true;
                }
                else if (item.Key.Equals(ePATT_Target.TMTarget(80)))
                {
                    curFun.Parameters.SetParameter(ePATT_Target.TMTarget(80), GetFunctionParameter<int>(item.Key, item.Value.First().Words));
                    item.Value.First().Processed = true;
                }
            }
        }
    }
}
