/*
 * A WPF control that shows one catalog document picked for import and is its own DataContext, so
 * its XAML binds straight to Document and VisibleMachineSelection. Its buttons hand every action
 * to the owning ImportCatalogWindow. While loaded, it watches the window's MachineMonitors
 * collection and each machine's PropertyChanged, and recomputes whether any monitored machine
 * matches the previewed document's machine type. Handlers attached on Loaded are detached on
 * Unloaded.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Document;
using Obnotec.DNCLib;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    /// <summary>
    /// Interaction logic for ImportCatalogSelectedPartView.xaml
    /// </summary>
    public partial class ImportCatalogSelectedPartView : UserControl, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Owning window, set once in the constructor; every handler and
        /// UpdateVisibleMachineSelection dereference it, so it must not be null.
        /// </summary>
        private ImportCatalogWindow mMainWindow;

        /// <summary>
        /// Catalog item selected.
        /// </summary>
        public ProgramDocumentBase Document
        {
            get
            {
                return mDocument;
            }
            set
            {
                mDocument = value;
				// The event name comes from Strings.Document_Property, so bindings refresh only if
				// that string equals "Document".
				OnPropertyChanged( Strings.Document_Property );
			}
        }
        private ProgramDocumentBase mDocument;

        /// <summary>
        /// Indicate if the current machine selection block should be visible.
        /// </summary>
        public bool VisibleMachineSelection
        {
            get
            {
                return mVisibleMachineSelection;
            }
            set
            {
                mVisibleMachineSelection = value;
                OnPropertyChanged(nameof( VisibleMachineSelection));
            }
        }

        /// <summary>
        /// Field for <see cref="VisibleMachineSelection"/>.
        /// </summary>
        private bool mVisibleMachineSelection;

        /// <summary>
        /// Event used to catch data changes in fields.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;		
		#endregion Properties

		#region Callbacks

		#region Local events

		private void ButtonChooseFile_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// The file choice, the machine choice and closing the preview are all handled by the
			// window; this control only forwards the clicks.
			mMainWindow.ButtonDragAndDrop();
		}

		private void ButtonChooseMachine_OnClick( object _Sender, RoutedEventArgs _E )
		{
			mMainWindow.ChooseMachine();
		}

		private void ButtonClose_OnClick( object _Sender, RoutedEventArgs _E )
		{
			mMainWindow.ClosePreviewSelectPart();
		}
		#endregion Local events

		#region Observers callbacks

		/// <summary>
		/// Used by observers,
		/// Example : OnPropertyChanged("Person");
		/// </summary>
		/// <param name="_PropertyName">Name of the property thrown.</param>
		protected virtual void OnPropertyChanged( [System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null )
		{
			PropertyChangedEventHandler lPropertyChangedHandler = PropertyChanged;
			// Copying the delegate to a local first means a handler that unsubscribes between the
			// null check and the call cannot cause a null invocation.
			if ( lPropertyChangedHandler != null )
				lPropertyChangedHandler( this, new PropertyChangedEventArgs( _PropertyName ) );
		}

        /// <summary>
        /// Register events machine change
        /// </summary>
        private void RegisterMachineMonitorEvents()
        {
            // Covers only the machines present at load time; machines added later are hooked by
            // MachineMonitorsCollectionChangedEvent.
            foreach (TRIMachine lItem in mMainWindow.MachineMonitors)
            {
                lItem.PropertyChanged += MachinePropertyChangedEvent;
            }
        }

        /// <summary>
        /// Unregister event machine status
        /// </summary>
        private void UnregisterMachineMonitorEvents()
        {
            foreach (TRIMachine lItem in mMainWindow.MachineMonitors)
            {
                lItem.PropertyChanged -= MachinePropertyChangedEvent;
            }
        }

        /// <summary>
        /// Event triggered when a machine change
        /// </summary>
        private void MachinePropertyChangedEvent(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only MachineStatus changes trigger a recompute; all other machine property changes
            // are ignored.
            if(_E.PropertyName == nameof(TRIMachine.MachineStatus))
                UpdateVisibleMachineSelection();
        }

        /// <summary>
        /// Update the visibility of the machine selection block.
        /// </summary>
        private void UpdateVisibleMachineSelection()
        {
            //Define if one of the machine is the same as the current preview machine type.
            EnumMachineType lMachineType = mMainWindow.ImportCatalogWindowView.CurrentPreviewItem.Document.MachineType;
            
            // ST40 and SOFT40 documents are matched as ST38, so an ST40 preview shows machine
            // selection when an ST38 machine is monitored.
            if (lMachineType == EnumMachineType.EMT_ST40 || lMachineType == EnumMachineType.EMT_SOFT40)
                lMachineType = EnumMachineType.EMT_ST38;

            // Null monitors are skipped, and an empty collection gives false, which hides the
            // block.
            VisibleMachineSelection = mMainWindow.MachineMonitors.Any((_Monitor => _Monitor != null && _Monitor.MachineType == lMachineType));
        }

        private void ImportCatalogSelectedPartView_OnLoaded( object _Sender, RoutedEventArgs _E )
        {
            // Subscribing to the collection and hooking the existing items together keeps every
            // machine, old or new, attached exactly once.
            mMainWindow.MachineMonitors.CollectionChanged += MachineMonitorsCollectionChangedEvent;
           RegisterMachineMonitorEvents();
        }

        /// <summary>
        /// An Add fills NewItems, a Remove fills OldItems and a Replace fills both; on a Reset both
        /// are null, so no per-machine handlers change, but visibility is still recomputed.
        /// </summary>
        private void MachineMonitorsCollectionChangedEvent( object _Sender, NotifyCollectionChangedEventArgs _E )
        {
            if ( _E.NewItems != null )
            {
                foreach ( object lItem in _E.NewItems )
                {
                    if ( lItem is TRIMachine lMachine )
                        lMachine.PropertyChanged += MachinePropertyChangedEvent;
                }
            }

            if ( _E.OldItems != null )
            {
                foreach ( object lItem in _E.OldItems )
                {
                    if ( lItem is TRIMachine lMachine )
                        lMachine.PropertyChanged -= MachinePropertyChangedEvent;
                }
            }

            UpdateVisibleMachineSelection();
        }

		private void ImportCatalogSelectedPartView_OnUnloaded( object _Sender, RoutedEventArgs _E )
		{
            // Detaching both the collection handler and the machine handlers stops the window's
            // machines from calling into this control after it leaves the tree.
            mMainWindow.MachineMonitors.CollectionChanged -= MachineMonitorsCollectionChangedEvent;
            UnregisterMachineMonitorEvents();
		}

		#endregion Observers callbacks

		#endregion Callbacks

		#region Construtor
		/// <summary>
		/// Initialize the control view.
		/// </summary>
		public ImportCatalogSelectedPartView( ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document)
        {
            // Bindings in the XAML resolve against this control's own properties.
            DataContext = this;
            mMainWindow = _MainWindow;
			// The field is written directly, so no change notice is raised; bindings are not
			// created until InitializeComponent.
			mDocument = _Document;

            // The visibility is computed before InitializeComponent, so the first binding read
            // already sees the correct value.
            UpdateVisibleMachineSelection();
            InitializeComponent();
        }
		#endregion Construtor
	}
}
