/*
 * A WPF multi-value converter that evaluates a part variable's expression against the whole
 * variable collection and hands back either the computed number or an error text. It needs exactly
 * three bound values: the variable, the collection and a bool. Any other shape yields null. The
 * bool is type-checked but not otherwise read. An empty expression gives an empty string. An
 * interpreter failure is turned into a localized message, so the target may receive null, a string
 * or a double. ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.Controls.PartVariable.Converters
{
    /// <summary>
    /// Evaluate user PartVariable value.
    /// </summary>
    public class UserPartVariableComputingConverter : IMultiValueConverter
    {
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // The length check must run first so the index reads below stay in range.
            if (_Values.Length != 3 ||
                !(_Values[0] is PartVariableValue) ||
                !(_Values[1] is ObservableTrackableCollection<PartVariableValue>) ||
                !(_Values[2] is bool))
            {
                return null;
            }

            PartVariableValue formatPath = _Values[0] as PartVariableValue;
            ObservableTrackableCollection<PartVariableValue> partVariables = _Values[1] as ObservableTrackableCollection<PartVariableValue>;

            double d = 0;

            // Empty variable expression.
            if (string.IsNullOrEmpty(formatPath.ValueString))
            {
                return "";
            }

            try
            {
                // FullVariableReader receives the collection so the expression can refer to other
                // variables in it.
                d = DNCLib.Part.Data.FullVariableReader.GetValueFromPartVariableValue(formatPath, partVariables);
            }
            catch (InterpreterException interpreterException)
            {
                if (interpreterException.InnerException != null)
                {
                    // The translator's flag is true only when the collection's first element has
                    // ValueState 0x00; the inner exception's message follows after two spaces.
                    return (GeometryInterpreterExceptionTranslator.GetLocalizedMessage(interpreterException, partVariables[0].ValueState == 0x00 ? true : false) + "  " +
                        interpreterException.InnerException.Message);
                }

                return GeometryInterpreterExceptionTranslator.GetLocalizedMessage(interpreterException, partVariables[0].ValueState == 0x00 ? true : false);
            }

            // The result is a boxed double, and the binding converts it for the target property.
            return d;
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
