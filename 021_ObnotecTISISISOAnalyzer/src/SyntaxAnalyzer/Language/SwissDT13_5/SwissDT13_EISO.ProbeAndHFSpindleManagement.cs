/*
 * Reads a probe-management or HF-spindle-management function's words and stores each recognised
 * word's value as an integer parameter on that function's cycle. Each matched word also gets its
 * PrintEntry flag from an embedded integer setting. The two methods follow the same pattern and
 * differ only in the function type they cast to, the keys they accept and the settings they read.
 * Words whose key matches none of the accepted keys are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5 {
    public partial class SwissDT13_EISO : ISOFanucTypeA {
        /// <summary>
        /// Accepts three keys, each fetched from StringResources by number, and each key has its
        /// own print setting.
        /// </summary>
        private void ApplyProbeManagementCodes(IInterpretableFunction interpretableFunction,
                                               IDictionary<String, List<SyntaxAnalyserCodeElement>> setOfWords,
                                               ProgramContext programContext) {

            // The cast throws InvalidCastException unless the caller passes a
            // G947_PP_ManagementProbes, so callers must pick this method by function type.
            G947_PP_ManagementProbes g947Function = (G947_PP_ManagementProbes)interpretableFunction;

            // Keys are compared with String.Equals, which is ordinal and case-sensitive, so a key
            // must match the resource string exactly.
            foreach(KeyValuePair<String, List<SyntaxAnalyserCodeElement>> wordCouple in setOfWords) {
                if(wordCouple.Key.Equals(StringResources.GetMessage(4852))) {
                    // Only the first element of each word list is used, and First() throws
                    // InvalidOperationException on an empty list.
                    g947Function.Cycle.SetParameter(StringResources.GetMessage(4852), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    // Any nonzero setting prints the word: a stored value of 0 gives false, and 1
                    // or 5 gives true.
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70244) != 0;
                }
                else if(wordCouple.Key.Equals(StringResources.GetMessage(4855))) {
                    g947Function.Cycle.SetParameter(StringResources.GetMessage(4855), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70248) != 0;
                }
                else if(wordCouple.Key.Equals(StringResources.GetMessage(9092))) {
                    g947Function.Cycle.SetParameter(StringResources.GetMessage(9092), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70252) != 0;
                }
            }
        }

        /// <summary>
        /// Shares the first two keys with the probe method but reads different print settings for
        /// them, and adds two keys of its own.
        /// </summary>
        private void ApplyHFSpindleManagementCodes(IInterpretableFunction interpretableFunction,
                                                   IDictionary<String, List<SyntaxAnalyserCodeElement>> setOfWords,
                                                   ProgramContext programContext) {

            // Throws InvalidCastException for any function that is not a
            // G948_PP_ManagementHFSpindles.
            G948_PP_ManagementHFSpindles g948Function = (G948_PP_ManagementHFSpindles)interpretableFunction;

            foreach(KeyValuePair<String, List<SyntaxAnalyserCodeElement>> wordCouple in setOfWords) {
                if(wordCouple.Key.Equals(StringResources.GetMessage(4852))) {
                    g948Function.Cycle.SetParameter(StringResources.GetMessage(4852), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70256) != 0;
                }
                else if(wordCouple.Key.Equals(StringResources.GetMessage(4855))) {
                    g948Function.Cycle.SetParameter(StringResources.GetMessage(4855), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70260) != 0;
                }
                else if(wordCouple.Key.Equals(StringResources.GetMessage(2876))) {
                    g948Function.Cycle.SetParameter(StringResources.GetMessage(2876), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70264) != 0;
                }
                else if(wordCouple.Key.Equals(StringResources.GetMessage(9000))) {
                    g948Function.Cycle.SetParameter(StringResources.GetMessage(9000), this.GetFunctionParameter<int>(wordCouple.Key, wordCouple.Value.First().Value));
                    wordCouple.Value.First().PrintEntry = EmbeddedDataReader.GetInt(70268) != 0;
                }
            }
        }
    }
}
