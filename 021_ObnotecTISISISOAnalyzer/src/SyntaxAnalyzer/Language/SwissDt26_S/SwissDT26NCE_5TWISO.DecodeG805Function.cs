/*
 * Fills a TurboVariables object for a G805 call in two passes. The first pass copies recognised
 * parameters written on the call line, and the second fills gaps from the program context. Each of
 * the twelve properties QBAH, AMAX, TMP0, TMP1, TMP4, TMP5, TMP8, AMA, PS9, XA, XE and ZKE is set
 * in the first pass when its key is present. In the second pass, any of them whose IS_ flag has no
 * value takes the same-named context variable if defined, or 0 otherwise. Nothing is returned; the
 * result lives only in the object passed in.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// MULTI AXIS POLYACHSBAHN
        ///  G805 QBAH=... QUBNR=1 UK=.. AMAX=... SMAX=... XA=... XE=... YA=... YE=… JG=... JS=...
        ///  JQ=... XY=... SA=.. ZKE=... HP=.. WP=.. RS=... AD=...                                              VD=...
        ///  IHA=... XVA=... ZVA=... XDRE=... ZER=... GEO-ABGL =... ZEA=... IH2=...  XEP1=...  ZEP1=...
        ///  SP1=... XEP2=...  ZEP2=... SP2=...  XEP3=...  ZEP3=... SP3=... NFA=... TFA=... T0=.. T0=..   IHEA=...
        ///  BOA=... AS=...  FAEM=... SKIKZ=... TV=... IDESTE=... XKZ1=... XKZ2=... ZKZ1=...    ZKZ2=...  IG=...
        ///  ERAM=... ERIM=... ERZV=... SAKMA=... PISAG=...
        /// </summary>
        public void DecodeG805Function(IInterpretableFunction _Function,
                                       IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
                                       ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException when the function is not a TurboVariables, so
            // this decoder only works for functions created with that type.
            var _Polyachsbahn = (TurboVariables)_Function;

            // Key matching uses string equality, so it is ordinal and case-sensitive, and any key
            // outside the twelve listed here is silently ignored.
            foreach (var _KeyValue in _SyntaxCodeElements)
            {
                if (_KeyValue.Key == "QBAH")
                {
                    // Only the first element of each parameter's list is used, so a repeated
                    // parameter keeps its first value, and an empty list makes First() throw
                    // InvalidOperationException.
                    _Polyachsbahn.QBAH = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "AMAX")
                {
                    _Polyachsbahn.AMAX = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "TMP1")
                {
                    // TMP1, TMP4, TMP5, TMP8 and AMA are read as int, while TMP0 is read as double
                    // like the coordinate and limit values.
                    _Polyachsbahn.TMP1 = GetFunctionParameter<int>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "TMP0")
                {
                    _Polyachsbahn.TMP0 = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "TMP4")
                {
                    _Polyachsbahn.TMP4 = GetFunctionParameter<int>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "TMP5")
                {
                    _Polyachsbahn.TMP5 = GetFunctionParameter<int>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "TMP8")
                {
                    _Polyachsbahn.TMP8 = GetFunctionParameter<int>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "AMA")
                {
                    _Polyachsbahn.AMA = GetFunctionParameter<int>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "PS9")
                {
                    _Polyachsbahn.PS9 = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "XA")
                {
                    _Polyachsbahn.XA = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "XE")
                {
                    _Polyachsbahn.XE = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
                else if (_KeyValue.Key == "ZKE")
                {
                    _Polyachsbahn.ZKE = GetFunctionParameter<double>(_KeyValue.Value.First());
                }
            }

            // These fallbacks run after the loop and test the IS_ flags rather than the values
            // themselves, so the lookup happens only for parameters whose flag is still unset. A
            // defined context variable wins over the default, which is 0.
            if (!_Polyachsbahn.IS_QBAH.HasValue)
            {
                _Polyachsbahn.QBAH = _ProgramContext.IsDefinedVariable("QBAH") ? _ProgramContext[("QBAH")] : 0;
            }

            if (!_Polyachsbahn.IS_AMAX.HasValue)
            {
                _Polyachsbahn.AMAX = _ProgramContext.IsDefinedVariable("AMAX") ? _ProgramContext[("AMAX")] : 0;
            }

            if (!_Polyachsbahn.IS_TMP1.HasValue)
            {
                // The explicit cast truncates a fractional context value toward zero, so a TMP1
                // variable holding 2.7 yields 2 and -2.7 yields -2.
                _Polyachsbahn.TMP1 = _ProgramContext.IsDefinedVariable("TMP1") ? (int)_ProgramContext[("TMP1")] : 0;
            }

            if (!_Polyachsbahn.IS_TMP5.HasValue)
            {
                _Polyachsbahn.TMP5 = _ProgramContext.IsDefinedVariable("TMP5") ? (int)_ProgramContext[("TMP5")] : 0;
            }

            if (!_Polyachsbahn.IS_TMP8.HasValue)
            {
                _Polyachsbahn.TMP8 = _ProgramContext.IsDefinedVariable("TMP8") ? (int)_ProgramContext[("TMP8")] : 0;
            }

            if (!_Polyachsbahn.IS_AMA.HasValue)
            {
                _Polyachsbahn.AMA = _ProgramContext.IsDefinedVariable("AMA") ? (int)_ProgramContext[("AMA")] : 0;
            }

            if (!_Polyachsbahn.IS_TMP0.HasValue)
            {
                // Unlike the other TMP values, TMP0 is copied from the context without an int
                // cast, so a fractional value such as 0.5 keeps its fraction.
                _Polyachsbahn.TMP0 = _ProgramContext.IsDefinedVariable("TMP0") ? _ProgramContext[("TMP0")] : 0;
            }

            if (!_Polyachsbahn.IS_TMP4.HasValue)
            {
                _Polyachsbahn.TMP4 = _ProgramContext.IsDefinedVariable("TMP4") ? (int)_ProgramContext[("TMP4")] : 0;
            }

            if (!_Polyachsbahn.IS_PS9.HasValue)
            {
                _Polyachsbahn.PS9 = _ProgramContext.IsDefinedVariable("PS9") ? _ProgramContext[("PS9")] : 0;
            }

            if (!_Polyachsbahn.IS_XA.HasValue)
            {
                _Polyachsbahn.XA = _ProgramContext.IsDefinedVariable("XA") ? _ProgramContext[("XA")] : 0;
            }

            if (!_Polyachsbahn.IS_XE.HasValue)
            {
                _Polyachsbahn.XE = _ProgramContext.IsDefinedVariable("XE") ? _ProgramContext[("XE")] : 0;
            }

            if (!_Polyachsbahn.IS_ZKE.HasValue)
            {
                // ZKE is the last fallback, and the order of these blocks does not matter because
                // each one touches only its own property and context name.
                _Polyachsbahn.ZKE = _ProgramContext.IsDefinedVariable("ZKE") ? _ProgramContext[("ZKE")] : 0;
            }
        }
    }
}
