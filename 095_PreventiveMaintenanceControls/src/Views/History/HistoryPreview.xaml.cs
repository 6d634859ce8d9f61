/*
 * Shows a maintenance operation's history as a list in a WPF user control. Setting the Operation
 * dependency property raises a callback that fills the HistoryEntries collection from the
 * operation's history entries, skipping empty ones. The collection is created once in the
 * constructor and only its contents change afterwards, so anything bound to it is updated through
 * collection-change notifications.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;


namespace PreventiveMaintenance.Controls.Views.History
{
    /// <summary>
    /// Interaction logic for HistoryPreview.xaml
    /// </summary>
    public partial class HistoryPreview : UserControl
    {
        public HistoryPreview() {
			HistoryEntries = new ObservableCollection<SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History.HistoryEntry>();
			InitializeComponent();
        }

        /// <summary>
        /// The default is null, and the callback runs whenever the effective value changes, whether
        /// it is set directly or through a binding.
        /// </summary>
        public static readonly DependencyProperty OperationProperty = DependencyProperty.Register(
            "Operation", typeof (OperationBase), typeof (HistoryPreview),
            new PropertyMetadata(null, new PropertyChangedCallback(OperationPropertyChangedCallback)));

        /// <summary>
        /// Runs on each change of Operation: drops the previous entries, then lists only the
        /// non-empty entries of the new operation's history.
        /// </summary>
        private static void OperationPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E) {
            HistoryPreview preview = _D as HistoryPreview;

            if (preview == null) {
                return;
            }

            // A null old value means nothing was listed yet. Setting Operation back to null clears
            // the list and leaves it empty.
            if (_E.OldValue is OperationBase) {
                preview.HistoryEntries.Clear();
            }

            OperationBase operation = _E.NewValue as OperationBase;

            if (operation != null) {
                // The operation's History must not be null here.
                foreach (
                    SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History.HistoryEntry historyEntry
                    in
                    operation.History.Entries) {
                    if (historyEntry.IsEmpty() == false) {
                        preview.HistoryEntries.Add(historyEntry);
                    }
                }
            }
        }

        
        public OperationBase Operation {
            get { return (OperationBase)GetValue(OperationProperty); }
            set { SetValue(OperationProperty, value); }
        }

		/// <summary>
		/// The setter raises no change notification, so assigning a new collection would leave
		/// existing bindings on the old one.
		/// </summary>
		public ObservableCollection<SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History.HistoryEntry> HistoryEntries { get; set; }
	}
}
