/*
 * A user control that exposes a collection of operations through the Operations dependency
 * property; it has no change callback, so the value is only stored and read back through GetValue
 * and SetValue.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.Monitoring
{
    public partial class PreventiveMaintenanceMonitoringStateView : UserControl
    {
        /// <summary>
        /// The default value is null, so the property holds no collection until one is assigned.
        /// </summary>
        public static readonly DependencyProperty OperationsProperty = DependencyProperty.Register("Operations", typeof(ObservableCollection<OperationBase>), typeof(PreventiveMaintenanceMonitoringStateView), new PropertyMetadata(null));

        public ObservableCollection<OperationBase> Operations
        {
            get => (ObservableCollection<OperationBase>)GetValue(OperationsProperty);
            set => SetValue(OperationsProperty, value);
        }

        public PreventiveMaintenanceMonitoringStateView() => InitializeComponent();
    }
}
