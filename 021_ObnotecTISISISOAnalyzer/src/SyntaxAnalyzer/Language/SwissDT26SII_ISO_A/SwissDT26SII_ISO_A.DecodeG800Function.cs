/*
 * Fills the zero-point settings of an initialization function from parsed G800 code elements, then
 * supplies defaults for any that remain unset. One pass over the keyed element lists copies each
 * recognised code's parameter into its matching field and marks that code's first element as
 * interpreted. A second pass checks each field's HasValue flag and, where it is false, assigns the
 * default stored under the same code. The extra G801 setting is handled in both passes only when
 * the function is the derived VariableInitializationPart.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Constants = Obnotec.TISIS.ISOAnalyzer.Data.Constants;

    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Method for decoding G800 function
        /// </summary>
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The hard cast is a precondition: a function not derived from
            // VariableInitializationPartBase throws InvalidCastException before any element is
            // read.
            VariableInitializationPartBase _CommonFunction = (VariableInitializationPartBase)_Function;

            // Dictionary order does not matter here because each key sets its own field; keys that
            // match no branch are skipped, and their elements stay uninterpreted.
            foreach (var _SyntaxCode in _SyntaxCodeElements)
            {
                // String.Equals is ordinal and case-sensitive, so a lower-case key such as "gvix"
                // would not match.
                if (_SyntaxCode.Key.Equals("GVIX"))
                {
                    // Only the first element of the list is converted, through its integer form,
                    // and marked interpreted. Any later elements under the same key are left as
                    // they are, and an empty list makes First() throw.
                    _CommonFunction._SIIToolAppliancesZeroX = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIY"))
                {
                    _CommonFunction._SIIToolAppliancesZeroY = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIZ"))
                {
                    _CommonFunction._SIIToolAppliancesZeroZ = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIC"))
                {
                    _CommonFunction._SIIToolAppliancesZeroC = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIA"))
                {
                    _CommonFunction._SIIToolAppliancesZeroA = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIB"))
                {
                    _CommonFunction._SIIToolAppliancesZeroB = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIW"))
                {
                    _CommonFunction._SIIToolAppliancesZeroW = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVII"))
                {
                    // GVII and GVIJ are read as int, unlike the seven double axis values above.
                    _CommonFunction._SIIToolAppliancesISOZeroI = this.GetFunctionParameter<int>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (_SyntaxCode.Key.Equals("GVIJ"))
                {
                    _CommonFunction._SIIToolAppliancesISOZeroJ = this.GetFunctionParameter<int>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                    _SyntaxCode.Value.First().IsInterpreted = true;
                }
                else if (typeof(VariableInitializationPart).IsInstanceOfType(_CommonFunction))
                {
                    if (_SyntaxCode.Key.Equals("G801"))
                    {
                        (_CommonFunction as VariableInitializationPart)._SpindleLubricantException = this.GetFunctionParameter<double>(_SyntaxCode.Key, _SyntaxCode.Value.First().ToInt());
                        _SyntaxCode.Value.First().IsInterpreted = true;
                    }
                }
            }

            //  Standard values assignation

            if (!_CommonFunction._SIIToolAppliancesZeroXHasValue)
            {
                // Each default is looked up with the same code string used when reading, which
                // keeps a code and its default paired. The check runs per field, so a programmed X
                // keeps its value while an unset Y still gets its default.
                _CommonFunction._SIIToolAppliancesZeroX = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIX");
            }

            if (!_CommonFunction._SIIToolAppliancesZeroYHasValue)
            {
                _CommonFunction._SIIToolAppliancesZeroY = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIY");
            }

            if (!_CommonFunction._SIIToolAppliancesZeroZHasValue)
            {
                _CommonFunction._SIIToolAppliancesZeroZ = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIZ");
            }

            if (!_CommonFunction._SIIToolAppliancesZeroCHasValue)
            {
                _CommonFunction._SIIToolAppliancesZeroC = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIC");
            }

            if (!_CommonFunction._SIIToolAppliancesZeroAHasValue)
            {
                _CommonFunction._SIIToolAppliancesZeroA = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIA");
            }

            if (!_CommonFunction._SIIToolAppliancesZeroBHasValue)
            {
                _CommonFunction._SIIToolAppliancesZeroB = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIB");
            }

            if (!_CommonFunction._SIIToolAppliancesZeroWHasValue)
            {
                _CommonFunction._SIIToolAppliancesZeroW = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("GVIW");
            }

            if (!_CommonFunction._SIIToolAppliancesISOZeroIHasValue)
            {
                _CommonFunction._SIIToolAppliancesISOZeroI = Constants.ProgramedFunctionsConstants.GetDefaultValue<int>("GVII");
            }

            if (!_CommonFunction._SIIToolAppliancesISOZeroJHasValue)
            {
                _CommonFunction._SIIToolAppliancesISOZeroJ = Constants.ProgramedFunctionsConstants.GetDefaultValue<int>("GVIJ");
            }

            // The same type test as in the loop guards the G801 default, because the spindle
            // lubricant field exists only on the derived type.
            if (typeof(VariableInitializationPart).IsInstanceOfType(_CommonFunction))
            {
                // The as cast cannot yield null here, because the IsInstanceOfType check above has
                // already passed.
                VariableInitializationPart _VariableInitializationPart = _CommonFunction as VariableInitializationPart;

                if (!_VariableInitializationPart._SpindleLubricantExceptionHasValue)
                {
                    _VariableInitializationPart._SpindleLubricantException = Constants.ProgramedFunctionsConstants.GetDefaultValue<double>("G801");
                }
            }
        }
    }
}
