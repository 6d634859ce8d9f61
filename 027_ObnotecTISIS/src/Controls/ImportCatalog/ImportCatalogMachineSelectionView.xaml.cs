/*
 * A WPF step that lets the user pick the machine a tool catalog is imported from, with the control
 * as its own binding source. The list is narrowed by FilterMachine. When the document has a file,
 * only connected machines whose type matches the file's machine type are kept, and hybrid and
 * olympic documents both ask for a hybrid machine. Without a file, only LAN-connected
 * specific-type machines are kept. A choice is pushed to the owning window, and the buttons either
 * close that window or send it back to the part selection step.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;


namespace Obnotec.TISIS.Controls.ImportCatalog
{
	#region Class ImportCatalogMachineSelectionView
	/// <summary>
	/// Interaction logic for ImportCatalogMachineSelectionView.xaml
	/// </summary>
	public partial class ImportCatalogMachineSelectionView : UserControl, INotifyPropertyChanged
	{
		#region Attribute(s)

		/// <summary>
		/// Mirrors the window's SelectedMachine: the setter writes both, so later steps can read
		/// the choice from the window.
		/// </summary>
		private TRIMachine                          m_SelectedMachine;
		/// <summary>
		/// Owning window, used for navigation and as the receiver of the chosen machine.
		/// </summary>
		private ImportCatalogWindow                 m_MainWindow;
		private Document.ProgramDocumentBase        m_Document;
		private MainViewModel                       m_MainViewModel;

		#endregion

		#region Constructor(s)
		/// <summary>
		/// Constructor of the ImportCatalogMachineSelectionView
		/// </summary>
		/// <param name="_MainViewModel">received main view model</param>
		/// <param name="_Document">received TISIS document</param>
		/// <param name="_MainWindow">received main window</param>
		public ImportCatalogMachineSelectionView(MainViewModel _MainViewModel, Document.ProgramDocumentBase _Document, ImportCatalogWindow _MainWindow)
		{
			// The data context and properties are set before InitializeComponent, so the XAML
			// bindings already find them on their first evaluation.
			this.DataContext      = this;
			this.Document         = _Document;
			this.MainViewModel    = _MainViewModel;
			m_MainWindow          = _MainWindow;
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Document property
		/// </summary>
		public Document.ProgramDocumentBase Document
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

		#endregion

		#region Properties

		/// <summary>
		/// MainViewModel property
		/// </summary>
		public MainViewModel MainViewModel
		{
			get
			{
				return m_MainViewModel;
			}

			set
			{
				m_MainViewModel = value;
				this.OnPropertyChanged("MainViewModel");
			}
		}
		#endregion

		/// <summary>
		/// SelectedMachine property
		/// </summary>
		public TRIMachine SelectedMachine
		{
			get
			{
				return m_SelectedMachine;
			}
			// Writing here also updates the window, which is where the program list step reads the
			// machine from.
			set
			{
				m_SelectedMachine = value;
				m_MainWindow.SelectedMachine = value;
				this.OnPropertyChanged("SelectedMachine");
			}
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
			// The handler is copied to a local first, so that a subscriber leaving between the
			// null check and the call cannot cause a null invocation.
			PropertyChangedEventHandler lHandler = this.PropertyChanged;
			if (lHandler != null)
				lHandler(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.Close();
		}

        #region Machine Filtering
        /// <summary>
        /// Filter handler for the machine list
        /// </summary>
        public FilterEventHandler MachineFilter
        {
            // Each read returns a new delegate wrapping FilterMachine.
            get
            {
                return new FilterEventHandler(FilterMachine);
            }
        }

        private void FilterMachine(object _Sender, FilterEventArgs _E)
        {
            // Every item in the filtered source must be a TRIMachine; any other type makes this
            // cast throw.
            var mach = (TRIMachine) _E.Item;
            // There are three cases. With file information, the type must match and IsConnected is
            // required. With a document but no file, only specific-type machines with
            // IsLANConnected pass. Anything else, including a null Document, is rejected.
            if (Document != null && Document.File != null && Document.File.Informations != null)
            {
                if (mach.CurrentMachineInfos != null)
                {
                    // Example: for an OLYMPIC document, a connected machine counts only if
                    // MachineTypeNames.Same matches its type against BILLON_CUBE_HYBRID, not
                    // against OLYMPIC.
                    if (Document.File.Informations.MachineType == DNCLib.EnumMachineType.BILLON_CUBE_HYBRID ||
                        Document.File.Informations.MachineType == DNCLib.EnumMachineType.BILLON_CUBE_OLYMPIC)
                    {
                        _E.Accepted = MachineTypeNames.Same(mach.CurrentMachineInfos.MachineType, DNCLib.EnumMachineType.BILLON_CUBE_HYBRID) && mach.IsConnected;
                    }
                    else
                    {
                        _E.Accepted = MachineTypeNames.Same(mach.CurrentMachineInfos.MachineType, Document.File.Informations.MachineType) && mach.IsConnected;
                    }
                }
                else
                    _E.Accepted = false;
            }
            else if (Document != null && Document.File == null && mach.CurrentMachineInfos != null &&
                     MachineTypeNames.Same(mach.CurrentMachineInfos.MachineType, DNCLib.EnumMachineType.BILLON_CUBE_SPECIFIC) && mach.IsLANConnected)
                _E.Accepted = true;
            else
                _E.Accepted = false;
        }

        #endregion

        /// <summary>
        /// Back leaves the window's SelectedMachine as it is and returns to part selection.
        /// </summary>
        private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.ShowSelectPartView();
		}
    }
    #endregion
}
