using System;
using System.Globalization;
using System.Windows.Data;

using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

using TISIS.Localization;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Converts operation type based on Machine operation or user operation to a string.
    /// </summary>
    internal class TypeOperationConverter : IValueConverter
    {
        /// <summary>
        /// Convert value
        /// </summary>
        /// <param name="_Value">Value</param>
        /// <param name="_TargetType">Target value type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Value</returns>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // The bound value is a Type object, not an operation instance.
            if (_Value is Type T)
            {
                // IsAssignableFrom is true when T is ObnotecOperation or one of its base types or
                // interfaces, so a type shared by both operation kinds matches this first branch.
                // Keep the machine check ahead of the user check.
                if (T.IsAssignableFrom(typeof(ObnotecOperation)))
                {
                    return Strings.Machine_Operations;
                }
                else if (T.IsAssignableFrom(typeof(UserOperation)))
                {
                    return Strings.User_MachineOperations;
                }
            }

            // Non-Type values and unrelated types produce an empty label.
            return "";
        }

        /// <summary>
        /// Convert value back
        /// </summary>
        /// <param name="_Value">Value</param>
        /// <param name="_TargetType">Target value type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Value</returns>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
