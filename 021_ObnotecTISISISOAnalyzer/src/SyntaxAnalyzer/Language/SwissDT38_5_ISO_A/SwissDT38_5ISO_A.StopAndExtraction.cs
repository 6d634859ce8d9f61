/*
 * Copies parsed parameter values into three kinds of interpretable function objects for this
 * language. Each method casts the generic function to one concrete type, then walks the parsed
 * code elements, which are keyed by parameter id. For each id it recognises, it reads the first
 * element of that id's list as an int or a double and marks that element processed. The two
 * Apply…FunctionParameters methods then fill every property still undefined with the localized
 * error message for its id, while ApplyCycleParameters leaves missing values alone. Callers must
 * pass a function of the matching concrete type, otherwise the cast throws.
 */
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {

        /// <summary>
        /// Fills a StopAnticipated object with integer values. The same ids 4852 and 4855 are read
        /// as doubles, into other properties, by ApplyDoubleFunctionParameters.
        /// </summary>
        private void ApplyIntegerFunctionParameters(IInterpretableFunction function,  IDictionary<String, List<SyntaxAnalyserCodeElement>> syntaxAnalyserCodeElements, ProgramContext programContext)
        {
            Functions.TMCISOLanguageBase.StopAnticipated infoObject = (Functions.TMCISOLanguageBase.StopAnticipated)function;

            // Keys that match none of the ids below are skipped and their elements stay
            // unprocessed. An empty list for a matching key makes First() throw
            // InvalidOperationException.
            foreach (var kvp in syntaxAnalyserCodeElements)
            {
                var syntaxAnalyserCodeBlockElement = kvp.Value;

                if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[4852])
                {
                    // Only the first code word per id is read and flagged Processed, so any
                    // repeated occurrence of the same parameter in the list stays unprocessed.
                    infoObject.LineNumber2 = GetFunctionParameter<int>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }
                else if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[4855])
                {
                    infoObject.Stop = GetFunctionParameter<int>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }
                else if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[7801])
                {
                    infoObject.StopMCode = GetFunctionParameter<int>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }

            }

            // Missing parameters are not rejected at this point. Each property that the loop did
            // not set is given the localized error message for its id, so the object carries that
            // message in place of a value.
            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.LineNumber2))
            {
                infoObject.LineNumber2 = GetLocalizedErrorMessage<int>(TMCISOLanguageBase.NamedFunctionId[4852]);
            }

            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.Stop))
            {
                infoObject.Stop = GetLocalizedErrorMessage<int>(TMCISOLanguageBase.NamedFunctionId[4855]);
            }

            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.StopMCode))
            {
                infoObject.StopMCode = GetLocalizedErrorMessage<int>(TMCISOLanguageBase.NamedFunctionId[7801]);
            }

        }

        /// <summary>
        /// Same pattern as ApplyIntegerFunctionParameters, applied to ExtractionPartInitialization.
        /// Here id 4852 maps to LineNumber and id 4855 maps to StartX, both read as double.
        /// </summary>
        private void ApplyDoubleFunctionParameters(IInterpretableFunction function,  IDictionary<String, List<SyntaxAnalyserCodeElement>> syntaxAnalyserCodeElements, ProgramContext programContext)
        {
            Functions.TMCISOLanguageBase.ExtractionPartInitialization infoObject = (Functions.TMCISOLanguageBase.ExtractionPartInitialization)function;

            foreach (var kvp in syntaxAnalyserCodeElements)
            {
                var syntaxAnalyserCodeBlockElement = kvp.Value;

                if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[4852])
                {
                    infoObject.LineNumber = GetFunctionParameter<double>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }
                else if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[4855])
                {
                    infoObject.StartX = GetFunctionParameter<double>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }
                else if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[2876])
                {
                    // W and MaxRough are read as int, whereas LineNumber and StartX in this method
                    // are read as double.
                    infoObject.W = GetFunctionParameter<int>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }
                else if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[9000])
                {
                    infoObject.MaxRough = GetFunctionParameter<int>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord());
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }

            }

            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.LineNumber))
            {
                infoObject.LineNumber = GetLocalizedErrorMessage<double>(TMCISOLanguageBase.NamedFunctionId[4852]);
            }

            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.StartX))
            {
                infoObject.StartX = GetLocalizedErrorMessage<double>(TMCISOLanguageBase.NamedFunctionId[4855]);
            }

            // The fallback messages use the same generic type as the reads above, int for W and
            // MaxRough, so each property receives a value of the type it was parsed with.
            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.W))
            {
                infoObject.W = GetLocalizedErrorMessage<int>(TMCISOLanguageBase.NamedFunctionId[2876]);
            }

            if (!Helper.Helper.IsStringDefinedAsObject(infoObject.MaxRough))
            {
                infoObject.MaxRough = GetLocalizedErrorMessage<int>(TMCISOLanguageBase.NamedFunctionId[9000]);
            }

        }


        /// <summary>
        /// Stores values by name in the Parameters collection instead of in typed properties, with
        /// the parameter id serving as both the dictionary key and the property name. Unlike the
        /// other two methods, this one adds no error-message fallback, so an id absent from the
        /// input leaves Parameters unchanged.
        /// </summary>
        private void ApplyCycleParameters(IInterpretableFunction function, IDictionary<String, List<SyntaxAnalyserCodeElement>> syntaxAnalyserCodeElements, ProgramContext programContext)
        {
            G923_PP_BASE_BasicExtractor_Management infoObject = (G923_PP_BASE_BasicExtractor_Management)function;

            foreach (var kvp in syntaxAnalyserCodeElements)
            {
                var syntaxAnalyserCodeBlockElement = kvp.Value;

                if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[9086])
                {
                    // Id 9086 is parsed as an int and id 8329 below as a double, and the value is
                    // set before the element is marked Processed.
                    infoObject.Parameters.SetPropertyValue(TMCISOLanguageBase.NamedFunctionId[9086], GetFunctionParameter<int>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord()));
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }
                else if (kvp.Key == TMCISOLanguageBase.NamedFunctionId[8329])
                {
                    infoObject.Parameters.SetPropertyValue(TMCISOLanguageBase.NamedFunctionId[8329], GetFunctionParameter<double>(kvp.Key, syntaxAnalyserCodeBlockElement.First().GetCodeWord()));
                    syntaxAnalyserCodeBlockElement.First().Processed = true;
                }

            }

        }
    }
}
