/*
 * Code-behind for the work orders view; it exposes the WorkOrders dependency property so a parent
 * can bind the collection of work orders the view should display.
 */
using System.Collections.ObjectModel;
using System.Windows;
using TISIS.i40.Model;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    ///     <para>
    ///         Interaction logic for WorkOrdersView.xaml
    ///     </para>
    /// </summary>
    public partial class WorkOrdersView
    {
        #region Constructors

        public WorkOrdersView()
        {
            InitializeComponent();
        }
        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty WorkOrdersProperty =
            DependencyProperty.Register("WorkOrders", typeof(ObservableCollection<WorkOrder>), typeof(WorkOrdersView), new FrameworkPropertyMetadata(OnWorkOrdersPropertyChanged));

        #endregion

        #region Methods

        private static void OnWorkOrdersPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Bindings and styles set the value through SetValue directly and skip this wrapper, so
        /// code placed here would not run for them; the registered change callback is the place to
        /// react to new values.
        /// </summary>
        public ObservableCollection<WorkOrder> WorkOrders
        {
            get { return (ObservableCollection<WorkOrder>)GetValue(WorkOrdersProperty); }
            set { SetValue(WorkOrdersProperty, value); }
        }
        #endregion
    }
}
