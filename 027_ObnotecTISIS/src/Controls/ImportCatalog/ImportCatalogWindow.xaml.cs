/*
 * Runs a catalog import as a sequence of step views hosted in one window. The views come from
 * ImportCatalogLogicManager, which is initialized with this window and a mode read from the
 * settings. Each Show method builds the next view and puts it in CurrentStep, where a change
 * notification lets the host display it. Every view gets the document passed to the constructor. A
 * compare view can also be built without being shown, to merge silently. Size changes recompute
 * the height limit given to the program list view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Dialogs;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Controls.ImportCatalog.Logics;
using Obnotec.TISIS.Controls.ImportCatalog.Views;
using Obnotec.TISIS.Controls.ImportCatalog.VirtualKeyboard;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.VirtualKeyboard;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    public partial class ImportCatalogWindow : TISISWindow, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Holds the step view now on display; the Show methods set it.
        /// </summary>
        private UserControl m_CurrentStep;
        private TRIMachine m_SelectedMachine;
        /// <summary>
        /// Holds the document given to the constructor; every step view is built from it.
        /// </summary>
        private ProgramDocumentBase m_OldDocument;
        private ObservableCollection<string> m_FileExtensions;
        private bool m_WithWear;
        /// <summary>
        /// Backs MaxHeightWindow. It starts at 49 and is replaced each time the window is resized.
        /// </summary>
        private double m_DeltaHeight;
        private bool m_KeepUnusedTools;
        private ProgramDocumentBase m_DocumentResult;
        private EnumImportCatalogMode m_Mode;

        #endregion

        #region Constructor

        /// <summary>
        /// Récupère l'ancien ISO
        /// </summary>
        public ImportCatalogWindow(ProgramDocumentBase _Document)
        {
            m_DeltaHeight = 49;
            InitializeComponent();
            // Comes after InitializeComponent, so the logic manager receives a window whose
            // controls already exist. The mode is cast directly from a stored setting value.
            ImportCatalogLogicManager.Initialize(this, (EnumImportCatalogMode)Database.Database.m_SettingList[26]);
            m_OldDocument = _Document;
            this.InitializeForKeyboard(this);
            // A stored value of zero means false and any other value means true; the same applies
            // to KeepUnusedTools below.
            WithWear = Database.Database.m_SettingList[27] != 0;
            KeepUnusedTools = Database.Database.m_SettingList[28] != 0;
        }

        #endregion

        #region Properties

        public UserControl CurrentStep
        {
            get { return m_CurrentStep; }
            set
            {
                m_CurrentStep = value; 
                this.NotifyPropertyChanged(nameof(CurrentStep));
            }
        }

        public double MaxHeightWindow
        {
            get { return m_DeltaHeight; }
            set
            {
                m_DeltaHeight = value;
                this.NotifyPropertyChanged(nameof(this.MaxHeightWindow));
            }
        }

        /// <summary>
        /// Unlike the other options, its setter raises no change notification, so bindings are not
        /// refreshed when code assigns it.
        /// </summary>
        public bool KeepUnusedTools
        {
            get { return m_KeepUnusedTools; }
            set { m_KeepUnusedTools = value; }
        }

        public TRIMachine SelectedMachine
        {
            get { return m_SelectedMachine; }
            set
            {
                m_SelectedMachine = value;
                this.NotifyPropertyChanged(nameof(SelectedMachine));
                // Choosing a machine runs MissingConfigurationMachine; clearing the selection to
                // null only raises the notification.
                if (value != null)
                    MissingConfigurationMachine();
            }
        }

        public ObservableCollection<string> FileExtensions
        {
            get { return m_FileExtensions; }
            set
            {
                m_FileExtensions = value;
                this.NotifyPropertyChanged(nameof(FileExtensions));
            }
        }

        public bool WithWear
        {
            get { return m_WithWear; }
            set
            {
                m_WithWear = value;
                this.NotifyPropertyChanged(nameof(this.WithWear));
            }
        }

        public ProgramDocumentBase DocumentResult
        {
            get { return m_DocumentResult; }
            set { m_DocumentResult = value; }
        }

        /// <summary>
        /// Not assigned in the constructor, so it keeps the enum's default value until set.
        /// </summary>
        public EnumImportCatalogMode Mode
        {
            get { return m_Mode;}
            set
            {
                m_Mode = value;
            }
        }
        #endregion

        #region Public methods

        public void ShowSelectPartView()
        {
            CurrentStep = ImportCatalogLogicManager.ImportCatalogLogicCommon.SelectPartView(this, m_OldDocument);
        }

        public void ShowMachineSelectionView()
        {
            // Preselects the old document's first machine, or passes null when its machine list is
            // empty.
            CurrentStep = ImportCatalogLogicManager.ImportCatalogLogicCommon.MachineSelectionView(m_OldDocument.MachineList.Count > 0 ? 
                m_OldDocument.MachineList[0] : null, m_OldDocument, this);
        }

        public void ShowMachineProgramListView()
        {
            // Passes the current height limit so the program list view can size itself to it.
            CurrentStep = ImportCatalogLogicManager.ImportCatalogLogicCommon.MachineProgramListView(this, m_OldDocument, SelectedMachine, MaxHeightWindow);
        }

        public void ShowCompareView(string _ProgramName)
        {
            // If building the view throws, a warning is shown and the whole window closes instead
            // of staying on the previous step.
            try
            {
                ImportCatalogCompareView _C;
                CurrentStep = _C = ImportCatalogLogicManager.ImportCatalogLogicCommon.CompareView(m_OldDocument, _ProgramName, FileExtensions);
                // CheckForColorRevolver runs once the view has loaded, not while it is being
                // built.
                _C.Loaded += _C.CheckForColorRevolver;
            }
            catch (Exception)
            {
                MessageBoxResult _MessageBoxResult = TISISMessageBox.Show(Localization.Localization.GetString("Srt_WarningLoadingFileMessage"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
            }
        }
        /// <summary>
        /// Same as the overload above, but compares against a document that is already loaded
        /// instead of a program name.
        /// </summary>
        public void ShowCompareView(ProgramDocumentBase _NewDocument)
        {
            try
            {
                ImportCatalogCompareView _C;
                CurrentStep = _C = ImportCatalogLogicManager.ImportCatalogLogicCommon.CompareView(m_OldDocument, _NewDocument, FileExtensions);
                _C.Loaded += _C.CheckForColorRevolver;
            }
            catch (Exception)
            {
                TISISMessageBox.Show(Localization.Localization.GetString("Srt_WarningLoadingFileMessage"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
            }
        }

        /// <summary>
        /// Builds the compare view without putting it in CurrentStep and hands it straight to the
        /// merge logic.
        /// </summary>
        public void SilentMerge( ProgramDocumentBase _NewDocument){
            try
            {
                ImportCatalogCompareView _C = ImportCatalogLogicManager.ImportCatalogLogicCommon.CompareView(m_OldDocument, _NewDocument, FileExtensions);
                _C.Loaded += _C.CheckForColorRevolver;
                ImportCatalogLogicManager.ImportCatalogLogicCommon.SilentMerge(_C);
            }catch(Exception)
            {
                // On failure the warning is shown, but unlike ShowCompareView the window is not
                // closed.
                TISISMessageBox.Show(Localization.Localization.GetString("Srt_WarningLoadingFileMessage"), "", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public void ShowChoiceFileView()
        {
            CurrentStep = ImportCatalogLogicManager.ImportCatalogLogicCommon.ChoiceFileView(this, m_OldDocument);
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name; nothing is raised when no handler
        /// is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void ImportCatalogWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            // F1 opens the virtual keyboard options; other keys are ignored here.
            if (_E.Key == Key.F1)
                this.ShowKeyboardOptionsWindow();
        }

        /// <summary>
        /// With no argument, the window's current Height and Width are used as the previous size.
        /// </summary>
        private void SetMaxHeightWindow(Size _OldWindowSize = default(Size))
        {
            double _OldWindowHeight;
            double _OldWindowWidth;

            // A passed size of 0 by 0 equals default(Size), so it also falls back to the current
            // Height and Width.
            if (_OldWindowSize == default(Size))
            {
                _OldWindowHeight = this.Height;
                _OldWindowWidth = this.Width;
            }
            else
            {
                _OldWindowHeight = _OldWindowSize.Height;
                _OldWindowWidth = _OldWindowSize.Width;
            }

            // The limit is half the space left in the work area beside the previous size. For
            // example, a work area 1040 high and a previous height of 640 give (1040 - 640) / 2 =
            // 200. The width limit is the width of the work area.
            this.MaxHeightWindow = (SystemParameters.WorkArea.Height - _OldWindowHeight) / 2;
            // Only the width limit is set on the window itself; the height limit is kept in
            // MaxHeightWindow.
            this.MaxWidth = SystemParameters.WorkArea.Width;

        }

        private void ImportCatalogWindow_OnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            // Bases each new limit on the size the window had before this change.
            SetMaxHeightWindow(_E.PreviousSize);
        }

        #endregion
    }
}
