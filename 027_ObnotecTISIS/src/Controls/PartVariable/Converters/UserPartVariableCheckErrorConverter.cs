/*
 * A WPF multi-value converter that yields true, meaning an error, when the bindings are not a
 * PartVariableValue, a trackable collection of them and a bool. It also yields true when the value
 * string is empty or evaluating it against that collection throws. Otherwise it yields false.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Controls.PartVariable.Converters
{
    public class UserPartVariableCheckErrorConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // The third binding is only type-checked, and its value is never read.
            if(_Values.Length != 3
                || !(_Values[0] is PartVariableValue)
				|| !(_Values[1] is ObservableTrackableCollection<PartVariableValue>) 
                || !(_Values[2] is bool))
            {
				return true;
            }

			var pvValue = _Values[0] as PartVariableValue;
			var copyPVVariables = _Values[1] as ObservableTrackableCollection<PartVariableValue>;

			if (string.IsNullOrEmpty(pvValue.ValueString))
			{
				return true;
			}

			try
			{
				// The result is discarded: only whether evaluation throws matters.
				var res = pvValue.EvaluateValue(copyPVVariables);
			}
			catch(Exception)
			{
				return true;
			}

            return false;
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }

        #endregion
	}
}
