/*
 * Decodes the address words of two G-code functions for the SwissDT26SII_ISO_A language into their
 * function objects. Each decoder casts the incoming function to its concrete type and walks the
 * parsed address-to-elements dictionary. For each address it recognises, it converts the first
 * element with GetFunctionParameter, stores the result and marks that element Decoded. The G945
 * decoder writes its three addresses through ParameterSetter on the cycle view of the function.
 * The G965 decoder assigns six letter addresses directly to properties and one more through
 * InstanceHolder0454. Unrecognised addresses are left with Decoded unchanged.
 */
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Resources;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {

        /// <summary>
        /// Decode G945
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes a function of any other
            // type, so this decoder fits only G945 functions.
            var f = (G945_PP_DT_CleaningBackSpindleManagement)_Function;

            // Each address is handled on its own, so the dictionary's enumeration order does not
            // change the result; only the first element of each list is read and flagged, and
            // repeats of an address keep Decoded false.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements) {
                if (_SyntaxCodeElement.Key == StringResources.ReadString(4852)) {
                    // This address and the next are converted as int and the third as double;
                    // values go through DateRange.AsCycle(f) and ParameterSetter rather than onto
                    // f's own members.
                    ParameterSetter.SetParameter(DateRange.AsCycle(f), StringResources.ReadString(4852), GetFunctionParameter<int>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First())));
                    // Decoded is set only after conversion and assignment return, so an exception
                    // from GetFunctionParameter leaves the element unmarked.
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == StringResources.ReadString(4855)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(f), StringResources.ReadString(4855), GetFunctionParameter<int>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First())));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == StringResources.ReadString(2876)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(f), StringResources.ReadString(2876), GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First())));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                }
            }
        }

        /// <summary>
        /// Decode G965
        /// </summary>
        public void DecodeG965Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // As in the G945 decoder, a function of another type makes this cast throw
            // InvalidCastException.
            var f = (ChipsBreakerFunction)_Function; 

            // First() throws InvalidOperationException if an address maps to an empty list, so
            // each list that reaches a matched branch must hold at least one element.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements) {
                // Keys are matched by exact, case-sensitive string equality, so a lowercase "d"
                // falls through every branch and stays undecoded.
                if (_SyntaxCodeElement.Key == "D"){
                    f.D = GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First()));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == "Q") {
                    f.Q = GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First()));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == "R") {
                    f.R = GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First()));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == "P") {
                    f.P = GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First()));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == "I") {
                    f.I = GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First()));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == "F") {
                    f.F = GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First()));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                } else if (_SyntaxCodeElement.Key == StringResources.ReadString(8338)) {
                    // This address has no property on f; its converted double is stored through
                    // InstanceHolder0454.SetValue with f as the target.
                    InstanceHolder0454.SetValue(f, GetFunctionParameter<double>(_SyntaxCodeElement.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.Value.First())));
                    _SyntaxCodeElement.Value.First().Decoded = true;
                }
            }

            if (!string.IsNullOrEmpty(f.D?.ToString()))
                f.D = InstanceHolder0745.CreateDefaultValue("D");

            if (!string.IsNullOrEmpty(f.Q?.ToString()))
                f.Q = InstanceHolder0745.CreateDefaultValue("Q");

            if (!string.IsNullOrEmpty(f.R?.ToString()))
                f.R = InstanceHolder0745.CreateDefaultValue("R");

            if (!string.IsNullOrEmpty(f.P?.ToString()))
                f.P = InstanceHolder0745.CreateDefaultValue("P");

            if (!string.IsNullOrEmpty(f.I?.ToString()))
                f.I = InstanceHolder0745.CreateDefaultValue("I");

            if (!string.IsNullOrEmpty(f.F?.ToString()))
                f.F = InstanceHolder0745.CreateDefaultValue("F");

            if (!string.IsNullOrEmpty(SingletonHolder1115.GetValue(f)?.ToString()))
                InstanceHolder0454.SetValue(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
        }
    }
}
