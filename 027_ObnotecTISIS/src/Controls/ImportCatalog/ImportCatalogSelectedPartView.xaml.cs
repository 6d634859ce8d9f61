/*
 * The first step of the catalog import, where the user chooses between importing from a file and
 * importing from a machine. The machine option is shown only while at least one monitored machine
 * matches the document's machine type and is LAN-connected; hybrid and olympic documents both look
 * for hybrid machines. While loaded, the control listens to the monitor collection and to each
 * machine's PropertyChanged. It recomputes VisibleMachineSelection when the set of machines
 * changes or when a machine's IsConnected changes. The handlers attached on Loaded are removed on
 * Unloaded.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
	#region Class  ImportCatalogSelectedPartView
	/// <summary>
	/// Interaction logic for ImportCatalogSelectedPartView.xaml
	/// </summary>
	public partial class ImportCatalogSelectedPartView : UserControl, INotifyPropertyChanged
	{
		#region Attribute(s)

		private ImportCatalogWindow                     m_MainWindow;
		private ProgramDocumentBase                     m_Document;
		/// <summary>
		/// Bound by the view to show or hide the machine choice; it is set only by
		/// RefreshVisibleMachine.
		/// </summary>
		private bool                                    m_VisibleMachineSelection;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Constructor of the ImportCatalogSelectedPartView
		/// </summary>
		/// <param name="_MainWindow">received main window</param>
		/// <param name="_Document">received TISIS document</param>
		public ImportCatalogSelectedPartView(ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document)
		{
			this.DataContext = this;
			m_MainWindow     = _MainWindow;
			m_Document       = _Document;
			// This first computation needs the document, its File.Informations and its
			// MainViewModel to be non-null, or it throws here in the constructor.
			RefreshVisibleMachine();
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Document property
		/// </summary>
		public ProgramDocumentBase Document
		{
			get
			{
				return m_Document;
			}

			set
			{
				m_Document = value;
				this.OnPropertyChanged("Document");
			}
		}

		/// <summary>
		/// VisibleMachineSelection property
		/// </summary>
		public bool VisibleMachineSelection
		{
			get
			{
				return m_VisibleMachineSelection;
			}

			set
			{
				m_VisibleMachineSelection = value;
				this.OnPropertyChanged("VisibleMachineSelection");
			}
		}

		#endregion

		private void ButtonChooseFile_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.ShowChoiceFileView();
		}

		private void ButtonChooseMachine_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.ShowMachineSelectionView();
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.Close();
		}
		#region INotifyPropertyChanged Event
		/// <summary>
		/// Raised when property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raise PropertyChanged event for the asked property
		/// </summary>
		/// <param name="_PropertyName">Property name</param>
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChangedEventHandler lHandler = this.PropertyChanged;
			if (lHandler != null)
				lHandler(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion

		/// <summary>
		/// Attaches the property handler to every machine present when the control loads; machines
		/// added later are handled in MachineMonitorsCollectionChangedEvent.
		/// </summary>
		private void InitializeMachineCollection()
		{
			foreach (TRIMachine machine in Document.MainViewModel.MachineMonitors)
				machine.PropertyChanged += MachinePropertyChangedEvent;
		}

		private void UnInitializeMachineCollection()
		{
			foreach (TRIMachine machine in Document.MainViewModel.MachineMonitors)
				machine.PropertyChanged -= MachinePropertyChangedEvent;
		}

		private void MachinePropertyChangedEvent(object _Sender, PropertyChangedEventArgs _E)
		{
			// Only an IsConnected change causes a recompute; every other property name is ignored.
			if (_E.PropertyName == "IsConnected")
			{
				RefreshVisibleMachine();
			}
		}

		private void RefreshVisibleMachine()
		{
			var machineType = Document.File.Informations.MachineType;

			if (machineType == DNCLib.EnumMachineType.BILLON_CUBE_HYBRID ||
				machineType == DNCLib.EnumMachineType.BILLON_CUBE_OLYMPIC)
			{
				// Example: for an OLYMPIC document the search type becomes BILLON_CUBE_HYBRID, so
				// a LAN-connected hybrid machine makes the option visible.
				machineType = DNCLib.EnumMachineType.BILLON_CUBE_HYBRID;
			}
			// Any returns false for an empty monitor list, which hides the machine choice.
			VisibleMachineSelection = Document.MainViewModel.MachineMonitors.Any(_TRIMach => _TRIMach.CurrentMachineInfos != null && MachineTypeNames.Same(_TRIMach.CurrentMachineInfos.MachineType, machineType) && _TRIMach.IsLANConnected);
		}

		private void ImportCatalogSelectedPartView_OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			// Subscriptions are made in Loaded and removed in Unloaded. A load that follows an
			// unload therefore attaches each handler once again instead of stacking them.
			Document.MainViewModel.MachineMonitors.CollectionChanged += MachineMonitorsCollectionChangedEvent;
			InitializeMachineCollection();
		}

		private void MachineMonitorsCollectionChangedEvent(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _E)
		{
			// Added machines gain the handler and removed ones lose it. A Reset notification
			// carries neither list, so only the recompute below runs.
			if (_E.NewItems != null)
				foreach (var macToAdd in _E.NewItems)
				{
					var mac = (macToAdd as TRIMachine);
					mac.PropertyChanged += MachinePropertyChangedEvent;
				}

			if (_E.OldItems != null)
				foreach (var macToRemove in _E.OldItems)
				{
					var mac = (macToRemove as TRIMachine);
					mac.PropertyChanged -= MachinePropertyChangedEvent;
				}

			// Visibility is recomputed after every collection change, since an added or removed
			// machine can change the result.
			RefreshVisibleMachine();
		}

		private void ImportCatalogSelectedPartView_OnUnloaded(object _Sender, RoutedEventArgs _E)
		{
			Document.MainViewModel.MachineMonitors.CollectionChanged -= MachineMonitorsCollectionChangedEvent;
			// Detaches from the collection and from each machine still in it, so they no longer
			// call back into the unloaded view.
			UnInitializeMachineCollection();
		}
	}
	#endregion
}
