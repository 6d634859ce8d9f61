/*
 * Reads the parameter words of one parsed call into a TurboVariables object, then fills in
 * defaults for any that are unset. The method walks every keyed group of syntax elements. For each
 * of the twelve keys W1 to W12, it reads the first element's parameter as a Double or an Int32 and
 * stores it in a matching property. It then marks that element as interpreted so it counts as
 * consumed. After the loop, every property whose Specified flag is still false gets the default
 * for its key from GetDefaultFunctionParameter.
 */
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Fills _Function in place and returns nothing. _ProgramContext is not read here. Keys
        /// other than W1 to W12 are passed over, and their elements keep their current
        /// IsAlreadyInterpreted state.
        /// </summary>
        public void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so a function object that is not a TurboVariables throws
            // InvalidCastException instead of being skipped.
            TurboVariables _TurboVariables = (TurboVariables)_Function;
            // Dictionary keys are unique, so each W key matches at most one group and each
            // property is assigned at most once in this loop.
            foreach (var _SyntaxCodeElement in _SyntaxCodeElements)
            {
                // Only First() of each group is read. A second occurrence of the same word in the
                // list is neither stored nor marked interpreted. An empty list makes First() throw
                // InvalidOperationException.
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W1)
                {
                    // The generic type argument fixes how the parameter is read: W1, W2, W4, W9,
                    // W10, W11 and W12 are read as Double, and W3, W5, W6, W7 and W8 as Int32.
                    _TurboVariables.OD1 = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    // Marking the element interpreted happens only after the read succeeds, so an
                    // exception from GetFunctionParameter leaves the element unmarked.
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    // Each branch ends with continue because the keys are mutually exclusive,
                    // which skips the remaining comparisons for this group.
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W2)
                {
                    _TurboVariables.PooledVariableH1 = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W3)
                {
                    // W3 is read as Int32, and its default below uses the same type, so both paths
                    // store the same kind of value.
                    _TurboVariables.PooledVariableZ1 = this.GetFunctionParameter<Int32>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W4)
                {
                    _TurboVariables.ZEntry = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W5)
                {
                    _TurboVariables.PooledVariableH2 = this.GetFunctionParameter<Int32>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W6)
                {
                    _TurboVariables.PooledVariableH3 = this.GetFunctionParameter<Int32>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W7)
                {
                    // D1 is the only non-pooled Int32 target; it takes W7 here and its default
                    // from W7 below.
                    _TurboVariables.D1 = this.GetFunctionParameter<Int32>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W8)
                {
                    _TurboVariables.PooledVariableH4 = this.GetFunctionParameter<Int32>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W9)
                {
                    // HasRetraceToStartCutDiameter is assigned a Double from W9, in both this
                    // branch and the default path.
                    _TurboVariables.HasRetraceToStartCutDiameter = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W10)
                {
                    _TurboVariables.PooledVariableH5 = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W11)
                {
                    _TurboVariables.PooledVariableH6 = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
                if (_SyntaxCodeElement.Key == FunctionStandardMeaning.W12)
                {
                    // StartDiameter takes W12, the last key checked; any key after it in the
                    // dictionary simply falls through the loop body.
                    _TurboVariables.StartDiameter = this.GetFunctionParameter<Double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().FunctionParameterStructure);
                    _SyntaxCodeElement.Value.First().IsAlreadyInterpreted = true;
                    continue;
                }
            }
            // The defaults run after the loop, so they only apply where the Specified flag is
            // still false once parsing is done. Their order differs from the W order, but each
            // check touches a single property, so reordering them changes nothing.
            if (!_TurboVariables.PooledVariableZ1Specified)
                _TurboVariables.PooledVariableZ1 = this.GetDefaultFunctionParameter<Int32>(FunctionStandardMeaning.W3);
            // OD1 is guarded by the flag ODSpecified, not a flag named after OD1, and defaults
            // from W1, the same key the loop reads into OD1.
            if (!_TurboVariables.ODSpecified)
                _TurboVariables.OD1 = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W1);
            if (!_TurboVariables.PooledVariableH1Specified)
                _TurboVariables.PooledVariableH1 = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W2);
            if (!_TurboVariables.PooledVariableH2Specified)
                _TurboVariables.PooledVariableH2 = this.GetDefaultFunctionParameter<Int32>(FunctionStandardMeaning.W5);
            if (!_TurboVariables.D1Specified)
                _TurboVariables.D1 = this.GetDefaultFunctionParameter<Int32>(FunctionStandardMeaning.W7);
            if (!_TurboVariables.PooledVariableH3Specified)
                _TurboVariables.PooledVariableH3 = this.GetDefaultFunctionParameter<Int32>(FunctionStandardMeaning.W6);
            if (!_TurboVariables.PooledVariableH4Specified)
                _TurboVariables.PooledVariableH4 = this.GetDefaultFunctionParameter<Int32>(FunctionStandardMeaning.W8);
            if (!_TurboVariables.ZEntrySpecified)
                _TurboVariables.ZEntry = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W4);
            // The default type matches the loop branch for every key; for example, W9 is Double in
            // both places.
            if (!_TurboVariables.HasRetraceToStartCutDiameterSpecified)
                _TurboVariables.HasRetraceToStartCutDiameter = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W9);
            if (!_TurboVariables.PooledVariableH5Specified)
                _TurboVariables.PooledVariableH5 = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W10);
            if (!_TurboVariables.PooledVariableH6Specified)
                _TurboVariables.PooledVariableH6 = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W11);
            // StartDiameter defaults from W12 when unset. This is the last step, so after the call
            // every one of the twelve properties has either a parsed or a default value.
            if (!_TurboVariables.StartDiameterSpecified)
                _TurboVariables.StartDiameter = this.GetDefaultFunctionParameter<Double>(FunctionStandardMeaning.W12);
        }
    }
}
