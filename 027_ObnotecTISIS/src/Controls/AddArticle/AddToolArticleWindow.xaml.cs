/*
 * Window that shows a program document's tool articles one tool system group at a time, limited to
 * those the group's positions use; the list is also where articles are dragged from. DisplayGroup
 * and SelectedToolCatalog decide what is listed. ChangeDisplayBetweenSystem is the common path
 * that switches group, reloads the document's machine, positions and tool data, rebuilds
 * ToolArticleDisplays and selects the first available article. Undo and redo go through the
 * catalogs' command manager, with UndoStackCount and RedoStackCount kept by hand for the bindings.
 * Document must be set before the window loads, since nearly every handler reads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using MahApps.Metro.Controls;
using MeldeRix.Extensions;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Extensions;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.Tools;

namespace Obnotec.TISIS.Controls.AddArticle
{
    /// <summary>
    /// Logique d'interaction pour AddToolArticleWindow.xaml
    /// </summary>
    public partial class AddToolArticleWindow : TISISWindow, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied into a local first, so a handler removed between the check and the
        /// call can't leave a null to invoke. It is also called with the explicit name
        /// "ChangedListArticles".
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string _PropertyName = null)
        {
            PropertyChangedEventHandler l_Handler = PropertyChanged;
            if (l_Handler != null)
            {
                l_Handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// The window starts 800 wide and widens to the primary screen only for users with the
        /// article change right. Document is still null here, so the initial sort only sets up the
        /// view: the null-conditional lookup in ToolSystem_OnSort yields null and
        /// ChangeDisplayBetweenSystem does nothing.
        /// </summary>
        public AddToolArticleWindow()
        {
            this.Width = 800;
            if (CurrentUser.Instance.HaveAccessRight(EnumApplicationOption.ArticleChange))
            {
                this.Width = SystemParameters.PrimaryScreenWidth;
            }

            this.InitializeComponent();
            this.DataContext = this;
            ArticlesNumber = new List<int>();
            UndoStackCount = 0;
            RedoStackCount = 0;
            ToolArticleDisplays = new ObservableCollection<ToolArticleDisplay>();
            AddToolArticleCollView = CollectionViewSource.GetDefaultView(ToolArticleDisplays);
            // The view filters displays through ToolArticle_OnFilter, which also sets each
            // display's Assigned flag as a side effect.
            this.AddToolArticleCollView.Filter = c => this.ToolArticle_OnFilter((ToolArticleDisplay)c);
            this.ToolSystem_OnSort(ToolArticleDisplay.ColToolFamily);
        }

        private EnumMachineType m_SelectedMachineType;

        /// <summary>
        /// True while the toggle sorts by OrderByOption instead of tool family.
        /// </summary>
        private bool m_IsOrderByOption;

        public bool IsOrderByOption
        {
            get { return this.m_IsOrderByOption; }
            set
            {
                this.m_IsOrderByOption = value;
                OnPropertyChanged();
            }
        }

        private ICollectionView m_AddToolArticleCollView;

        public ICollectionView AddToolArticleCollView
        {
            get { return this.m_AddToolArticleCollView; }
            set
            {
                this.m_AddToolArticleCollView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Machine type used to pick support settings. It is separate from
        /// Document.SelectedMachineType, which the rules and the machine reload use.
        /// </summary>
        public EnumMachineType SelectedMachineType
        {
            get { return this.m_SelectedMachineType; }
            set
            {
                this.m_SelectedMachineType = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<ToolArticleDisplay> toolArticleDisplays;

        public ObservableCollection<ToolArticleDisplay> ToolArticleDisplays
        {
            get { return this.toolArticleDisplays; }
            set
            {
                this.toolArticleDisplays = value;
                OnPropertyChanged();
            }
        }

        private ToolArticleDisplay m_SelectedToolArticle;

        /// <summary>
        /// Assigning the same instance again does nothing. A new non-null selection builds rules
        /// for that article and calls Gotodisplay on them.
        /// </summary>
        public ToolArticleDisplay SelectedToolArticle
        {
            get { return this.m_SelectedToolArticle; }
            set
            {
                if (this.m_SelectedToolArticle != value)
                {
                    this.m_SelectedToolArticle = value;
                    OnPropertyChanged();

                    if (this.m_SelectedToolArticle != null)
                    {
                        ArticleRulesBase articleRules = GetActualArticleRuleBase();
                        if (articleRules != null)
                        {
                            articleRules.Gotodisplay();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undo and redo step counts kept by hand. An assignation change adds one undo and clears
        /// redo, undo moves one step from undo to redo, and redo moves one back.
        /// </summary>
        private int m_UndoStackCount;

        public int UndoStackCount
        {
            get { return this.m_UndoStackCount; }
            set
            {
                this.m_UndoStackCount = value;
                OnPropertyChanged();
            }
        }

        private int m_RedoStackCount;

        public int RedoStackCount
        {
            get { return this.m_RedoStackCount; }
            set
            {
                this.m_RedoStackCount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a new rule object for the document's machine type for one article. It is filled
        /// with the document's tool data, a new collection holding its articles, its tool systems
        /// and the selected catalog. AssignArticle and AssignArticleList call it once per article.
        /// </summary>
        public ArticleRulesBase GetRules(ToolArticle _ToolArticle)
        {
            ArticleRulesBase l_Rule = ArticleRulesBase.Create(this.Document.SelectedMachineType);
            l_Rule.SetMachineType(this.Document.SelectedMachineType);
            l_Rule.ToolData = this.Document.ToolData;
            l_Rule.ToolArticles = new ObservableCollection<ToolArticle>(this.Document.ToolArticles);
            l_Rule.ToolSystemDisplays = this.Document.ToolSystemDisplays;
            l_Rule.ToolCatalog = this.SelectedToolCatalog;
            l_Rule.ToolArticle = _ToolArticle;

            return l_Rule;
        }

        /// <summary>
        /// Same as GetRules, but for SelectedToolArticle. Returns null when there is no
        /// selection.
        /// </summary>
        private ArticleRulesBase GetActualArticleRuleBase()
        {
            if (this.SelectedToolArticle == null)
            {
                return null;
            }

            ArticleRulesBase l_Rules2 = ArticleRulesBase.Create(this.Document.SelectedMachineType);
            l_Rules2.SetMachineType(this.Document.SelectedMachineType);
            l_Rules2.ToolData = this.Document.ToolData;
            l_Rules2.ToolArticles = new ObservableCollection<ToolArticle>(this.Document.ToolArticles);
            l_Rules2.ToolSystemDisplays = this.Document.ToolSystemDisplays;
            l_Rules2.ToolCatalog = this.SelectedToolCatalog;
            l_Rules2.ToolArticle = this.SelectedToolArticle.ToolArticle;
            return l_Rules2;
        }

        private void ButtonCloseArticleWindow_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Convert.ToBoolean(1) is true, so closing this way reports a true dialog result.
            this.DialogResult = Convert.ToBoolean(1);
            this.Close();
        }

        /// <summary>
        /// Supplies tool systems, articles, catalogs and settings. It must be set before the window
        /// loads, because the Loaded handler subscribes to its command manager.
        /// </summary>
        private ProgramDocumentBase document;

        public ProgramDocumentBase Document
        {
            get { return this.document; }
            set
            {
                this.document = value;
                OnPropertyChanged();
            }
        }

        private ToolCatalog selectedToolCatalog;

        /// <summary>
        /// Catalog that the article list and the system filter are restricted to. It raises no
        /// notification and is changed by ChangeDisplayBetweenSystem and SelectChangedArticle when
        /// the target group lies in another catalog.
        /// </summary>
        public ToolCatalog SelectedToolCatalog
        {
            get { return this.selectedToolCatalog; }
            set { this.selectedToolCatalog = value; }
        }

        private List<int> articlesNumber;

        /// <summary>
        /// Ids already accepted by ToolArticle_OnFilter, so each article id is listed once.
        /// AssignArticleList replaces it with an empty list before rebuilding the displays.
        /// </summary>
        public List<int> ArticlesNumber
        {
            get { return this.articlesNumber; }
            set { this.articlesNumber = value; }
        }

        private ToolsMainView toolsMainView;

        public ToolsMainView ToolsMainView
        {
            get { return this.toolsMainView; }
            set { this.toolsMainView = value; }
        }

        private int displayGroup;

        /// <summary>
        /// GroupIndex of the tool systems being shown. Setting it recomputes PreviousSystemExist
        /// and NextSystemExist before notifying.
        /// </summary>
        public int DisplayGroup
        {
            get { return this.displayGroup; }
            set
            {
                this.displayGroup = value;
                ChangeChannelSorce();
                OnPropertyChanged();
            }
        }

        private bool nextSystemExist;

        public bool NextSystemExist
        {
            get { return this.nextSystemExist; }
            set
            {
                this.nextSystemExist = value;
                OnPropertyChanged();
            }
        }

        private bool previousSystemExist;

        public bool PreviousSystemExist
        {
            get { return this.previousSystemExist; }
            set
            {
                this.previousSystemExist = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The previous system is the last one in document order with a lower group index; the next
        /// is the first with a higher one. Each flag stays true only when some program channel uses
        /// that system's catalog. With systems in groups 0, 1 and 2 and DisplayGroup 1, previous is
        /// group 0 and next is group 2, and either flag is switched off if no channel has its
        /// ToolCatalogId. The Any predicates also fail when no system was found, so the flag ends
        /// up false either way.
        /// </summary>
        private void ChangeChannelSorce()
        {
            ToolSystemDisplay l_PreviousToolSystem =
                this.Document.ToolSystemDisplays.LastOrDefault(
                    _ => _.ToolSystem.GroupIndex < this.DisplayGroup);

            this.PreviousSystemExist = l_PreviousToolSystem != null;
            if (!this.Document.Part.Program.Channels.Any(
                    _ => l_PreviousToolSystem != null && _.ToolCatalogId == l_PreviousToolSystem.ToolSystem.ToolCatalogId))
            {
                this.PreviousSystemExist = false;
            }

            l_PreviousToolSystem = this.Document.ToolSystemDisplays.FirstOrDefault(
                    _ => _.ToolSystem.GroupIndex > this.DisplayGroup);

            this.NextSystemExist = l_PreviousToolSystem != null;

            if (!this.Document.Part.Program.Channels.Any(
                    _ => l_PreviousToolSystem != null && _.ToolCatalogId == l_PreviousToolSystem.ToolSystem.ToolCatalogId))
            {
                this.NextSystemExist = false;
            }
        }

        /// <summary>
        /// A display is accepted when all of these hold: its article belongs to the selected
        /// catalog; its ProgramCode matches a position of a system in the current group; its id was
        /// not accepted before; and any typed search term appears in the id's text, the code or the
        /// translated designation. For example, the term "12" matches id 4123. The first match
        /// records the id and stops both loops, and the result is also stored in Assigned.
        /// </summary>
        private bool ToolArticle_OnFilter(ToolArticleDisplay _ToolToolArticleDisplay)
        {
            bool l_Articlefilter = false;

            if (_ToolToolArticleDisplay == null)
                return l_Articlefilter;

            ToolArticle l_ToolArticle = _ToolToolArticleDisplay.ToolArticle;

            foreach (ToolSystemDisplay l_ToolSystem in this.Document.ToolSystemDisplays.Where(_ => _.ToolSystem.GroupIndex == this.DisplayGroup))
            {
                foreach (PositionDisplay l_PositionTool in l_ToolSystem.PositionsToolDisplay)
                {
                    if (l_ToolArticle != null)
                    {
                        if (l_ToolArticle.ToolCatalogId == this.SelectedToolCatalog.Id)
                        {
                            if (l_ToolArticle.ProgramCode == l_PositionTool.ProgramCode)
                            {
                                if (!this.ArticlesNumber.Contains(l_ToolArticle.Id))
                                {
                                    if (!searchTermTextBox.Text.IsEmpty())
                                    {
                                        int l_SearchTermSearchId = l_ToolArticle.Id;

                                        if (!l_SearchTermSearchId.ToString().Contains(searchTermTextBox.Text)
                                        &&
                                        !l_ToolArticle.Code.Contains(searchTermTextBox.Text)
                                        &&
                                        !l_ToolArticle.Designation.Translate(true).Contains(searchTermTextBox.Text))
                                        {
                                            // A search miss only skips this position; the same
                                            // article is tried again against the remaining
                                            // positions and systems.
                                            continue;
                                        }
                                    }

                                    l_Articlefilter = true;
                                    // Recording the id makes any later display with the same id
                                    // fail the filter until the list is rebuilt.
                                    this.ArticlesNumber.Add(l_ToolArticle.Id);
                                    break;
                                }
                            }
                        }
                    }
                }

                if (l_Articlefilter)
                    break;
            }

            _ToolToolArticleDisplay.Assigned = l_Articlefilter;

            return l_Articlefilter;
        }

        /// <summary>
        /// Accepts a tool system only when it belongs to the selected catalog and the current
        /// group. With no catalog selected, or an item of another type, Accepted is left as the
        /// view set it.
        /// </summary>
        private void ToolSystem_OnFilter(object _Sender, FilterEventArgs _E)
        {
            ToolSystemDisplay l_ToolSystemDisplay = _E.Item as ToolSystemDisplay;
            if (l_ToolSystemDisplay != null)
            {
                if (this.SelectedToolCatalog != null)
                {
                    _E.Accepted = l_ToolSystemDisplay.ToolSystem.ToolCatalogId == this.SelectedToolCatalog.Id
                        ? l_ToolSystemDisplay.ToolSystem.GroupIndex == this.DisplayGroup
                        : false;
                }
            }
        }

        /// <summary>
        /// Recomputes only the Available flag of the existing displays and keeps the list itself,
        /// after an assignment changes.
        /// </summary>
        private void AssignArticle()
        {
            foreach (ToolArticleDisplay l_TAD in ToolArticleDisplays)
            {
                l_TAD.Available = this.GetRules(l_TAD.ToolArticle).IsAvailable(this.DisplayGroup);
            }
        }

        /// <summary>
        /// Rebuilds the displays from the document's articles, each with a freshly computed
        /// availability. Resetting ArticlesNumber first lets the filter accept each id again.
        /// </summary>
        private void AssignArticleList()
        {
            this.ArticlesNumber = new List<int>();
            this.ToolArticleDisplays.Clear();

            foreach (ToolArticle l_ToolArticle in this.Document.ToolArticles)
            {
                ToolArticleDisplay l_TAD = new ToolArticleDisplay();
                l_TAD.ToolArticle = l_ToolArticle;
                l_TAD.Available = this.GetRules(l_ToolArticle).IsAvailable(this.DisplayGroup);
                this.ToolArticleDisplays.Add(l_TAD);
            }
        }

        /// <summary>
        /// For each article, takes the first support setting for this window's machine type whose
        /// Reference equals the article id and copies its Support. Articles without a matching
        /// setting keep their current value.
        /// </summary>
        private void UpdateSupportSettings()
        {
            foreach (ToolArticle toolArticle in this.Document.ToolArticles)
            {
                SupportSettings supportSettings = this.Document.Setting.SupportManagement.SupportSettings.FirstOrDefault(_ => _.MachineType == this.SelectedMachineType && _.Reference == toolArticle.Id);

                if (supportSettings != null)
                {
                    toolArticle.Support = supportSettings.Support;
                }
            }
        }

        /// <summary>
        /// Replaces any existing sort with one ascending key and refreshes the filtered view. It
        /// then reloads the current group through the last tool system in it.
        /// </summary>
        private void ToolSystem_OnSort(string _PropertyName)
        {
            this.AddToolArticleCollView.SortDescriptions.Clear();
            this.AddToolArticleCollView.SortDescriptions.Add(new SortDescription(_PropertyName, ListSortDirection.Ascending));
            this.AddToolArticleCollView.Refresh();

            ToolSystemDisplay l_ToolSystemDisplay =
                this.Document?.ToolSystemDisplays.LastOrDefault(_ => _.ToolSystem.GroupIndex == this.DisplayGroup);
            this.ChangeDisplayBetweenSystem(l_ToolSystemDisplay);
        }

        /// <summary>
        /// Permet de changer l'affichage d'un system a l'autre
        /// </summary>
        /// <param name="_ts"></param>
        private void ChangeDisplayBetweenSystem(ToolSystemDisplay _ts)
        {
            // A null system, such as when no group lies in the requested direction, leaves
            // everything unchanged. Otherwise the group and catalog are set first, because the
            // filter and article availability read them. Next come a new machine description,
            // position list and tool data for the view. Last, the list is rebuilt, the first
            // available article is selected and CheckConflict runs again on the reloaded data.
            if (_ts != null)
            {
                this.DisplayGroup = _ts.ToolSystem.GroupIndex;

                if (_ts.ToolSystem.ToolCatalogId != this.SelectedToolCatalog.Id)
                {
                    this.SelectedToolCatalog = this.Document.ToolData.Catalogs.FirstOrDefault(_ => _.Id == _ts.ToolSystem.ToolCatalogId);
                }

                this.Document.Machine = new MachineDescription(this.Document.SelectedMachineType.GetMachineDefinition());
                this.Document.ToolSystemView.CheckConflict();
                this.Document.PositionTools = new PositionToolCollection(PositionToolCollection.Order(
                    this.Document.ToolData.Positions.Load(this.Document.SelectedMachineType, this.Document.Setting.Configuration)));
                this.Document.ToolSystemView.LoadToolData(this.Document.ToolData);

                this.UpdateSupportSettings();
                this.AssignArticleList();

                this.SelectedToolArticle = this.ToolArticleDisplays.FirstOrDefault(_ => _.Available);

                this.Document.ToolSystemView.CheckConflict();
                this.Document.ToolSystemView.Refresh();
            }
        }

        /// <summary>
        /// Moves to the nearest lower group. If the selected article's rules refuse that system, it
        /// skips one group and takes the last system below DisplayGroup - 1: from group 3 with
        /// group 2 refused, it looks for group 1 or lower. With no selected article the rule check
        /// gives null, so the nearest group is kept.
        /// </summary>
        private void PreviousPath_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolSystemDisplay l_ToolSystemDisplay =
                this.Document.ToolSystemDisplays.LastOrDefault(_ => _.ToolSystem.GroupIndex < this.DisplayGroup);

            if (this.GetActualArticleRuleBase()?.CanDisplaySystem(this.Document.ToolSystemDisplays, l_ToolSystemDisplay) == false)
            {
                l_ToolSystemDisplay =
                    this.Document.ToolSystemDisplays.LastOrDefault(_ => _.ToolSystem.GroupIndex < this.DisplayGroup - 1);
            }

            this.ChangeDisplayBetweenSystem(l_ToolSystemDisplay);
        }

        /// <summary>
        /// Mirror of PreviousPath_OnClick: takes the first higher group, or skips past DisplayGroup
        /// + 1 when the rules refuse the nearest one.
        /// </summary>
        private void NextPath_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolSystemDisplay l_ToolSystemDisplay =
                this.Document.ToolSystemDisplays.FirstOrDefault(_ => _.ToolSystem.GroupIndex > this.DisplayGroup);

            if (this.GetActualArticleRuleBase()?.CanDisplaySystem(this.Document.ToolSystemDisplays, l_ToolSystemDisplay) == false)
            {
                l_ToolSystemDisplay =
                    this.Document.ToolSystemDisplays.FirstOrDefault(_ => _.ToolSystem.GroupIndex > this.DisplayGroup + 1);
            }

            this.ChangeDisplayBetweenSystem(l_ToolSystemDisplay);
        }

        /// <summary>
        /// A change to the search text refreshes the view and then reloads the current group, which
        /// rebuilds the list from the document.
        /// </summary>
        private void SearchTermTextBox_OnTextChanged(object _Sender, System.Windows.Controls.TextChangedEventArgs _E)
        {
            this.AddToolArticleCollView.Refresh();

            ToolSystemDisplay l_ToolSystemDisplay =
                this.Document?.ToolSystemDisplays.LastOrDefault(_ => _.ToolSystem.GroupIndex == this.DisplayGroup);
            this.ChangeDisplayBetweenSystem(l_ToolSystemDisplay);
        }

        /// <summary>
        /// IsChecked is nullable, so only true selects the OrderByOption sort. False or null sorts
        /// by tool family.
        /// </summary>
        private void ToggleSwitch_Toggled(object _Sender, EventArgs _E)
        {
            ToggleSwitch l_ToggleSwitch = _Sender as ToggleSwitch;
            if (l_ToggleSwitch != null)
            {
                this.IsOrderByOption = l_ToggleSwitch.IsChecked == true;

                if (l_ToggleSwitch.IsChecked == true)
                {
                    this.ToolSystem_OnSort("OrderByOption");
                    return;
                }

                this.ToolSystem_OnSort(ToolArticleDisplay.ColToolFamily);
            }
        }

        /// <summary>
        /// Runs after the tool system view reports an assignation change. Availability is
        /// recomputed and the selected article's rules redisplay it. One undo step is counted, and
        /// the redo count is cleared because a new change ends the redo chain.
        /// </summary>
        private void ToolSystemView_OnArticleAssignationChanged(object _Sender, RoutedEventArgs _E)
        {
            this.AssignArticle();

            ArticleRulesBase l_ArticleRules = this.GetActualArticleRuleBase();
            if (l_ArticleRules != null)
            {
                l_ArticleRules.Gotodisplay();
            }

            UndoStackCount = UndoStackCount + 1;
            RedoStackCount = 0;
        }

        private void ToolSystemView_OnChangedListArticles(object _Sender, RoutedEventArgs _E)
        {
            // Only notifies bindings listening for this name; no value changes.
            OnPropertyChanged("ChangedListArticles");
        }

        /// <summary>
        /// Undoes through the catalogs' command manager, whose AfterUndoCommand event is handled by
        /// AfterUndoCommandEvent while the window is loaded. It then rebuilds the machine, checks
        /// conflicts and refreshes availability and the selected article's display. Finally one
        /// step moves from the undo count to the redo count.
        /// </summary>
        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.ToolData.Catalogs.CommandManager.Undo();
            this.Document.Machine = new MachineDescription(this.Document.SelectedMachineType.GetMachineDefinition());

            this.Document.ToolSystemView.CheckConflict();
            OnPropertyChanged("ChangedListArticles");

            this.AssignArticle();

            ArticleRulesBase l_ArticleRules = this.GetActualArticleRuleBase();
            if (l_ArticleRules != null)
            {
                l_ArticleRules.Gotodisplay();
            }

            int l_LineConflict = UndoStackCount;
            UndoStackCount = l_LineConflict - 1;

            l_LineConflict = RedoStackCount;
            RedoStackCount = l_LineConflict + 1;
        }

        /// <summary>
        /// Mirror of ButtonUndo_OnClick: redoes through the same manager, refreshes the same state,
        /// and moves one step from the redo count back to the undo count.
        /// </summary>
        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.ToolData.Catalogs.CommandManager.Redo();
            this.Document.Machine = new MachineDescription(this.Document.SelectedMachineType.GetMachineDefinition());

            this.Document.ToolSystemView.CheckConflict();
            OnPropertyChanged("ChangedListArticles");

            this.AssignArticle();

            ArticleRulesBase l_ArticleRules = this.GetActualArticleRuleBase();
            if (l_ArticleRules != null)
            {
                l_ArticleRules.Gotodisplay();
            }

            int l_LineConflict = UndoStackCount;
            UndoStackCount = l_LineConflict + 1;

            l_LineConflict = RedoStackCount;
            RedoStackCount = l_LineConflict - 1;
        }

        /// <summary>
        /// Subscribes to the document's command manager events, which the Unloaded handler removes
        /// again so the manager keeps no handler of a closed window. The first available article is
        /// selected once the list exists.
        /// </summary>
        private void AddToolArticleWindow_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            this.Document.ToolData.Catalogs.CommandManager.AfterUndoCommand += this.AfterUndoCommandEvent;
            this.Document.ToolData.Catalogs.CommandManager.AfterRedoCommand += this.AfterRedoCommandEvent;
            this.SelectedToolArticle = this.ToolArticleDisplays.FirstOrDefault(_ => _.Available);
        }

        private void AddToolArticleWindow_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            this.Document.ToolData.Catalogs.CommandManager.AfterUndoCommand -= this.AfterUndoCommandEvent;
            this.Document.ToolData.Catalogs.CommandManager.AfterRedoCommand -= this.AfterRedoCommandEvent;
        }

        /// <summary>
        /// On undo, the article is read from the command's first argument. When that value is not a
        /// ToolArticle, nothing happens.
        /// </summary>
        private void AfterUndoCommandEvent(object _Sender, CommandManagerEventArgs _E)
        {
            ToolArticle l_ToolArticle = _E.Command.ListArgs[0].Value as ToolArticle;
            if (l_ToolArticle != null)
            {
                this.SelectChangedArticle(l_ToolArticle);
            }
        }

        /// <summary>
        /// On redo, the article comes from the command's second argument instead.
        /// </summary>
        private void AfterRedoCommandEvent(object _Sender, CommandManagerEventArgs _E)
        {
            ToolArticle l_ToolArticle = _E.Command.ListArgs[1].Value as ToolArticle;
            if (l_ToolArticle != null)
            {
                this.SelectChangedArticle(l_ToolArticle);
            }
        }

        /// <summary>
        /// Looks at every tool system that has a position using the article's ProgramCode. For a
        /// system in another group, the display switches there as ChangeDisplayBetweenSystem does,
        /// and a changed catalog is also passed to ToolsMainView. For a system in the current
        /// group, only availability is recomputed. Once the group has switched, later matches in
        /// that group take the lighter branch.
        /// </summary>
        private void SelectChangedArticle(ToolArticle _toolArticle)
        {
            foreach (ToolSystemDisplay l_ToolSystemDisplay in this.Document.ToolSystemDisplays)
            {
                PositionDisplay l_PositionDisplay = l_ToolSystemDisplay.PositionsToolDisplay.FirstOrDefault(_ => _.ProgramCode == _toolArticle.ProgramCode);

                if (l_PositionDisplay != null)
                {
                    if (l_ToolSystemDisplay.ToolSystem.GroupIndex != this.DisplayGroup)
                    {
                        this.DisplayGroup = l_ToolSystemDisplay.ToolSystem.GroupIndex;
                        if (l_ToolSystemDisplay.ToolSystem.ToolCatalogId != this.SelectedToolCatalog.Id)
                        {
                            this.SelectedToolCatalog = this.Document.ToolData.Catalogs.FirstOrDefault(_ => _.Id == l_ToolSystemDisplay.ToolSystem.ToolCatalogId);
                            this.ToolsMainView.SelectedToolCatalog = this.SelectedToolCatalog;
                        }

                        this.Document.Machine = new MachineDescription(this.Document.SelectedMachineType.GetMachineDefinition());
                        this.Document.PositionTools = new PositionToolCollection(PositionToolCollection.Order(
                            this.Document.ToolData.Positions.Load(this.Document.SelectedMachineType, this.Document.Setting.Configuration)));
                        this.Document.ToolSystemView.LoadToolData(this.Document.ToolData);

                        this.UpdateSupportSettings();
                        this.AssignArticleList();

                        this.SelectedToolArticle = this.ToolArticleDisplays.FirstOrDefault(_ => _.Available);

                        this.Document.ToolSystemView.CheckConflict();
                        this.Document.ToolSystemView.Refresh();
                    }
                    else
                    {
                        this.AssignArticle();
                    }
                }
            }
        }

        /// <summary>
        /// Escape closes the window like the close button, with a true dialog result.
        /// </summary>
        private void AddToolArticleWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Escape)
            {
                this.DialogResult = Convert.ToBoolean(1);
                this.Close();
            }
        }
    }
}
