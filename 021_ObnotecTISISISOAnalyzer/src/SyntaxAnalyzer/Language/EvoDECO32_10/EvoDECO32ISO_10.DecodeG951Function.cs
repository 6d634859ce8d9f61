/*
 * Fills the parameters of a G951 polygoning function from the parsed words of its block, then
 * gives every parameter still unset its default. The dictionary maps each parameter key to the
 * code elements found for it. Only the first element of each recognised key is read, and it is
 * marked decoded. Keys with no matching branch are left as they are. The defaults step runs
 * afterwards, so values taken from the block or set beforehand are kept.
 */
using System.Collections.Generic;
using System.Linq;


using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.Interpolator;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10 {
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        #region Métodos públicos
        #region Métodos de movimiento de ejes
        #region Analizador de Funciones
        /// <summary>
        /// Método para analizar los parámetros de la función de poligonado G951
        /// </summary>
        /// <param name="_Function">G951</param>
        /// <param name="_SyntaxCodeElements"></param>
        /// <param name="_ProgramContext"></param>
        public override void DecodeG951Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            // The cast throws InvalidCastException when the caller passes a function that is not a
            // PolygoningFunction, so this override relies on being called only for G951.
            PolygoningFunction _G951Function = (PolygoningFunction)_Function;

            // Each key is compared against the known indexers in turn. Only the first matching
            // branch runs for a key. A key with no match is skipped, and its elements keep
            // whatever IsDecoded state they had.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> kvp in _SyntaxCodeElements) {
                if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedMode) {
                    // First() throws InvalidOperationException if a key maps to an empty list. If
                    // the same word appears more than once in the block, only the first occurrence
                    // is parsed and flagged, and the later ones stay undecoded.
                    _G951Function.SpindleSpeedMode = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    // Flagging the element as decoded marks this word as consumed by G951.
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedModeMin) {
                    _G951Function.SpindleSpeedModeMin = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedModeMax) {
                    _G951Function.SpindleSpeedModeMax = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedOpmp) {
                    _G951Function.SpindleSpeedOpmp = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedOpmt) {
                    // Opmt, ModeFilter and MaximumPeripheralSpeed are parsed as double, and the
                    // other seven parameters as int. A new key must use the generic type that
                    // matches its property and its default getter.
                    _G951Function.SpindleSpeedOpmt = this.GetFunctionParameter<double>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedOpma) {
                    _G951Function.SpindleSpeedOpma = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedModeFilter) {
                    _G951Function.SpindleSpeedModeFilter = this.GetFunctionParameter<double>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedModeVarMode) {
                    _G951Function.SpindleSpeedModeVarMode = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedMaximumStockDiameter) {
                    _G951Function.SpindleSpeedMaximumStockDiameter = this.GetFunctionParameter<int>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                } else if (kvp.Key == FanucFunctionsIndexers._SpindleSpeedMaximumPeripheralSpeed) {
                    _G951Function.SpindleSpeedMaximumPeripheralSpeed = this.GetFunctionParameter<double>(kvp.Key, kvp.Value.First().Value);
                    kvp.Value.First().IsDecoded = true;
                }
            }

            // Defaults only fill gaps, because each assignment is guarded by HasValue. For
            // example, if the block gave a mode but no minimum, the parsed mode is kept and only
            // the minimum comes from GetDefaultIntParameter. Each default is looked up with the
            // same indexer key used for parsing.
            if (!_G951Function.SpindleSpeedMode.HasValue) {
                _G951Function.SpindleSpeedMode = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedMode);
            }

            if (!_G951Function.SpindleSpeedModeMin.HasValue) {
                _G951Function.SpindleSpeedModeMin = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedModeMin);
            }

            if (!_G951Function.SpindleSpeedModeMax.HasValue) {
                _G951Function.SpindleSpeedModeMax = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedModeMax);
            }

            if (!_G951Function.SpindleSpeedOpmp.HasValue) {
                _G951Function.SpindleSpeedOpmp = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedOpmp);
            }

            // The double-valued parameters take their defaults from GetDefaultDoubleParameter
            // rather than the int getter, which keeps each default's type in line with the type it
            // was parsed as.
            if (!_G951Function.SpindleSpeedOpmt.HasValue) {
                _G951Function.SpindleSpeedOpmt = PolygoningFunction.GetDefaultDoubleParameter(FanucFunctionsIndexers._SpindleSpeedOpmt);
            }

            if (!_G951Function.SpindleSpeedOpma.HasValue) {
                _G951Function.SpindleSpeedOpma = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedOpma);
            }

            if (!_G951Function.SpindleSpeedModeFilter.HasValue) {
                _G951Function.SpindleSpeedModeFilter = PolygoningFunction.GetDefaultDoubleParameter(FanucFunctionsIndexers._SpindleSpeedModeFilter);
            }

            if (!_G951Function.SpindleSpeedModeVarMode.HasValue) {
                _G951Function.SpindleSpeedModeVarMode = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedModeVarMode);
            }

            if (!_G951Function.SpindleSpeedMaximumStockDiameter.HasValue)
            {
                _G951Function.SpindleSpeedMaximumStockDiameter = PolygoningFunction.GetDefaultIntParameter(FanucFunctionsIndexers._SpindleSpeedMaximumStockDiameter);
            }

            // Once this last check has run, each of the ten parameters handled here holds either a
            // parsed value, a value it already had, or whatever the default getter returned for
            // its key.
            if (!_G951Function.SpindleSpeedMaximumPeripheralSpeed.HasValue) {
                _G951Function.SpindleSpeedMaximumPeripheralSpeed = PolygoningFunction.GetDefaultDoubleParameter(FanucFunctionsIndexers._SpindleSpeedMaximumPeripheralSpeed);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
