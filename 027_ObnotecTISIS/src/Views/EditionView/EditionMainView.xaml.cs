/*
 * A WPF user control that hosts an ISO program editor and a set of flyouts: an operation library,
 * an ISO help panel and a calculation loading view. The constructor reads settings through
 * ResourceReader, builds the XAML tree and makes the control its own DataContext. It then wires
 * the editor's events, fills a FlyoutsControl, and subscribes to rights changes and to Loaded.
 * When the editor's program tabs change, the handler brings Document.ProgramViewModels in line
 * with the editor's program-to-editors map and may refresh a PTO document with the current
 * program.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using ISOTextEditor;
using ISOTextEditor.Events;
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Singletons;
using LanbeNor.Client;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Controls.AdvancedGantt.Components;
using Obnotec.TISIS.Controls.AdvancedGantt.Execution;
using Obnotec.TISIS.Controls.ErrorPopup;
using Obnotec.TISIS.Controls.Library;
using Obnotec.TISIS.Controls.Loading;
using Obnotec.TISIS.Controls.ProgramingError;
using Obnotec.TISIS.Controls.Search;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Dryrun;
using Obnotec.TISIS.Dryrun.Controls;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.TISISProcessControl.TemplateTranslator;
using TISIS.Database;
using TISIS.Database.Data;
using TISIS.FeaturesLogger;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    /// The Edition view.
    /// </summary>
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
    {
        #region Fields

        /// <summary>
        /// The view model
        /// </summary>
        private MainViewModel viewModel;

        /// <summary>
        /// The document
        /// </summary>
        private ProgramDocumentBase document;

        #region Bool

        private bool isLoading;

        private bool createComplexOperationsEnabled;

        private bool editComplexOperationsEnabled;

        private bool isEditorReady;

        private bool isSaving;

        private bool isSearchVisible;

        private bool isLibraryOpen;

        private bool isHelpOpen;

        private bool hideCalculationTab;

        private bool isCalculationTabEnabled;

        private bool isGanttVisible;

        private bool isPopupOpen;

        private bool isLibraryLoaded;

        private bool hasPlotAccess;

        private bool isDefaultHeightSet;

        #endregion

        /// <summary>
        /// The menu bar of the edition view
        /// </summary>
        private EditionMenuBar menuBar;

        /// <summary>
        /// The error list of the current program
        /// </summary>
        private ObservableCollection<ProgramingErrorBase> errorList;

        /// <summary>
        /// The find and replace dialog
        /// </summary>
        private FindAndReplaceDialog findAndReplaceDialog;

        /// <summary>
        /// Contains the property changed methods
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Both ids are readonly, so they can only be set in the constructor, where they are read
        /// through ResourceReader before InitializeComponent runs.
        /// </summary>
        private readonly int firstResourceId;
        private readonly int secondResourceId;

        private Operation selectedOperation;

        private OperationPopup operationPopup;

        private DispatcherTimer refreshTimer;

        private OperationLibraryFlyout operationLibraryFlyout;

        private FlyoutsControl flyouts;

        private LibraryItemGroup<LibraryOperation> libraryItemGroup;

        private ISOLightHelpFlyout isoLightHelpFlyout;

        private CalculationLoadingView calculationLoadingView;

        private GanttChart ganttChart;

        private GridLength defaultHeight;

        #endregion

        #region Layout

        internal RowDefinition bottomPaneRow;

        /// <summary>
        /// The constructor subscribes to this editor's events right after InitializeComponent, so
        /// it must already be assigned by then.
        /// </summary>
        internal ISOProgramEditor programEditor;

        internal TabControl bottomPaneTabControl;

        internal TabItem calculationTabItem;

        internal Grid bottomPaneGrid;

        internal TabItem errorTabItem;

        internal Grid errorGrid;

        internal AdvancedProgramingErrorControl programingErrorControl;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the EditionMainView
        /// </summary>
        public EditionMainView()
        {
            // These reads come before InitializeComponent, so the ids hold their values before any
            // XAML-driven code can run.
            firstResourceId = ResourceReader.ReadInt32(5760);
            secondResourceId = ResourceReader.ReadInt32(5764);

            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties, such as
            // DefaultHeight, because the control is its own DataContext.
            DataContext = this;

            //Events call management. Verify if changes have occured in ISO editor.
            programEditor.PropertyChanged += ISOProgramEditor_PropertyChanged;
            // Each editor request is forwarded to a handler on this view; CreateOperationRequest,
            // for example, ends in CreateOperation.
            programEditor.NewComplexOperationRequest += IsoProgramEditorOnNewComplexOperationRequest;
            programEditor.EditComplexOperationRequest += IsoProgramEditorOnEditComplexOperationRequest;
            programEditor.CreateOperationRequest += M_ISOProgramEditor_CreateOperationRequest;
            programEditor.NewAnalyzeRequired += M_ISOProgramEditor_NewAnalyzeRequired;
            programEditor.AllProgramEditorListChanged += M_ISOProgramEditor_OnAllProgramEditorListChanged;

            // Sets up the operation library flyout
            this.flyouts = new FlyoutsControl();
            // The height is built from a double length and an integer cast to GridUnitType, both
            // read through ResourceReader. Going through the property setter raises
            // PropertyChanged, so bound rows pick up the value.
            this.DefaultHeight = new GridLength(ResourceReader.ReadDouble(5768), (GridUnitType)ResourceReader.ReadInt32(5776));
            // ObserveChanges is true for any nonzero value read and false only for zero.
            this.ObserveChanges = ResourceReader.ReadInt32(5780) != 0;
            // Each flyout takes this view in its constructor and is added to the shared
            // FlyoutsControl, so Items holds them in this order: library, help, calculation
            // loading.
            operationLibraryFlyout = new OperationLibraryFlyout(this);
            this.flyouts.Items.Add(this.operationLibraryFlyout);
            isoLightHelpFlyout = new ISOLightHelpFlyout(this);
            this.flyouts.Items.Add(this.isoLightHelpFlyout);
            calculationLoadingView = new CalculationLoadingView(this);
            this.flyouts.Items.Add(this.calculationLoadingView);

            // Each rights change re-evaluates whether the editor allows edition, in
            // UserRightsManagerOnRightsChanged.
            UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;

            // Work that needs the control to be in the visual tree is left to the Loaded handler.
            Loaded += EditionMainView_Loaded;
        }

        #endregion

        #region Properties

        public GridLength DefaultHeight
        {
            get { return this.defaultHeight; }
            set
            {
                this.defaultHeight = value;
                // The name passed must match the property name exactly, or bindings on
                // DefaultHeight will not refresh.
                this.OnPropertyChanged("DefaultHeight");
            }
        }

        #endregion

        /// <summary>
        /// Raised when the ISO editor requests the creation of an operation.
        /// </summary>
        private void M_ISOProgramEditor_CreateOperationRequest(object sender, EventArgs e)
        {
            this.CreateOperation();
        }

        /// <summary>
        /// Raised when the rights are changed
        /// </summary>
        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _EventArgs)
        {
            // Edition is allowed only while the current user holds the right whose id is read
            // through ResourceReader. A revoked right therefore switches editing off on the next
            // rights change.
            programEditor.SetEditionAllowed(UserRightsManager.Current.HasRight((UserRightsEnum)ResourceReader.ReadInt32(5184)));
        }

        /// <summary>
        /// Raised when change has occured in one program tab.
        /// It updates or creates the view model of each program.
        /// </summary>
        private void M_ISOProgramEditor_OnAllProgramEditorListChanged(object sender, ISOProgramEditor.AllProgramEditorListChangedEventArgs _ALlProgramEditorListChangedEventArgs)
        {
            // For each program in the editor's map, an existing view model gets the new editor
            // collection, or a new view model is created. The loop only updates or adds. View
            // models whose program is no longer in the map stay in ProgramViewModels.
            foreach (KeyValuePair<Program, ObservableCollection<ProgramEditor>> _KeyValuePair in programEditor.AllProgramEditors)
            {
                Program l_Program = _KeyValuePair.Key;
                // Programs are matched with ==, and FirstOrDefault takes the first match if
                // several view models share one program.
                ProgramViewModel l_ProgramViewModel = Document.ProgramViewModels.FirstOrDefault(_ProgramViewModel => _ProgramViewModel.Program == l_Program);
                if (l_ProgramViewModel != null)
                {
                    l_ProgramViewModel.ProgramEditors = _KeyValuePair.Value;
                }
                else
                {
                    ProgramViewModel l_NewProgramViewModel = new ProgramViewModel();
                    l_NewProgramViewModel.Program = l_Program;
                    l_NewProgramViewModel.ProgramEditors = _KeyValuePair.Value;
                    Document.ProgramViewModels.Add(l_NewProgramViewModel);
                }
            }

            // Refreshing happens only when the event asks for it, and only for a PTODocument; any
            // other document type leaves after the view models are synced.
            if (_ALlProgramEditorListChangedEventArgs.RefreshDocument)
            {
                PTODocument l_PtoDocument = Document as PTODocument;
                if (l_PtoDocument == null)
                {
                    return;
                }
                // The refresh uses ProgramManager.Instance.CurrentProgram, not each program from
                // the loop, so only the current program is pushed into the document.
                l_PtoDocument.UpdateProgram(ProgramManager.Instance.CurrentProgram);
            }
        }
    }
}
