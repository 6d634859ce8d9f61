/*
 * Counts the operations in a bound ObservableCollection<OperationBase> that are in one state, with
 * the state chosen by the ConverterParameter string. Each of three string-table keys picks a
 * predicate that LINQ Count applies to every item. The warning and normal predicates compare the
 * ratio InstanceHolder17.Call / ScrollMetrics.Call with the WarningValue and DoneValue thresholds.
 * Any other value type, a missing parameter or an unmatched key returns a table constant instead
 * of a count. ConvertBack is not supported.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Support;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class CountOperationStateConverter : IValueConverter
    {
        /// <summary>
        /// Both thresholds start from ConstantTable and can be set from XAML, since they are public
        /// settable properties.
        /// </summary>
        public double WarningValue { get; set; } = ConstantTable.ReadDouble(448);

        public double DoneValue { get; set; } = ConstantTable.ReadDouble(456);

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Because of the "as" cast, a List or any other collection type falls through to the
            // constant fallback.
            ObservableCollection<OperationBase> operations = _Value as ObservableCollection<OperationBase>;
            if (operations != null)
            {
                string state = _Parameter as string;
                if (state != null)
                {
                    if (state == StringTable.ReadString(3240))
                    {
                        return operations.Count(IsCompletedOperation);
                    }
                    if (state == StringTable.ReadString(3255))
                    {
                        return operations.Count(IsWarningOperation);
                    }
                    if (state == StringTable.ReadString(3270))
                    {
                        return operations.Count(IsNormalOperation);
                    }
                }
            }
            return ConstantTable.ReadInt32(436);
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A completed operation must satisfy OperationPredicates.Call and then ListSorter.Call;
        /// otherwise the result is a table-derived flag.
        /// </summary>
        private static bool IsCompletedOperation(OperationBase operation)
        {
            if (OperationPredicates.Call(operation))
            {
                return ListSorter.Call(operation);
            }
            return ConstantTable.ReadInt32(860) != 0;
        }

        private bool IsWarningOperation(OperationBase operation)
        {
            if (OperationPredicates.Call(operation))
            {
                // The double cast avoids integer division: 3 and 4 give 0.75, which counts as a
                // warning when WarningValue <= 0.75 < DoneValue. A zero denominator gives
                // Infinity, or NaN for 0/0, rather than an exception.
                if (InstanceHolder17.Call(operation) / (double)ScrollMetrics.Call(operation) >= WarningValue)
                {
                    return InstanceHolder17.Call(operation) / (double)ScrollMetrics.Call(operation) < DoneValue;
                }
            }
            return ConstantTable.ReadInt32(440) != 0;
        }

        private bool IsNormalOperation(OperationBase operation)
        {
            if (OperationPredicates.Call(operation))
            {
                if (!ListSorter.Call(operation))
                {
                    if (OperationPredicates.Call(operation))
                    {
                        // Unlike the warning check, this ratio passes through Percentages.Invoke
                        // before it is compared with WarningValue.
                        return Percentages.Invoke(InstanceHolder17.Call(operation) / (double)ScrollMetrics.Call(operation)) < WarningValue;
                    }
                }
            }
            return ConstantTable.ReadInt32(444) != 0;
        }
    }
}
