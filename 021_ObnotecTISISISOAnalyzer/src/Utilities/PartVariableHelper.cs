/*
 * Evaluates part variables whose value strings are either plain numbers or expressions that refer
 * to other variables as "#N". ReplaceVariableValue substitutes each reference with the referenced
 * value string in parentheses until none remain. CalculateExpression then passes the text to
 * ExpressionManager and rejects null, NaN or infinite results. ComputeAllVariables runs this over
 * a whole list and stores each outcome in ComputedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

using ExpressionInterpreter;
using ExpressionInterpreter.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Utilities
{
    public static class PartVariableHelper
    {
        public static void ComputeAllVariables(IList<PartVariableValue> _PartVariables)
        {
            // Order in the list does not matter, because substitution reads the referenced
            // variables' ValueString and never their ComputedValue.
            foreach(PartVariableValue PartVariable in _PartVariables)
            {
                PartVariable.ComputedValue = ComputeVariableWithoutException(PartVariable, _PartVariables);
            }
        }

        public static double? ComputeVariableWithoutException(PartVariableValue _PartVariable, IList<PartVariableValue> _PartVariables)
        {
            double variableValue;

            // A blank value gives null (no value), which is kept apart from the NaN given for an
            // expression that fails.
            if (String.IsNullOrWhiteSpace(_PartVariable.ValueString))
            {
                return null;
            }

            // Plain numbers skip substitution; TryParse without a culture argument follows the
            // current culture's decimal separator.
            if (double.TryParse(_PartVariable.ValueString, out variableValue))
            {
                return variableValue;
            }

            try
            {
                return CalculateVariable(_PartVariable, _PartVariables);
            }
            catch (InterpreterException)
            {
                return double.NaN;
            }
        }

        public static double CalculateVariable(PartVariableValue _PartVariable, IList<PartVariableValue> _PartVariables)
        {
            return CalculateExpression(ReplaceVariableValue(_PartVariable, _PartVariables));
        }

        public static double CalculateExpression(string _Expression, PartVariableValue _PartVariable, IList<PartVariableValue> _PartVariables)
        {
            return CalculateExpression(ReplaceVariableValue(_Expression, _PartVariable, _PartVariables));
        }

        public static double CalculateExpression(string _Expression)
        {
            double returnedValue = double.NaN;
            try
            {
                // Any failure inside this try, including the throw for a null value, lands in the
                // catch below and is rethrown with the same message.
                ExpressionInterpretResult<double?> interpretedValue = ExpressionManager.Interpret<double?>(_Expression);
                double? val = interpretedValue.GetValue();

                if (val.HasValue)
                {
                    val = interpretedValue.GetValue();
                    returnedValue = val.GetValueOrDefault();
                }
                else
                {
                    throw new InterpreterException("Wrong expression");
                }
            }
            catch (Exception)
            {
                throw new InterpreterException("Wrong expression");
            }

            // A result can still be NaN or infinite, so both are rejected and callers only ever
            // receive finite numbers.
            if (double.IsNaN(returnedValue))
                throw new InterpreterException("Wrong expression");
            if (double.IsInfinity(returnedValue))
                throw new InterpreterException("Wrong expression (infinite value)");

            return returnedValue;
        }

        public static string ReplaceVariableValue(PartVariableValue _PartVariable, IList<PartVariableValue> _PartVariables)
        {
            return ReplaceVariableValue(_PartVariable.ValueString, _PartVariable, _PartVariables);
        }

        public static string ReplaceVariableValue(string _Expression, PartVariableValue _PartVariable, IList<PartVariableValue> _PartVariables) {
            // Matches '#' followed by one or more digits; the number is read from the match text
            // after the '#'.
            Regex variableRef = new Regex(@"(?:#)(\d+)", RegexOptions.None);

            string returnExpression = _Expression;
            int _Counter = 0;

            // Replacements can bring in new references, so passes repeat until none remain. For
            // example, evaluating "#1" where #1 = "#2" and #2 = "#1" cycles "(#2)", "((#1))", …
            // until the 5000-pass cap stops it.
            while (variableRef.Matches(returnExpression).Count > 0 && _Counter < 5000)
            {
                foreach (Match m in variableRef.Matches(returnExpression))
                {
                    PartVariableValue referencedVariable;
                    int referencedValue = Int32.Parse(m.Value.Substring(1));

                    // Only a reference back to the variable being evaluated is caught here; cycles
                    // among other variables are left to the pass cap.
                    if (_PartVariable.Number == referencedValue)
                    {
                        throw new InterpreterException("Circular dependency on expression for variable {0}", referencedValue);
                    }

                    // A reference to any Reserved variable with this number aborts, even if a
                    // non-reserved variable shares the number.
                    if (_PartVariables.Any((PartVariableValue _Other) => _Other.Number == referencedValue && _Other.Type == EnumPartVariableType.Reserved))
                    {
                        throw new InterpreterException("Variable equal to 172 : {0}", referencedValue);
                    }

                    referencedVariable = _PartVariables.FirstOrDefault((PartVariableValue _Value) => _Value.Number == referencedValue);
                    if (referencedVariable != null)
                    {
                        if (!String.IsNullOrWhiteSpace(referencedVariable.ValueString))
                        {
                            string replacement = String.Format("({0})", referencedVariable.ValueString);
                            // The lookahead stops "#1" from matching the start of "#12": with #1 =
                            // "2", "#1+#12" becomes "(2)+#12". Using a delegate keeps '$' in value
                            // strings from being read as a substitution pattern.
                            returnExpression = Regex.Replace(returnExpression, Regex.Escape(m.Value) + @"(?!\d)", _Match => replacement);
                        } else {
                            throw new InterpreterException("Undefined value for variable {0} ", referencedValue);
                        }
                    } else {
                        throw new InterpreterException("Wrong variable reference : referenced variable {0} , which does not exist.", referencedValue);
                    }
                }
                ++_Counter;
            }

            // Reaching the cap is reported as an error instead of returning a text that still
            // contains references.
            if (_Counter >= 5000)
                throw new InterpreterException("Impossible to evaluate the expression: infinite loop analysis");

            return returnExpression;
        }
    }
}
