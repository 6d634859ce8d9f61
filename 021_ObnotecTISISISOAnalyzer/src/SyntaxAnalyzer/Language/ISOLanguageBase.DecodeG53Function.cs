/*
 * Fills a CancelOriginShifting function from the grouped syntax code elements of a block, then
 * gives a default to each axis value the block left unset. Each dictionary key is compared with
 * resource strings. Seven keys parse their first element's code into a nullable double axis
 * property through GetFunctionParameter. One key walks all its elements to set IsActive or Mode.
 * Each decoding step also sets an IsDecoded flag from embedded data. Defaults come from
 * GetFCancelOriginShiftingDefaultValue, using the same resource key as the parse.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language {
    /// <summary>
    /// Base for language
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage {

        #region Public Methods

        /// <summary>
        /// decodes the G53 function
        /// </summary>
        /// <param name="_Function">function</param>
        /// <param name="_SyntaxCodeElements">group of <see cref="SyntaxAnalyserCodeElement"/></param>
        /// <param name="_ProgramContext"><see cref="ProgramContext"/></param>
        public void DecodeG53Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            // The caller must pass a CancelOriginShifting instance, since this direct cast throws
            // InvalidCastException for any other function type.
            CancelOriginShifting cancelOriginShifting = (CancelOriginShifting)_Function;
            // Keys matching no resource string are skipped without error. Each key occurs once in
            // a dictionary, so no axis property is assigned twice in this loop.
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
                if (keyValuePair.Key == StringResources.ReadString(2879)) {
                    // Only the first element of the list is parsed, and First() throws
                    // InvalidOperationException on an empty list. Any further elements under the
                    // same key are ignored.
                    cancelOriginShifting.G53X = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    // The decoded flag comes from embedded data rather than a literal, so its
                    // value is not fixed by this method.
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20816) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(2873)) {
                    cancelOriginShifting.G53Y = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20820) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(3165)) {
                    cancelOriginShifting.G53Z = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20824) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(4852)) {
                    cancelOriginShifting.G53A = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20828) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(4855)) {
                    cancelOriginShifting.G53B = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20832) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(2876)) {
                    cancelOriginShifting.G53C = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20836) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(8338)) {
                    cancelOriginShifting.G53U = GetFunctionParameter<Double>(keyValuePair.Key, keyValuePair.Value.First().Code);
                    keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20840) != 0;
                } else if (keyValuePair.Key == StringResources.ReadString(8213)) {
                    // Unlike the axis keys, this key's list is scanned element by element, because
                    // several mode or state words can share it.
                    foreach (SyntaxAnalyserCodeElement codeElement in keyValuePair.Value) {
                        // Trim and ToUpper normalize the code text before it is compared with the
                        // resource strings. For example, " abc " becomes "ABC".
                        String codeText = codeElement.Code.Trim().ToUpper();
                        if (codeText == StringResources.ReadString(10163)) {
                            // If more than one element matches either state branch, the last
                            // matching element in list order decides IsActive.
                            cancelOriginShifting.IsActive = EmbeddedDataReader.ReadInt32(20844) != 0;
                            // In this branch and the ones that follow, the flag is written on the
                            // list's first element, not on codeElement.
                            keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20848) != 0;
                        } else if (codeText == StringResources.ReadString(11239)) {
                            cancelOriginShifting.IsActive = EmbeddedDataReader.ReadInt32(20852) != 0;
                            keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20856) != 0;
                        } else if (codeText == StringResources.ReadString(8382) || codeText == StringResources.ReadString(8387)) {
                            // Mode receives the normalized text, so it holds the upper-cased,
                            // trimmed word that matched.
                            cancelOriginShifting.Mode = codeText;
                            keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20860) != 0;
                        } else if (codeText == StringResources.ReadString(11242)) {
                            // This match changes no property of the function; it only writes the
                            // decoded flag.
                            keyValuePair.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(20864) != 0;
                        }
                    }
                }
            }

            // The defaults are applied only after the loop, so a parsed value always wins. Only a
            // null property is replaced, and an explicit zero counts as a value and is kept.
            if (!cancelOriginShifting.G53X.HasValue) {
                // The default lookup takes the same resource key that the parse branch compared
                // against, which pairs each axis with its own default.
                cancelOriginShifting.G53X = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(2879));
            }
            if (!cancelOriginShifting.G53Y.HasValue) {
                cancelOriginShifting.G53Y = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(2873));
            }
            if (!cancelOriginShifting.G53Z.HasValue) {
                cancelOriginShifting.G53Z = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(3165));
            }
            if (!cancelOriginShifting.G53A.HasValue) {
                cancelOriginShifting.G53A = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(4852));
            }
            if (!cancelOriginShifting.G53B.HasValue) {
                cancelOriginShifting.G53B = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(4855));
            }
            if (!cancelOriginShifting.G53C.HasValue) {
                cancelOriginShifting.G53C = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(2876));
            }
            if (!cancelOriginShifting.G53U.HasValue) {
                cancelOriginShifting.G53U = GetFCancelOriginShiftingDefaultValue(StringResources.ReadString(8338));
            }
        }

        #endregion

    }
}
