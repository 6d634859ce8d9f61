/*
 * Reads the parameter words that syntax analysis found in a block into the typed function objects
 * of this language class. DecodeG990Function matches each parameter key against five known
 * literals, stores the first value under each key in the cast InputOutputStateReading, and marks
 * that element as used. It then falls back to language defaults for any property the block left
 * unset. The G940, G942 and G915 decoders do no parameter matching: each casts the function to its
 * concrete type and passes it to CompileFunctionHelper.CompileMultiLineFunction with its own
 * multi-line token.
 */
using Singletons;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// A key matching none of the five literals is skipped and its elements keep their current
        /// IsUsed flag. When a key holds several elements, only the first is read and marked.
        /// </summary>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so a function of any other type throws InvalidCastException before
            // any parameter is read.
            var inputOutPutStateReading = (TMCISOLanguageBase.InputOutputStateReading)_Function;
            foreach (var key in _SyntaxCodeElements)
            {
                // string.Equals here is an ordinal, case-sensitive comparison, so the key must
                // match the literal exactly.
                if (key.Key.Equals(StringConstants.LiteralByKey(LiteralConstants.LIT_G990_VAL4D)))
                {
                    inputOutPutStateReading.SpindleOrientationSlave =
                        GetFunctionParameter<int>(key.Key, key.Value.First().Value);

                    // Flags this element as consumed by the decode, so its value has been taken
                    // into the function object.
                    key.Value.First().IsUsed = true;
                    // Each key can equal at most one literal, so the remaining comparisons are
                    // skipped.
                    continue;
                }

                if (key.Key.Equals(StringConstants.LiteralByKey(LiteralConstants.LIT_G990_VAL4G)))
                {
                    inputOutPutStateReading.EnableCollisionControl =
                        GetFunctionParameter<int>(key.Key, key.Value.First().Value);

                    key.Value.First().IsUsed = true;
                    continue;
                }

                if (key.Key.Equals(StringConstants.LiteralByKey(LiteralConstants.LIT_VAL4L)))
                {
                    inputOutPutStateReading.CounterReading =
                        GetFunctionParameter<int>(key.Key, key.Value.First().Value);

                    key.Value.First().IsUsed = true;
                    continue;
                }

                if (key.Key.Equals(StringConstants.LiteralByKey(LiteralConstants.LIT_VAL4M)))
                {
                    // The two counter limits are parsed as double, while the three values above
                    // are parsed as int.
                    inputOutPutStateReading.MaxCounterValue =
                        GetFunctionParameter<double>(key.Key, key.Value.First().Value);

                    key.Value.First().IsUsed = true;
                    continue;
                }
                if (key.Key.Equals(StringConstants.LiteralByKey(LiteralConstants.LIT_VAL4N)))
                {
                    inputOutPutStateReading.CounterIncrement =
                        GetFunctionParameter<double>(key.Key, key.Value.First().Value);

                    key.Value.First().IsUsed = true;
                    continue;
                }

            }
            // These fallbacks must run after the loop: they only fill properties the loop left
            // null. A value written in the block therefore always wins over the default. For
            // example, a block that supplies only the collision-control key keeps that value and
            // gets defaults for the other four.
            if (inputOutPutStateReading.SpindleOrientationSlave == null)
            {
                inputOutPutStateReading.SpindleOrientationSlave = GetFunctionParameter<int>(StringConstants.LiteralByKey(LiteralConstants.LIT_G990_VAL4D), GetDefaultParameter(LiteralConstants.LIT_G990_VAL4D));
            }
            if (inputOutPutStateReading.EnableCollisionControl == null)
            {
                inputOutPutStateReading.EnableCollisionControl = GetFunctionParameter<int>(StringConstants.LiteralByKey(LiteralConstants.LIT_G990_VAL4G), GetDefaultParameter(LiteralConstants.LIT_G990_VAL4G));
            }
            if (inputOutPutStateReading.CounterReading == null)
            {
                inputOutPutStateReading.CounterReading = GetFunctionParameter<int>(StringConstants.LiteralByKey(LiteralConstants.LIT_VAL4L), GetDefaultParameter(LiteralConstants.LIT_VAL4L));
            }
            if (inputOutPutStateReading.MaxCounterValue == null)
            {
                inputOutPutStateReading.MaxCounterValue = GetFunctionParameter<double>(StringConstants.LiteralByKey(LiteralConstants.LIT_VAL4M), GetDefaultParameter(LiteralConstants.LIT_VAL4M));
            }
            if (inputOutPutStateReading.CounterIncrement == null)
            {
                inputOutPutStateReading.CounterIncrement = GetFunctionParameter<double>(StringConstants.LiteralByKey(LiteralConstants.LIT_VAL4N), GetDefaultParameter(LiteralConstants.LIT_VAL4N));
            }
        }

        /// <summary>
        /// Parses nothing itself and does not use the parameter dictionary. The end-function token
        /// passed here is the only difference from the channel 2 variant below.
        /// </summary>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            CompileFunctionHelper.CompileMultiLineFunction<PreparingCuttingChannel1>((PreparingCuttingChannel1)_Function, TranslationDynamicLiterals.TOKEN_UT_EndFunction_multilineFunction);
        }
        /// <summary>
        /// Same flow as the channel 1 decoder, but with PreparingCuttingChannel2 and the
        /// executing-function token.
        /// </summary>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
             CompileFunctionHelper.CompileMultiLineFunction<PreparingCuttingChannel2>((PreparingCuttingChannel2)_Function, TranslationDynamicLiterals.TOKEN_UT_ExecutingFunction_multilineFunction);
        }
        /// <summary>
        /// The cast type and the token must belong together. A function that is not a
        /// BarFeedAndCuttingChannel2 fails at the cast.
        /// </summary>
        public void DecodeG942C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
             CompileFunctionHelper.CompileMultiLineFunction<BarFeedAndCuttingChannel2>((BarFeedAndCuttingChannel2)_Function, TranslationDynamicLiterals.TOKEN_UT_1Enablingbarfeed_multilineFunction);
        }
        /// <summary>
        /// Hands CalculateShifting to the same helper with its own shifting token. Like the other
        /// multi-line decoders, it ignores the element dictionary and the context.
        /// </summary>
        public void DecodeG915Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
             CompileFunctionHelper.CompileMultiLineFunction<CalculateShifting>((CalculateShifting)_Function, TranslationDynamicLiterals.TOKEN_UT_CalculateShifting_multilineFunction);
        }
    }
}
