using System;
using System.Collections.ObjectModel;
using JetBrains.Annotations;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Obnotec.TISIS.Controls.ImportCatalog;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.Tools;
using TISIS.Common;

namespace Obnotec.TISIS.Controls.Ribbon
{
    /// <summary>
    ///   Eine Interaktionslogik für ToolsTabItem.xaml
    /// </summary>
    public partial class ToolsTabItem : TabItem, INotifyPropertyChanged, IDisposable
    {
        #region Static fields and constants

        /// <summary>
        /// Stores the reference to the <see cref="ProgramDocumentBase"/> that is active in the customer workspace.
        /// This property is only set, when the currently active document is a <see cref="ProgramDocumentBase"/>.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register(
                nameof(Document), typeof(ProgramDocumentBase), typeof(ToolsTabItem),
                new FrameworkPropertyMetadata(
                    default(ProgramDocumentBase), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));

        /// <summary>
        /// The property containing the reference to the <see cref="MainViewModel"/>.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register(
                nameof(MainViewModel), typeof(MainViewModel), typeof(ToolsTabItem),
                new FrameworkPropertyMetadata(
                    default(MainViewModel), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Stores a reference to the view that displays the tools in the machine.
        /// </summary>
        public static readonly DependencyProperty ToolsMainViewProperty =
            DependencyProperty.Register(
                nameof(ToolsMainView), typeof(ToolsMainView), typeof(ToolsTabItem),
                new FrameworkPropertyMetadata(default(ToolsMainView)));

        #endregion Static fields and constants

        #region Instance fields

        private bool addToolEnabled;

        /// <summary>
        /// Flag that indicates, whether the 'Add tool' button is enabled for the current state.
        /// </summary>
        public bool AddToolEnabled
        {
            get { return addToolEnabled; }
            set
            {
                // The value is stored and the change raised even when it is equal to the old one,
                // so bindings are refreshed on every assignment.
                addToolEnabled = value;
                OnPropertyChanged();
            }
        }

        #endregion Instance fields

        #region Construction and disposal

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsTabItem"/> class.
        /// </summary>
        public ToolsTabItem()
        {
            InitializeComponent();
            // The handler is attached to a static event, so the event source holds this tab alive
            // until Dispose removes the handler again; every constructed tab must be disposed for
            // that reason.
            Right.UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;
        }

        #endregion Construction and disposal

        #region Methods

        /// <summary>
        /// Performs all necessary tasks to create a new tool with respect to the {#x2201} from the actually selected article.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void ButtonAddArticle_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The add, expand, collapse and sort handlers all require ToolsMainView to be set;
            // while it is null a click ends in a NullReferenceException.
            ToolsMainView.AddArticle();
        }

        /// <summary>
        /// Performs all tasks to add a tool catalog from an EXCEL sheet or open one.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void ButtonAddToolCatalog_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The option is named NOT_ALLOW_IMPORT_TOOLCATALOG, yet the import is refused when
            // that option is not granted, so granting this option is what permits the import.
            if (!Right.UserRightsManager.SingleInstance.IsCommandGranted(Right.EnumApplicationOption.NOT_ALLOW_IMPORT_TOOLCATALOG))
            {
                // The dialog result is not read; the user can only acknowledge the message, and
                // the method returns without opening any window.
                bool dialogResult = PopupDialogManager.SingleInstance.ShowDialog(Workspace.This.ActiveDocument, Workspace.MainWindow,
                                                                                  "The import of tool catalogs is not permitted.",
                                                                                  "", "", DialogMode.Ok);
                return;
            }

            // The catalog window is placed 300 device-independent pixels left of the right edge of
            // the work area, e.g. at 1620 on a 1920 wide work area.
            var readCatalog = new ImportCatalogWindow(Document)
                              {
                                  Left = SystemParameters.WorkArea.Width - 300,
                                  // Set the main window as a host to its child window
                                  // @see Source: https://msdn.microsoft.com/de-de/library/system.windows.window.owner(v=vs.110).aspx
                                  Owner = Application.Current.MainWindow
                              };

            // Only the properties added here are passed to the catalog window as its tool property
            // filter; the filter must be set before Initialize is called.
            ObservableCollection<string> toolsPropertyFilter = new ObservableCollection<string>();


            toolsPropertyFilter.Add(nameof(EnumToolViewProperty.TOOL_NUMBER));
            toolsPropertyFilter.Add(nameof(EnumToolViewProperty.OFFSET_TIP));

            // TISIS - 660
            toolsPropertyFilter.Add(nameof(EnumToolViewProperty.CUTTING_EDGE));

            toolsPropertyFilter.Add(nameof(EnumToolViewProperty.PRESETTING_CODE));

            readCatalog.ToolsPropertyFilter = toolsPropertyFilter;
            // The document receives the main view model of the tab that hosts its tools view
            // before the window is initialized, so Initialize and the import can reach it through
            // the document.
            Document.MainViewModel = Document.ToolsMainView.This<ToolsTabItem>().MainViewModel;
            // Initialize runs after the filter and the view model are assigned, since both are set
            // on objects it receives.
            readCatalog.Initialize();
            // ShowDialog blocks until the catalog window is closed; the owner set above keeps it
            // in front of the main window.
            readCatalog.ShowDialog();
        }

        /// <summary>
        /// Adds a new tool to the selected article.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void ButtonAddTool_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolsMainView.AddTool();
        }

        /// <summary>
        /// Collapses all articles.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void CollapseAllArticles_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolsMainView.CollapseAllArticles();
        }

        /// <summary>
        /// Expands all articles.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void ExpandAllArticles_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolsMainView.ExpandAllArticles();
        }

        /// <summary>
        /// Sorts the list of articles by the article number.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void SortByArticleNumber_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolsMainView.SortByArticleNumber();
        }

        /// <summary>
        /// Sorts the list of articles by the position of the article in the machine.
        /// </summary>
        /// <param name="_Sender">The sender of this event.</param>
        /// <param name="_E">Additional event arguments.</param>
        private void SortByArticlePosition_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ((ToolsMainView)Document.ConfigurationView).SortByArticlePosition();
        }

        /// <summary>
        /// Installs the TSPK
        /// </summary>
        /// <param name="_Sender">The sender of this event</param>
        /// <param name="_E">Additional <see cref="RoutedEventArgs"/></param>
        private void InstallTSPK_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // As with the catalog import, the install is refused when the NOT_ALLOW_TSPK_INSTALL
            // option is not granted; granting it is what permits the install.
            if (!Right.UserRightsManager.SingleInstance.IsCommandGranted(Right.EnumApplicationOption.NOT_ALLOW_TSPK_INSTALL))
            {
                bool dialogResult = PopupDialogManager.SingleInstance.ShowDialog(Workspace.This.ActiveDocument, Workspace.MainWindow,
                                                                                  "The installation of TSPK files is not permitted.",
                                                                                  "", "", DialogMode.Ok);
                return;
            }

            var openFileDialog = new OpenFileDialog
                                 {
                                     Title = "Selected TSPK File"
                                 };

            // ShowDialog returns a nullable bool; only an explicit true means a file was chosen,
            // while false or null leave the installation untouched.
            bool? selectedFile = openFileDialog.ShowDialog();

            if (selectedFile != null && selectedFile.Value)
            {
                // The chosen path is passed as it stands; a file that has disappeared or is
                // unreadable is left for InstallTspk to handle.
                MainViewModel.InstallTspk(openFileDialog.FileName);
            }
        }

        #region Dependency properties

        /// <summary>
        /// Provides access to the ProgramDocument interface, which holds a reference to the TISIS article and tool data.
        /// The purpose of this property is to hide the complexity, caused by the property name that depends on the parent object.
        /// In other words: WPF wants DataContext=(ArticleConfigurationFileDocument)Document, not Document="..."
        /// This wrapper will do the work, so all elements inside the ToolsView can use us like this: DataContext=(ProgramDocument)Document.
        /// </summary>
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        /// <summary>
        /// Provides access to view model of the program's main view.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        /// <summary>
        /// Provides access to the presenter of the tool data along with the changes.
        /// </summary>
        public ToolsMainView ToolsMainView
        {
            get { return (ToolsMainView)GetValue(ToolsMainViewProperty); }
            set { SetValue(ToolsMainViewProperty, value); }
        }

        #endregion Dependency properties

        #endregion Methods

        #region INotifyPropertyChanged

        /// <summary>This event will be fired upon any changes on a property of this specific class instance.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises event <see cref="PropertyChanged"/>, when a property has changed.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler list is read once by the null-conditional call, so the event is raised
            // only when at least one listener is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion INotifyPropertyChanged

        #region IDisposable

        /// <summary>
        /// Performs all tasks to dispose this class properly.
        /// </summary>
        public void Dispose()
        {
            // Mirrors the subscription made in the constructor; without it the static
            // RightsChanged event keeps a reference to this tab and keeps calling its handler
            // after the tab is gone.
            Right.UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
        }

        #endregion IDisposable
    }
}
