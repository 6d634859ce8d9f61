/*
 * A WPF control for picking a machine in the catalog import window. It binds to itself, exposes
 * the document and main view model for its XAML, and passes each selection on to the owning
 * window. It also supplies a filter for the machine list, and its Close and Back buttons hand
 * control back to that window.
 */
using JetBrains.Annotations;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Commands;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views {
	/// <summary>
	///     Interaction logic for ImportCatalogMachineSelectionView.xaml
	/// </summary>
	public partial class ImportCatalogMachineSelectionView : UserControl,
		INotifyPropertyChanged {
		private TRIMachine _SelectedMachine;
		private ImportCatalogWindow MainWindow;
		private ProgramDocumentBase _Document;
		private MainViewModel _MainViewModel;
		/// <summary>
		/// MainWindow is assigned before InitializeComponent because the SelectedMachine setter
		/// dereferences it, so any selection pushed by a binding during initialization needs it
		/// already set.
		/// </summary>
		public ImportCatalogMachineSelectionView( [NotNull] MainViewModel _MainViewModel, [NotNull] ProgramDocumentBase _Document, ImportCatalogWindow _MainWindow ) {
			this.DataContext = this;
			this.Document = _Document;
			this.MainViewModel = _MainViewModel;
			MainWindow = _MainWindow;
			InitializeComponent();
		}

		public ProgramDocumentBase Document {
			get { return _Document; }
			set {
				_Document = value;
				OnPropertyChanged();
			}
		}

		public MainViewModel MainViewModel {
			get { return _MainViewModel; }
			set {
				_MainViewModel = value;
				OnPropertyChanged();
			}
		}

		public TRIMachine SelectedMachine {
			get { return _SelectedMachine; }
			set {
				_SelectedMachine = value;
				// The window keeps its own copy of the choice, so the next import step can read it
				// from there.
				MainWindow.SelectedMachine = value;
				OnPropertyChanged();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( [System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null ) {
			// The handler is copied to a local so that an unsubscribe between the null check and
			// the call cannot leave it null.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(_PropertyName));
		}

		private void ButtonClose_OnClick( object _Sender, RoutedEventArgs _E ) {
			MainWindow.Close();
		}

		public FilterEventHandler MachineFilter {
			get {
				// Each read of this property builds a new delegate. An item is accepted only if it
				// is a TRIMachine that is neither NotAvailable nor Removed and whose first backend
				// of exactly type TISISMachineBackend reports SupportsCommands.
				return new FilterEventHandler(
					(_Sender, _E) => {
						var _View = (_E.Item as TRIMachine);
						if (_View == null) {
							_E.Accepted = false;
							return;
						}
						if (_View.Status == TRIMachineState.NotAvailable) {
							_E.Accepted = false;
							return;
						}
						if (_View.Status == TRIMachineState.Removed) {
							_E.Accepted = false;
							return;
						}
						// The exact type comparison means a machine whose only backend is a
						// subclass of TISISMachineBackend is rejected here.
						if (0 == _View.MachineBackends.Count(_Backend => _Backend.GetType() == typeof(TISISMachineBackend))) {
							_E.Accepted = false;
							return;
						}
						if (_View.MachineBackends.FirstOrDefault(_Backend => _Backend.GetType() == typeof(TISISMachineBackend)) is TISISMachineBackend _TisisBackend) {
							if (!_TisisBackend.Information.SupportsCommands) {
								_E.Accepted = false;
								return;
							}
						}
						_E.Accepted = true;
					});
			}
		}

		private void ButtonBack_OnClick( object _Sender, RoutedEventArgs _E ) {
			MainWindow.GoBack();
		}
	}
}
