/*
 * A WPF page of the import-catalog window that binds to itself to show the selected machine,
 * selected program names and file extensions, and hands its navigation buttons to the owning
 * window. The main work is importing all catalogs. After a Yes answer it suspends the tools
 * notifier and imports programs through tool article synchronizers. It then refills each catalog's
 * articles from the synchronizers whose reference number matches, refreshes the catalog view,
 * resumes notifications and closes the window. On any exception the notifier is resumed only if it
 * had been suspended, an error box is shown and the window steps back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    /// <summary>
    /// Interaction logic for ImportCatalogProgramListView.xaml
    /// </summary>
    public partial class ImportCatalogProgramListView : UserControl, INotifyPropertyChanged
    {
        private TRIMachine _selectedMachine;
        private ObservableCollection<string> _selectedProgramNames;
        private ImportCatalogWindow _mainWindow;
        private readonly ProgramDocumentBase _document;
        private ObservableCollection<string> _fileExtensions;

        public ImportCatalogProgramListView(ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document,
            TRIMachine _SelectedMachine, IEnumerable<string> _FileExtensions)
        {
            // The DataContext and all properties are set before InitializeComponent, so the XAML
            // bindings read the final values when they are created.
            DataContext = this;

            _mainWindow = _MainWindow;

            SelectedMachine = _SelectedMachine;

            SelectedProgramNames = new ObservableCollection<string>();

            // The given sequence is copied into a new collection, so later edits here do not touch
            // the caller's sequence.
            FileExtensions = new ObservableCollection<string>(_FileExtensions);

            _document = _Document;

            InitializeComponent();
        }

        public TRIMachine SelectedMachine
        {
            get => _selectedMachine;
            set
            {
                _selectedMachine = value;

                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> SelectedProgramNames
        {
            get => _selectedProgramNames;
            set
            {
                _selectedProgramNames = value;

                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> FileExtensions 
        {
            get => _fileExtensions;
            set
            {
                _fileExtensions = value;

                OnPropertyChanged();
            }
        }

        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            _mainWindow.Close();
        }

        private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The import-all handler reads Tag as the IPrincipal for repository rights, so
            // clearing it here drops that principal before going back.
            _mainWindow.Tag = null;

            _mainWindow.Back();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;

            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void ButtonImportCatalog_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // SelectedMachine must be set here, because it is dereferenced without a check.
            _mainWindow.OpenWizardImportCatalog(SelectedMachine.GetTool(1));
        }

        private void ButtonImportAllCatalog_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // This flag lets the catch resume the notifier only after Suspend has actually run, so
            // an early failure never triggers an unmatched Resume.
            bool notifierSuspended = false;

            try
            {
                MessageBoxResult shouldAccept = MessageBox.Show(Properties.Resources.TISIS_Msg_ImportAllCatalog, "",
                    MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (shouldAccept == MessageBoxResult.Yes)
                {
                    // Notifications stay suspended while catalogs are rebuilt, so observers do not
                    // react to each partial change. If anything throws, the catch resumes them.
                    _document.ToolsManager.Notifier.Suspend();

                    notifierSuspended = true;

                    // The same collection is passed to the import below and read again afterwards,
                    // so the catalog loop sees what the import left in it.
                    ObservableCollection<ToolArticleSynchronizer> toolSynchronizers = ToolArticleSynchronizer.SetToolArticleSynchronizer();

                    ObservableCollection<ToolSystemDisplay> toolSystems = ToolSystemDisplay.ConvertFromTool(_document.ToolSystemsManager.ToolSystems);

                    _document.ImportProgramToCatalog(
                        _document.GetRepository(_mainWindow.Tag as IPrincipal, UserRightEnumeration.ToolRead), toolSynchronizers, toolSystems,
                        EnumImportCatalogMode.ImportCatalog, true);

                    foreach (ToolCatalog catalog in _document.ToolsManager.Catalogs)
                    {
                        // Every catalog's articles are replaced, so a catalog with no matching
                        // synchronizer ends up empty.
                        catalog.Articles = new ObservableCollection<ToolArticle>();

                        IEnumerable<ToolArticleSynchronizer> toolArticleSynchronizers = toolSynchronizers.Where(_ToolArticleSynchronizer =>
                            _ToolArticleSynchronizer.ReferenceNumber == catalog.ReferenceNumber);

                        foreach (ToolArticleSynchronizer synchronizer in toolArticleSynchronizers)
                        {
                            // An ArticleNumber synchronizer with a non-null article adds it and
                            // skips to the next one. With a null article it falls through, fails
                            // the DesignationClient test and adds nothing.
                            if (synchronizer.ReferenceType == EnumReferenceType.ArticleNumber)
                            {
                                if (synchronizer.ArticleNumber != null)
                                {
                                    catalog.Articles.Add(synchronizer.ArticleNumber);

                                    continue;
                                }
                            }

                            if (synchronizer.ReferenceType == EnumReferenceType.DesignationClient)
                            {
                                if (synchronizer.ClientDesignation != null)
                                {
                                    // With folding geometry off, every geometry of the client
                                    // designation's tools loses its FoldingGeometry before the
                                    // designation is added, changing those shared objects.
                                    if (!_mainWindow.IsFoldingGeometry)
                                    {
                                        foreach (Tool tool in synchronizer.ClientDesignation.Tools)
                                        {
                                            foreach (Geometry geometry in tool.Geometries)
                                            {
                                                geometry.FoldingGeometry = null;
                                            }
                                        }
                                    }

                                    catalog.Articles.Add(synchronizer.ClientDesignation);
                                }
                            }
                        }
                    }

                    // The view is refreshed once all catalogs are rebuilt and before notifications
                    // resume.
                    _document.CatalogView.Refresh();

                    _document.ToolsManager.Notifier.Resume();

                    // The flag is cleared before Close, so an exception from Close does not make
                    // the catch resume a second time.
                    notifierSuspended = false;

                    _mainWindow.Close();
                }
            }
            catch (Exception)
            {
                if (notifierSuspended)
                {
                    _document.ToolsManager.Notifier.Resume();
                }

                MessageBox.Show(Properties.Resources.TISIS_Msg_ImportFileFailed, "",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                // On failure the window returns to the previous step instead of closing.
                _mainWindow.Back();
            }
        }

        private void ProgramListView_OnMachineOffException(object _Sender, RoutedEventArgs _E)
        {
            // The machine-off event from the program list returns the window to the previous step.
            _mainWindow.Back();
        }
    }
}
