/*
 * Decodes syntax elements, grouped by address key, into the parameters of modal, threading and
 * polygoning functions. Each method takes a function object and a dictionary that maps a key to
 * the code elements found for it. It reads values through GetFunctionParameter and marks the
 * consumed element through IsDecoded. Conflicts are added to SyntaxErrors instead of being thrown,
 * so decoding continues past them. The enable-polygoning decoder fills any value the block left
 * unset from per-key defaults once its loop is done.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

// ReSharper disable StringLiteralTypo
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language {
    public abstract partial class ISOLanguageBase : ILanguage {
        public void DecodeModalFunction(ModalFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            // Only G90 and G91 entries are examined here; every other key in the dictionary is
            // ignored by this method.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lpKeyValue in _SyntaxCodeElements.Where(_Element => _Element.Key.Equals("G90") || _Element.Key.Equals("G91"))) {
                // When a key has more elements than the embedded threshold, an error is recorded
                // only if the key matches resource message 8213, and it points at the last
                // occurrence; otherwise the entry is passed over undecoded.
                if (lpKeyValue.Value.Count > EmbeddedDataReader.GetInt(20192)) {
                    if (lpKeyValue.Key.Equals(StringResources.GetMessage(8213))) {
                        SyntaxException lpException = new SyntaxException(StringResources.GetMessage(8216), null);
                        lpException.Expression = lpKeyValue.Value.Last().ConcatenatedExpression;
                        this.SyntaxErrors.Add(lpException);
                    }
                } else if (!_Function.Parameters.ContainsKey(lpKeyValue.Key)) {
                    // The first occurrence supplies the value, parsed as double.
                    _Function.Parameters.Add(lpKeyValue.Key, this.GetFunctionParameter<double>(lpKeyValue.Key, lpKeyValue.Value.First().ConcatenatedExpression));
                    lpKeyValue.Value.First().IsDecoded = EmbeddedDataReader.GetInt(20196) != 0;
                } else {
                    // The key is already in Parameters, so this occurrence is a duplicate and is
                    // reported against the first element of its list.
                    SyntaxException lpException = new SyntaxException(StringResources.GetMessage(8216), null);
                    lpException.Expression = lpKeyValue.Value.First().ConcatenatedExpression;
                    this.SyntaxErrors.Add(lpException);
                }
            }
        }

        public virtual void DecodeG33Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            // The cast throws InvalidCastException if the caller passes any other function type.
            ThreadingLinearMove lpFunction = (ThreadingLinearMove) _Function;

            // Every entry goes through SetCommonFunctionData, whatever its key.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lpKeyValue in _SyntaxCodeElements)
                this.SetCommonFunctionData(lpFunction, lpKeyValue);
        }

        public virtual void DecodeEnablePolygoningFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            EnablePolygoningFunction lpFunction = (EnablePolygoningFunction) _Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lpKeyValue in _SyntaxCodeElements) {
                // The axis and angle keys form one else-if chain, while distance and mode are
                // tested on their own; each reads only the first element of its list.
                if (lpKeyValue.Key.Equals(StringResources.GetMessage(9614))) {
                    lpFunction.AxisProperty = this.GetFunctionParameter<int>(lpKeyValue.Key, lpKeyValue.Value.First().ConcatenatedExpression);
                    lpKeyValue.Value.First().IsDecoded = EmbeddedDataReader.GetInt(20200) != 0;
                }
                else if (lpKeyValue.Key.Equals(StringResources.GetMessage(9098))) {
                    lpFunction.AngleA = this.GetFunctionParameter<int>(lpKeyValue.Key, lpKeyValue.Value.First().ConcatenatedExpression);
                    lpKeyValue.Value.First().IsDecoded = EmbeddedDataReader.GetInt(20204) != 0;
                }

                if (lpKeyValue.Key.Equals(StringResources.GetMessage(9101))) {
                    lpFunction.Distance = this.GetFunctionParameter<double>(lpKeyValue.Key, lpKeyValue.Value.First().ConcatenatedExpression);
                    lpKeyValue.Value.First().IsDecoded = EmbeddedDataReader.GetInt(20208) != 0;
                }
                if (lpKeyValue.Key.Equals(StringResources.GetMessage(9003))) {
                    lpFunction.Mode = this.GetFunctionParameter<int>(lpKeyValue.Key, lpKeyValue.Value.First().ConcatenatedExpression);
                    lpKeyValue.Value.First().IsDecoded = EmbeddedDataReader.GetInt(20212) != 0;
                }
            }

            // These checks run after the loop so that values given in the block win; any value
            // IsContextSettled rejects is replaced by the default looked up under the same
            // resource key.
            if (!IsContextSettled(lpFunction.AxisProperty))
                lpFunction.AxisProperty = GetDefaultIntParameter(StringResources.GetMessage(9614));
            if (!IsContextSettled(lpFunction.AngleA))
                lpFunction.AngleA = GetDefaultIntParameter(StringResources.GetMessage(9098));
            if (!IsContextSettled(lpFunction.Distance))
                lpFunction.Distance = GetDefaultDoubleParameter(StringResources.GetMessage(9101));
            if (!IsContextSettled(lpFunction.Mode))
                lpFunction.Mode = GetDefaultIntParameter(StringResources.GetMessage(9003));
        }

        public void DecodeDisablePolygoningFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {

        }
    }
}
