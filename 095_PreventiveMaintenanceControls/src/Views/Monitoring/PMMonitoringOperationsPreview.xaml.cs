/*
 * A user control that takes a collection of operations through the Operations dependency property
 * and keeps FilterOperations filled with a preview of at most six of them, sorted by ascending
 * Priority. The change callback clears and rebuilds that list each time a new collection is
 * assigned.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.Monitoring
{
    public partial class PreventiveMaintenanceMonitoringOperationsPreview : UserControl
    {
        public static readonly DependencyProperty OperationsProperty = DependencyProperty.Register("Operations", typeof(ObservableCollection<OperationBase>), typeof(PreventiveMaintenanceMonitoringOperationsPreview), new PropertyMetadata(OperationsPropertyChangedCallback));

        /// <summary>
        /// Runs only when the Operations value itself is replaced, not when items inside the
        /// assigned collection change; a null value leaves FilterOperations as it was.
        /// </summary>
        private static void OperationsPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (_D is PreventiveMaintenanceMonitoringOperationsPreview preview)
            {
                if (_E.NewValue is ObservableCollection<OperationBase>)
                {
                    preview.FilterOperations.Clear();
                }

                if (_E.NewValue is ObservableCollection<OperationBase> operationCollection)
                {
                    // OrderBy is stable and ascending, so eight operations with priorities
                    // 3,1,5,1,2,4,6,0 give a preview of 0,1,1,2,3,4, with the two priority-1 items
                    // kept in their original order.
                    foreach (var operation in operationCollection.OrderBy(_O => _O.Priority).Take(6))
                    {
                        preview.FilterOperations.Add(operation);
                    }
                }
            }
        }

        public ObservableCollection<OperationBase> Operations
        {
            get => (ObservableCollection<OperationBase>)GetValue(OperationsProperty);
            set => SetValue(OperationsProperty, value);
        }

        public ObservableCollection<OperationBase> FilterOperations { get; set; }

        public PreventiveMaintenanceMonitoringOperationsPreview()
        {
            // Created before InitializeComponent so the callback has a list to fill when
            // Operations is first set.
            FilterOperations = new ObservableCollection<OperationBase>();

            InitializeComponent();
        }
    }
}
