/*
 * Reduces a collection of operations to one of three labels: Labels.Error, Labels.Warning or
 * Labels.OK. They are checked in that order, so a finished faulty operation wins over any warning.
 */
using PreventiveMaintenance.Localization.Localizations;

using System;
using System.Linq;
using System.Windows.Data;

using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class OperationsToImageStateConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value is System.Collections.ObjectModel.ObservableCollection<OperationBase> operations)
            {
                if
                (
                operations.Any(_Operation => _Operation.OperationStatus == OperationStatus.Done && _Operation.OperationResult == OperationResult.Faulty)
                )
                {
                    return Labels.Error;
                }

                if (operations.Any(_Operation => !IsEverythingDone(_Operation)))
                {
                    return Labels.Warning;
                }

                return Labels.OK;
            }

            // Values that are not this collection type give null.
            return null;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
            => throw new NotSupportedException();

        /// <summary>
        /// Returns false for a finished operation whose result is not Checked. It also returns
        /// false for an unfinished one whose used time is at least WarningValue and below DoneValue
        /// of its estimate. For example, 95 of 100 seconds gives 0.95 and a warning, while 100 of
        /// 100 gives 1.0 and counts as fine.
        /// </summary>
        private bool IsEverythingDone(OperationBase _OperationBase)
        {
            if (_OperationBase.OperationStatus == OperationStatus.Done)
            {
                return _OperationBase.OperationResult == OperationResult.Checked;
            }

            // Both times must be positive, which also keeps the division from using a zero
            // estimate.
            if ((_OperationBase.ExecutionTimeOutput > 0 && _OperationBase.EstimatedExecutionTime > 0) && ((double)_OperationBase.ExecutionTimeOutput / _OperationBase.EstimatedExecutionTime) >= WarningValue && ((double)_OperationBase.ExecutionTimeOutput / _OperationBase.EstimatedExecutionTime) < DoneValue)
            {
                return false;
            }

            return true;
        }

        public double WarningValue {
            get;
            set;
        } = 0.90;

        public double DoneValue {
            get;
            set;
        } = 1.0;
    }
}
