/*
 * Decodes a G933 block into a ThreadingCycle in two passes. First, each address parsed from the
 * block is matched against this language's address Dictionary, its first value is parsed with
 * GetFunctionParameter and stored on the cycle, and that element is flagged Recognized. Then each
 * of the eleven parameters that IsFunctionParameterSet does not report as set is filled from the
 * Dictionary entry for the same address. The fill pass must run after the loop so that it sees the
 * values the loop stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>
    /// Defines SWISSDT26 NCE ISOCodeFanucLanguage specifications
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        #region DecodeMachinePurposeFunctions

        /// <summary>
        /// _SyntaxCodeElements maps each address string to the elements parsed for it in the block;
        /// results are written onto _Function itself and nothing is returned.
        /// </summary>
        public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless the caller passes a ThreadingCycle or a
            // subtype of it.
            ThreadingCycle _G933Function = (ThreadingCycle)_Function;

            // Each entry is tested against the addresses in the order below, and the first match
            // wins. Keys that match none of them are skipped, and their elements keep whatever
            // Recognized state they already had.
            foreach (var _Element in _SyntaxCodeElements)
            {
                if (_Element.Key == Dictionary[TAddress.EA])
                {
                    // Only the first element of the list is read and flagged, so further
                    // occurrences of the same address are ignored; an empty list makes First throw
                    // InvalidOperationException.
                    _G933Function.EA = this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString());
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.EB])
                {
                    _G933Function.EB = this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString());
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.C1])
                {
                    // C, Q, H, J, R, D and K are set through method calls, while EA, EB, U and V
                    // are plain properties.
                    _G933Function.C(this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.Q])
                {
                    _G933Function.Q(this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.H])
                {
                    // H, J and K are parsed as int; every other parameter is parsed as double.
                    _G933Function.H(this.GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.J1])
                {
                    // J is matched through the J1 entry of Dictionary, just as C is matched
                    // through C1.
                    _G933Function.J(this.GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.R])
                {
                    _G933Function.R(this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.D])
                {
                    _G933Function.D(this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.U])
                {
                    _G933Function.U = this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString());
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.K])
                {
                    _G933Function.K(this.GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ToString()));
                    _Element.Value.First().Recognized = true;
                }
                else if (_Element.Key == Dictionary[TAddress.V])
                {
                    _G933Function.V = this.GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ToString());
                    _Element.Value.First().Recognized = true;
                }
            }

            if (!(_G933Function.EA.IsFunctionParameterSet()))
            {
                _G933Function.EA = Convert.ToDouble(this.Dictionary[TAddress.EA]);
            }

            if (!(_G933Function.EB.IsFunctionParameterSet()))
            {
                _G933Function.EB = Convert.ToDouble(this.Dictionary[TAddress.EB]);
            }

            if (!(_G933Function.C().IsFunctionParameterSet()))
            {
                _G933Function.C(Convert.ToDouble(this.Dictionary[TAddress.C1]));
            }

            if (!(_G933Function.Q().IsFunctionParameterSet()))
            {
                _G933Function.Q(Convert.ToDouble(this.Dictionary[TAddress.Q]));
            }

            // H, J and K are converted with Convert.ToInt32 to match the int setters used in the
            // loop.
            if (!(_G933Function.H().IsFunctionParameterSet()))
            {
                _G933Function.H(Convert.ToInt32(this.Dictionary[TAddress.H]));
            }

            if (!(_G933Function.J().IsFunctionParameterSet()))
            {
                _G933Function.J(Convert.ToInt32(this.Dictionary[TAddress.J1]));
            }

            if (!(_G933Function.R().IsFunctionParameterSet()))
            {
                _G933Function.R(Convert.ToDouble(this.Dictionary[TAddress.R]));
            }

            if (!(_G933Function.D().IsFunctionParameterSet()))
            {
                _G933Function.D(Convert.ToDouble(this.Dictionary[TAddress.D]));
            }

            // U and V, like EA and EB, are checked through their properties rather than through a
            // getter call.
            if (!(_G933Function.U.IsFunctionParameterSet()))
            {
                _G933Function.U = Convert.ToDouble(this.Dictionary[TAddress.U]);
            }

            if (!(_G933Function.K().IsFunctionParameterSet()))
            {
                _G933Function.K(Convert.ToInt32(this.Dictionary[TAddress.K]));
            }

            // V is the last parameter filled, and nothing else is written to the cycle after this
            // check.
            if (!(_G933Function.V.IsFunctionParameterSet()))
            {
                _G933Function.V   = Convert.ToDouble(this.Dictionary[TAddress.V]);
            }
        }

        #endregion
    }
}
