/*
 * Fills a Pecking cycle object from the parsed words of one G977 block in this dialect. The method
 * walks the block's map from code to parsed elements and compares each key against constants
 * fetched with GetCodeConstants. On a match it converts the first element's text with
 * GetFunctionParameter, passes the result to the matching Pecking setter and flags that element as
 * executed. After the map is consumed, each of the fifteen parameters that its Defined check
 * reports as unset gets a value from GetNullValue for the same code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        #region DISCCNC230_06 EXTENDED CODES
        /// <summary>
        /// Callers must pass a Pecking instance as _Function. In _SyntaxCodeElements each key is a
        /// code name and each value lists the elements parsed for that code. The elements in the
        /// map are changed in place through their Executed flags.
        /// </summary>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        #region SWISS26_6PECKING
        {
            // The direct cast throws InvalidCastException for any other function type, so no
            // parameter is set and no element is flagged in that case.
            var _InternalFunction = (Pecking)_Function;
            // Each key is compared one by one against the constant codes. A key that matches none
            // of them is skipped, and its elements keep whatever Executed state they already had.
            foreach (var _ISOCode in _SyntaxCodeElements)
            {
                var _CompleteISOCode = _ISOCode.Value;
                if (_ISOCode.Key.Equals(GetCodeConstants(4852)))
                {
                    // Only the first element of a code is read and flagged. If the block lists two
                    // elements under one key, the second keeps its Executed state and its value is
                    // not used.
                    _InternalFunction.D1(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(4855)))
                {
                    _InternalFunction.D2(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(2876)))
                {
                    _InternalFunction.d1i(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9000)))
                {
                    _InternalFunction.i(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9089)))
                {
                    _InternalFunction.k(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(8338)))
                {
                    // N, N02, n and r are read as int and the other parameters as double. The type
                    // argument given to GetFunctionParameter follows the type the setter takes.
                    _InternalFunction.N(base.GetFunctionParameter<int>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9074)))
                {
                    _InternalFunction.N02(base.GetFunctionParameter<int>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                // This test begins a second chain of checks. A key that matched one of the codes
                // above is also compared against the codes below, and it sets another value only
                // if it equals one of them as well.
                if (_ISOCode.Key.Equals(GetCodeConstants(9080)))
                {
                    _InternalFunction.n(base.GetFunctionParameter<int>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9083)))
                {
                    _InternalFunction.n02(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(7801)))
                {
                    _InternalFunction.q(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9098)))
                {
                    _InternalFunction.q02(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9101)))
                {
                    _InternalFunction.q03(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(9003)))
                {
                    _InternalFunction.r(base.GetFunctionParameter<int>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(1480)))
                {
                    // RROF is read as a double like most of the cycle parameters. It is flagged
                    // only on its first element, as in the other branches.
                    _InternalFunction.RROF(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
                else if (_ISOCode.Key.Equals(GetCodeConstants(8329)))
                {
                    _InternalFunction.W(base.GetFunctionParameter<double>(_ISOCode.Key, _ISOCode.Value.First().ElementValue));
                    _CompleteISOCode.First().Executed = true;
                }
            }
            // Defaults are applied only after the whole loop, so each Defined check sees what the
            // block supplied. A parameter the block left unset gets the null value that
            // GetNullValue returns for its own code.
            if (!_InternalFunction.D1Defined()) _InternalFunction.D1(base.GetNullValue(GetCodeConstants(4852)));
            if (!_InternalFunction.D2Defined()) _InternalFunction.D2(base.GetNullValue(GetCodeConstants(4855)));
            if (!_InternalFunction.d1iDefined()) _InternalFunction.d1i(base.GetNullValue(GetCodeConstants(2876)));
            if (!_InternalFunction.iDefined()) _InternalFunction.i(base.GetNullValue(GetCodeConstants(9000)));
            if (!_InternalFunction.kDefined()) _InternalFunction.k(base.GetNullValue(GetCodeConstants(9089)));
            if (!_InternalFunction.NDefined()) _InternalFunction.N(base.GetNullValue(GetCodeConstants(8338)));
            if (!_InternalFunction.N02Defined()) _InternalFunction.N02(base.GetNullValue(GetCodeConstants(9074)));
            if (!_InternalFunction.nDefined()) _InternalFunction.n(base.GetNullValue(GetCodeConstants(9080)));
            if (!_InternalFunction.n02Defined()) _InternalFunction.n02(base.GetNullValue(GetCodeConstants(9083)));
            if (!_InternalFunction.qDefined()) _InternalFunction.q(base.GetNullValue(GetCodeConstants(7801)));
            if (!_InternalFunction.q02Defined()) _InternalFunction.q02(base.GetNullValue(GetCodeConstants(9098)));
            if (!_InternalFunction.q03Defined()) _InternalFunction.q03(base.GetNullValue(GetCodeConstants(9101)));
            if (!_InternalFunction.rDefined()) _InternalFunction.r(base.GetNullValue(GetCodeConstants(9003)));
            if (!_InternalFunction.RROFDefined()) _InternalFunction.RROF(base.GetNullValue(GetCodeConstants(1480)));
            // W is the last of the fifteen parameters. A parameter added to the loop also needs a
            // matching default line here, or it can stay unset when the block omits its code.
            if (!_InternalFunction.WDefined()) _InternalFunction.W(base.GetNullValue(GetCodeConstants(8329)));
        }
        #endregion
        #endregion
    }
}
