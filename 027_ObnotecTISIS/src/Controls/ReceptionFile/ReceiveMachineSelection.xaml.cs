/*
 * A WPF user control for picking the machine that will receive files. It acts as its own data
 * context and exposes the view model and the selected machine for binding, raising PropertyChanged
 * when either is set. Setting the selected machine also passes it on to the owning reception
 * window. Its filter handler shows only machines whose model type is not excluded and is supported
 * for reception, and which are connected to the service.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Singletons;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ReceptionFile
{
	public partial class ReceiveMachineSelection : UserControl, INotifyPropertyChanged
	{
		private MainViewModel _mainViewModel;

		private TRIMachine _selectedMachine;
		private ReceptionProgramWindow _mainWindow;

		public ReceiveMachineSelection(MainViewModel _MainViewModel, ReceptionProgramWindow _MainWindow)
		{
			base.DataContext = this;
			// Store the window before InitializeComponent, because the SelectedMachine setter
			// calls into it.
			_mainWindow =_MainWindow;
			MainViewModel = _MainViewModel;
			InitializeComponent();
		}

		public MainViewModel MainViewModel
		{
			get
			{
				return _mainViewModel;
			}
			set
			{
				_mainViewModel = value;
				OnPropertyChanged(StringResources.ReadInternedString(7851));
			}
		}

		public TRIMachine SelectedMachine
		{
			get
			{
				return _selectedMachine;
			}
			set
			{
				_selectedMachine = value;
				// Every assignment, null included, reaches the window before change notification.
				_mainWindow.SetSelectedMachine(value);
				OnPropertyChanged(StringResources.ReadInternedString(26731));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
			// With no subscribers the handler is null and nothing is raised.
			propertyChangedEventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			_mainWindow.Close();
		}

		private bool IsMachineSupported(TRIMachine _Machine)
		{
			// A machine with null model info counts as unsupported.
			bool result = false;
			MachineModelInfo machineModelInfo = _Machine.MachineModelInfo;
			if (machineModelInfo != null)
			{
				if (!MachineTypeHelper.IsExcludedFromReception(machineModelInfo.MachineType))
				{
					result = MachineTypeHelper.IsReceptionSupported(machineModelInfo.MachineType);
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Each read creates a new delegate instance.
		/// </summary>
		public FilterEventHandler MachineFilter => new FilterEventHandler(FilterMachine);

		private void FilterMachine(object _Sender, FilterEventArgs _E)
		{
			TRIMachine machine = (TRIMachine)_E.Item;
			if (IsMachineSupported(machine))
			{
				if (machine.IsMachineConnectedToService)
				{
					_E.Accepted = true;
					return;
				}
			}
			// Anything unsupported or not connected to the service is hidden.
			_E.Accepted = false;
		}
	}
}
