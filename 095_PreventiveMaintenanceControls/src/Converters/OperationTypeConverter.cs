/*
 * Maps an operation kind to its localized display name for a one-way binding. Null or a value
 * naming no member gives an empty string, a defined member without a case throws, and converting
 * back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

using TISIS.Localization;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Converts operation type to a string.
    /// </summary>
    internal class OperationTypeConverter : IValueConverter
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
            if (_Value == null)
            {
                return "";
            }

            // As in the group-by converter, this check lets through a member, its name string or a
            // matching underlying number; anything it rejects falls to the empty-string return
            // below.
            if (Enum.IsDefined(typeof(EnumOperationType), _Value))
            {
                // The value is parsed again from its text, so string and numeric inputs become the
                // enum member before the switch.
                switch ((EnumOperationType)Enum.Parse(typeof(EnumOperationType), _Value.ToString()))
                {
                    case EnumOperationType.TorInitializeFactory:
                        return Strings.OperationType_FactoryReset;
                    case EnumOperationType.TorChangeMachiningCounter:
                        return Strings.OperationType_ResetCounters;
                    case EnumOperationType.TorRestoreBackup:
                        return Strings.OperationType_RestoreBackup;
                    case EnumOperationType.TorMakeBackup:
                        return Strings.OperationType_MakeBackup;
                    // Only four members have names here; any other defined member throws instead
                    // of showing a blank label.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(_Value));
                }
            }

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
