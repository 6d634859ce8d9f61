/*
 * Formats the moment an operation would finish if it started now: the current local time plus its
 * EstimatedExecutionTime in seconds, rendered with Labels.DateTimeFormat. For example, 1800 gives
 * a time half an hour ahead.
 */
using PreventiveMaintenance.Localization.Localizations;

using System;
using System.Globalization;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class EstimatedDateConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is OperationBase operation)
            {
                var now   = DateTime.Now;
                now = now.Add(TimeSpan.FromSeconds(operation.EstimatedExecutionTime));
                now = now.ToLocalTime();

                return now.ToString(Labels.DateTimeFormat);
            }

            // Values that are not operations return DateTime.MaxValue itself, not a formatted
            // string.
            return DateTime.MaxValue;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
            => throw new NotSupportedException();
    }
}
