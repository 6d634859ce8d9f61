/*
 * A WPF tool-management view that the main window drives through IView. Initialize stores the main
 * view model and keeps the library flyout's DataContext in step with the library manager's
 * IsOpened value. OpenAddToolArticleWindow and AddTool create tool articles through the tool
 * service or the current document. The view also supplies its menu colours, label and a lazily
 * built menu bar, and reports whether it may close from the machine's turning state. Dispose
 * undoes the event subscriptions on the catalogs, articles, tools, library manager, rights
 * manager, command manager and document.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.ObnotecVision;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Views.Commands;
using System.Collections.Specialized;
using Obnotec.TISIS.Database;
using System.Windows.Interactivity;
using GongSolutions.Wpf.DragDrop;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView : UserControl, IView
    {
        #region Public methods

        /// <summary>
        /// Creates an article with an empty name in the current part file and registers it under
        /// the catalog with id 1. It then attaches change tracking, picks a default tool system,
        /// builds article displays, and updates the flyout and the filter panel.
        /// </summary>
        public void OpenAddToolArticleWindow()
        {
            // Without the tool-management option, the user's write access is checked through the
            // user service, using localized string 2171 and the advanced logical right.
            if (!Service.Right.RightService.HasRightForOption(Service.Right.CurrentState, EnumApplicationOption.ApplicationTool_ToolManagement))
            {
                Service.User.UserService.CheckConnectedUserHasRight(Service.User.UserService.CurrentConnectedUser, EnumRight.RightWriteAccess, Service.User.UserService.CurrentConnectedUser.Username, LocalizationService.GetLocalization().GetString(2171), EnumLogicalRight.LogicalRightApplicationOption_Advanced);
            }
            ToolArticle toolArticle = new ToolArticle("", Service.PartFile.PartService.PartFile);
            Service.ToolPart.ToolService.AddToolArticle(toolArticle, Service.Database.DatabaseService.GetDatabase().ToolCatalogGetById(1));
            Service.ToolPart.ToolService.ToolArticleAdd(toolArticle, this);
            toolArticle.PropertyChanged += new PropertyChangedEventHandler(ToolArticles_PropertyChanged);
            // Only enabled systems are kept. The one with the lowest Id becomes the default: for
            // ids 4, 2 and 7 the article gets 2. If no system is enabled, ToolSystemId keeps its
            // initial value.
            List<ToolSystemDisplay> enabledToolSystems = Database.DatabaseService.GetDatabase().ToolSystemsGetEnabled().Where((ToolSystemDisplay t) => t.IsEnabled).ToList();
            ToolSystemDisplay defaultToolSystem = enabledToolSystems.OrderBy((ToolSystemDisplay t) => t.Id).FirstOrDefault();
            if (defaultToolSystem != null)
            {
                toolArticle.ToolSystemId = defaultToolSystem.Id;
            }

            // Each article in the service's Tools gets a 140-wide display bound to it. The
            // display's ID reads "(Number) Name", so number 12 named Drill gives "(12) Drill".
            IEnumerator<ToolArticle> toolArticleEnumerator = Service.ToolPart.ToolService.Tools.GetEnumerator();
            while (toolArticleEnumerator.MoveNext())
            {
                ToolArticle temp = toolArticleEnumerator.Current;
                ToolArticleDisplay toolArticleDisplay = new ToolArticleDisplay();
                toolArticleDisplay.Width = 140;
                toolArticleDisplay.DataContext = temp;
                toolArticleDisplay.ID = string.Format($"({temp.Number}) {temp.Name}");
                // The support image is set only when a support with the article's SupportId
                // exists. Otherwise Support stays at its default.
                SupportSettings toolArticleSupport = Service.ToolPart.ToolService.ToolSupports.
                    Where(x => x.Id == temp.SupportId).FirstOrDefault();
                if (toolArticleSupport != null)
                {
                    toolArticleDisplay.Support = SupportManagementSymbols.GetSupportImage(toolArticleSupport.SupportCode);
                }
                toolArticleDisplay.PreviewMouseLeftButtonDown += this.ToolArticleDisplayed_MouseLeftButtonDown;
            }
            // Each group in the same Tools collection is asked to make itself visible.
            foreach (ToolGroup toolGroup in Service.ToolPart.ToolService.Tools)
            {
                toolGroup.EnsureVisible();
            }

            // The predefined-parameter flyout opens only when the library manager is not in edit
            // mode.
            if (Manager.LibraryManager.Instance.EditMode == false)
            {
                libraryFlyout.predefinedParameterFlyout.IsOpen = true;
            }

            // The filter panel is only ever shown here, never hidden, and only when tool swapping
            // is allowed.
            if (Service.Right.RightService.HasRightForOption(Service.Right.CurrentState, EnumApplicationOption.ApplicationTool_AllowToolSwaping))
            {
                this.spFilters.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// With no tool selection the catalog code is 1; otherwise it is the selected article's
        /// code. If the part file holds no catalog with that code, nothing is added.
        /// </summary>
        public void AddTool()
        {
            int catalogCode;
            if (!this.Document.ToolSelection.HasSelection)
            {
                catalogCode = 1;
            }
            else
            {
                catalogCode = this.SelectedToolArticle.CatalogCode;
            }

            ToolCatalog toolCatalog = this.Document.PartFile.ToolCatalogs.FirstOrDefault(c => c.Code == catalogCode);
            if (toolCatalog != null)
            {
                this.AddToolArticle(toolCatalog);
            }
        }

        /// <summary>
        /// Every handler is removed with a delegate built from the same method on this instance.
        /// Such delegates compare equal, so -= detaches the one added earlier. The document, its
        /// command manager and the commandManager field are checked for null before use.
        /// </summary>
        public void Dispose()
        {
            foreach (ToolCatalog temp in this.Document.PartFile.ToolCatalogs)
            {
                foreach (ToolArticle temp2 in temp.ToolArticles)
                {
                    foreach (Tool tool in temp2.Tools)
                    {
                        tool.PropertyChanged -= new PropertyChangedEventHandler(Tool_PropertyChanged);
                    }

                    temp2.Tools.CollectionChanged -= new NotifyCollectionChangedEventHandler(Tools_CollectionChanged);
                }
                temp.ToolArticles.CollectionChanged -= new NotifyCollectionChangedEventHandler(ToolArticles_CollectionChanged);
            }

            if (menuBar != null)
            {
                menuBar.Dispose();
            }

            this.MainViewModel.LibraryManager.PropertyChanged -= new PropertyChangedEventHandler(LibraryManager_PropertyChanged);
            UserRightsManager.RightsChanged -= ToolsUserRightsManagerOnRightsChanged;
            if (this.document?.PartFile?.CommandManager != null)
            {
                this.document.PartFile.CommandManager.PropertyChanged -= this.CommandManagerOnPropertyChanged;
            }
            if (this.document != null)
            {
                this.document.PropertyChanged -= this.m_MainViewModel_PropertyChanged;
            }
            if (commandManager != null)
            {
                // Both undo/redo and redo events were routed to the same handler, so both are
                // detached.
                commandManager.RedoUndoEvent -= this.AfterRedoUndoEvent;
                commandManager.RedoEvent -= this.AfterRedoUndoEvent;
            }
        }

        /// <summary>
        /// Each get builds a new brush holding only the colour of the ColorEdition resource, so
        /// callers never share the dictionary's brush.
        /// </summary>
        public System.Windows.Media.Brush MainMenuSelectedColor
        {
            get
            {
                return new SolidColorBrush((LocalizationService.GetLocalization().GetMainDictionary()["ColorEdition"] as SolidColorBrush).Color);
            }
        }

        public System.Windows.Media.Brush MainMenuColor
        {
            get
            {
                return new SolidColorBrush((LocalizationService.GetLocalization().GetMainDictionary()["ColorApplicationTool"] as SolidColorBrush).Color);
            }
        }

        public string Label
        {
            get
            {
                return LocalizationService.GetLocalization().GetString(3619);
            }
        }

        public UserControl View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Built on first access and cached in menuBar, so later calls return the same instance,
        /// which Dispose disposes. It copies MainViewModel and Document at creation, so it should
        /// be created after Initialize.
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                return menuBar ?? (menuBar = new ToolMenuBar()
                {
                    MainViewModel = this.MainViewModel,
                    Document = this.Document,
                    ToolsMainView = this
                });
            }
        }

        public void Show()
        {

        }

        public void Hide()
        {

        }

        /// <summary>
        /// Closing is refused while the machine's turning state is coupled member, moving or
        /// program following; any other state allows it.
        /// </summary>
        public bool IsClosable
        {
            get
            {
                return Service.Machine.MachineService.MachineTurningState != MachineLogic.EnumMachineLogicTurningState.TURNING_COUPLED_MEMBER && Service.Machine.MachineService.MachineTurningState != MachineLogic.EnumMachineLogicTurningState.TURNING_MOVING && Service.Machine.MachineService.MachineTurningState != MachineLogic.EnumMachineLogicTurningState.TURNING_PROGRAM_FOLLOWING;
            }
        }

        public bool Close()
        {
            return true;
        }

        /// <summary>
        /// Backed by isReady. Every set raises the notification, even when the value does not
        /// change.
        /// </summary>
        public bool VisibleInMainMenu
        {
            get
            {
                return this.isReady;
            }
            set
            {
                this.isReady = value;
                this.RaisePropertyChanged("VisibleInMainMenu");
            }
        }

        /// <summary>
        /// Must run before Dispose, which reads MainViewModel.LibraryManager. The flyout receives
        /// IsOpened as a plain value rather than a binding, so the handler below refreshes it.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            this.MainViewModel = _MainViewModel;
            this.MainViewModel.LibraryManager.PropertyChanged += new PropertyChangedEventHandler(LibraryManager_PropertyChanged);
            libraryFlyout.DataContext = this.MainViewModel.LibraryManager.IsOpened;
        }
        #endregion

        #region Private methods

        private void LibraryManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsOpened changes matter. Other property names leave the flyout's DataContext
            // unchanged.
            if (e.PropertyName == "IsOpened")
            {
                libraryFlyout.DataContext = this.MainViewModel.LibraryManager.IsOpened;
            }
        }

		#endregion

	}
}
