/*
 * Fills the parameters of a G972 kerf-turning cycle from the words parsed on its block. The method
 * walks the dictionary of parsed code elements and reads the mnemonic of the first element in each
 * entry. When the mnemonic is one of eighteen fixed names, it converts that element to a Double or
 * an Int32, stores the value on the cycle under the same name, and flags the element as a valid
 * function parameter. Elements with any other mnemonic are passed over without change, so nothing
 * here marks them as valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Cycles

        /// <summary>
        /// eCallingCodeElement must really be a G972_PP_KerfTurning, because the cast below throws
        /// InvalidCastException for any other type; eProgramContext is not read in this method.
        /// </summary>
        private void G972_PP_KerfTurning
        (
            IInterpretableFunction     eCallingCodeElement,
            IDictionary<String, List<SyntaxAnalyserCodeElement>> eDictionary,
            ProgramContext eProgramContext
        )
        {
            G972_PP_KerfTurning eF972PPKerfTurning = (G972_PP_KerfTurning)eCallingCodeElement;
            // Each dictionary entry is handled on its own, so the order in which values are stored
            // follows the dictionary's enumeration order, not the order of the words in the block.
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> _pair in eDictionary)
            {
                // Only the first element of each list is used, so any further elements in the same
                // list are neither stored nor flagged; First() throws InvalidOperationException if
                // a list is empty. The branch is chosen by the element's own mnemonic, not by the
                // dictionary key.
                SyntaxAnalyserCodeElement _value = _pair.Value.First();
                // The comparison is an ordinal, case-sensitive string match, so a mnemonic of "ug"
                // matches no branch and is skipped.
                if ("UG" == _value.GetMnemonic())
                {
                    // _pair.Value.First() returns the same element already held in _value, so the
                    // stored value and the flag set on the next line refer to one element.
                    this.SetParameterValue(eF972PPKerfTurning, "UG", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("RA" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "RA", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("RE" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "RE", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("M" == _value.GetMnemonic())
                {
                    // M is converted as Int32, unlike the Double branches around it, so
                    // SetParameterValue receives an integer for this name.
                    this.SetParameterValue(eF972PPKerfTurning, "M", this.GetFunctionParameter<Int32>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("OL" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "OL", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("OOM" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "OOM", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("OOL" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "OOL", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("AC" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "AC", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("OD" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "OD", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("I" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "I", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("Y" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "Y", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("K" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "K", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("P14" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "P14", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("P17" == _value.GetMnemonic())
                {
                    // P17 is the second of the two names converted as Int32; every other name in
                    // this chain is read as Double.
                    this.SetParameterValue(eF972PPKerfTurning, "P17", this.GetFunctionParameter<Int32>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("P5" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "P5", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("P8" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "P8", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("P6" == _value.GetMnemonic())
                {
                    this.SetParameterValue(eF972PPKerfTurning, "P6", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
                else if ("P9" == _value.GetMnemonic())
                {
                    // This is the last branch of the chain, so a mnemonic matching none of the
                    // eighteen names ends the loop iteration with no value stored.
                    this.SetParameterValue(eF972PPKerfTurning, "P9", this.GetFunctionParameter<Double>(_pair.Value.First()));
                    _value.ValidFunctionParameter = true;
                }
            }
        }
        #endregion //Cycles
    }
}
