// The evaluation the part-variable converters and dialogs call: a variable's
// text value (ValueString: a number or an expression over the other variables) computed by the ISO
// analyzer's part-variable helper (PartVariableHelper.CalculateVariable: throws InterpreterException
// for a bad expression), the localized message of such an exception (its message key, translated,
// with its values), and the re-query of the commands after a variable changed.
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Utilities;
using Obnotec.TISIS.Localization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>Reads the value of a part variable from its text and the other variables.</summary>
    public static class FullVariableReader
    {
        public static double GetValueFromPartVariableValue(PartVariableValue _Variable, IList<PartVariableValue> _Variables)
        {
            return PartVariableHelper.CalculateVariable(_Variable, _Variables);
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable
{
    /// <summary>The messages of the interpreter's exceptions in the current language.</summary>
    public static class GeometryInterpreterExceptionTranslator
    {
        /// <summary>The exception's message key translated (as LocalizationManager.GetString), with its values.</summary>
        public static string GetLocalizedMessage(InterpreterException _Exception, bool _AllowNotTranslated)
        {
            string l_Text = LocalizationManager.GetString(_Exception.MessageKey, _AllowNotTranslated);
            object[] l_Values = _Exception.MessageParameters;
            return l_Values != null && l_Values.Length > 0 ? string.Format(l_Text, l_Values) : l_Text;
        }
    }

    internal static class PartVariableEvaluationForms
    {
        extension(PartVariableValue _Variable)
        {
            /// <summary>The value of the variable computed from its text and the other variables (throws for a bad expression).</summary>
            public double EvaluateValue(IList<PartVariableValue> _Variables)
            {
                return FullVariableReader.GetValueFromPartVariableValue(_Variable, _Variables);
            }
        }

        extension(IEnumerable<PartVariableValue> _Variables)
        {
            /// <summary>Re-queries the commands whose state depends on the variables.</summary>
            public void ValidateCommands()
            {
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}
