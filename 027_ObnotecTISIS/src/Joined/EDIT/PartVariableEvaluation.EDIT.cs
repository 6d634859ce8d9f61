// The variable validation rules evaluate a typed value against the part's
// variables: a number, or the name (or #number) of another variable, whose numeric value it takes.
using System;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.Controls.PartVariable
{
    public static class PartVariableEvaluation
    {
        /// <summary>
        /// The numeric value of the text typed for the variable (index, sub-index): a number, or
        /// the value of the variable it names; an interpreter error when it is neither.
        /// </summary>
        public static double? GetPartVariableNumericalValue(this ObservableTrackableCollection<PartVariableValue> _PartVariables, object _Value, int _Index, int _SubIndex)
        {
            string lText = Convert.ToString(_Value, CultureInfo.InvariantCulture)?.Trim() ?? string.Empty;
            double lNumber;
            if (double.TryParse(lText, NumberStyles.Float, CultureInfo.InvariantCulture, out lNumber))
                return lNumber;
            PartVariableValue lNamed = _PartVariables?.FirstOrDefault(_V => string.Equals(_V.Name, lText, StringComparison.OrdinalIgnoreCase)
                                                                           || ("#" + _V.Number) == lText);
            if (lNamed == null || (lNamed.Index == _Index && lNamed.PartVariableSubIndex == _SubIndex))
                throw new InterpreterException(lText, new object[] { lText });
            return lNamed.GetNumericValue(_PartVariables);
        }

        /// <summary>The variables of the sub-index (the values the rule of a multi-valued variable is checked against).</summary>
        public static ObservableTrackableCollection<PartVariableValue> GetPartVariableSubValue(this ObservableTrackableCollection<PartVariableValue> _PartVariables, int _Index, int _SubIndex)
        {
            var lResult = new ObservableTrackableCollection<PartVariableValue>();
            if (_PartVariables == null)
                return lResult;
            foreach (PartVariableValue lVariable in _PartVariables.Where(_V => _V.PartVariableSubIndex == _SubIndex))
                lResult.Add(lVariable);
            return lResult;
        }
    }
}
