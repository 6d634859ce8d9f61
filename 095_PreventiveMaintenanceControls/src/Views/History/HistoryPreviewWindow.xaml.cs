/*
 * Dialog window that takes an operation and makes itself the DataContext so its XAML can bind to
 * Operation. OK returns true, which closes a window opened with ShowDialog.
 */
using System.Windows;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.History
{
	/// <summary>
	/// Interaction logic for HistoryPreviewWindow.xaml
	/// </summary>
	public partial class HistoryPreviewWindow
	{
        public HistoryPreviewWindow(OperationBase _Operation) {
            Operation = _Operation;
            InitializeComponent();
            DataContext = this;
		}

		public OperationBase	Operation	{ get; set; }

        private void OkButtonOnClick(object _Sender, RoutedEventArgs _E) {
            DialogResult = true;
        }
    }
}
