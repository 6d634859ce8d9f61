/*
 * Builds and shows a side-by-side comparison of tool articles taken from the left and right sides
 * of each compare parameter, and lets the user copy a selected item across and undo or redo the
 * copy. Initialize stores the MainViewModel and then builds ToolArticleCompares. Articles are
 * paired by Number, positions by PositionNumber and tools by ToolNumber, and anything unpaired is
 * matched with an empty placeholder and marked as different. The control is its own DataContext,
 * and one CommandManager is shared by the collection, every compare row and the copy, undo and
 * redo handlers. Clicks on nested list items are resolved through ItemType, which keeps its value
 * from one handler call to the next.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Parameters.CompareParameter;
using Obnotec.TISISDiff.Views.CanalsView;
using CommandManager = Obnotec.TISIS.CommandManager.CommandManager;
using UserControl = System.Windows.Controls.UserControl;

namespace Obnotec.TISISDiff.Views.ArticleView
    {
    public partial class ArticlesCompareView : UserControl, IView, INotifyPropertyChanged
    {
        private MainViewModel m_mainViewModel;
        public MainViewModel MainViewModel
        {
            get { return m_mainViewModel; }
            set
            {
                m_mainViewModel = value;
                OnPropertyChanged("MainViewModel");
            }
        }

        private string m_leftFileName;
        public string LeftFileName
        {
            get { return m_leftFileName; }
            set
            {
                m_leftFileName = value;
                OnPropertyChanged("LeftFileName");
            }
        }

        private string m_rightFileName;
        public string RightFileName
        {
            get { return m_rightFileName; }
            set
            {
                m_rightFileName = value;
                OnPropertyChanged("RightFileName");
            }
        }

        private ObservableTrackableCollection<ToolArticleCompare> m_toolArticleCompares;

        public ObservableTrackableCollection<ToolArticleCompare> ToolArticleCompares
        {
            get { return m_toolArticleCompares; }
            set
            {
                m_toolArticleCompares = value;
                OnPropertyChanged("ToolArticleCompares");
            }
        }


        /// <summary>
        /// Sets itself as DataContext so the XAML binds to these properties. It creates the command
        /// manager before the collection that later tracks through it, and starts ItemType at
        /// NoType, the idle state the click handler expects.
        /// </summary>
        public ArticlesCompareView()
        {
            InitializeComponent();
            DataContext = this;
            Manager = new CommandManager();
            ToolArticleCompares = new ObservableTrackableCollection<ToolArticleCompare>();
            ItemType=EnumItemType.NoType ;
        }

        /// <summary>
        /// Rows are appended to ToolArticleCompares without clearing it first, so each call adds a
        /// complete new set of rows. Sameness flags start true only for paired items and are
        /// cleared upward: a tool difference clears the tool's, the position's and the article's
        /// flags, and a position difference clears the position's and the article's.
        /// </summary>
        public void InitToolArticleCompareList()
        {
           

            foreach (var cpar in MainViewModel.CompareParameters)
            {
                // Each compare parameter is used as an article parameter.
                var cpa = cpar as CompareParameterArticle;

                // This is a new list, so removing paired articles below leaves the parameter's own
                // collection untouched. Whatever is left after the left loop are the articles
                // found only on the right.
                var RightArticles = new List<GenericToolArticle>(cpa.RightToolArticles);
                foreach (GenericToolArticle left in cpa.LeftToolArticles)
                {
                    ToolArticleCompare tac = new ToolArticleCompare();
                    tac.LeftToolArticle = left;

                    // FirstOrDefault takes the first right article with the same number. Paired
                    // articles are then removed, so a second left article with a repeated number
                    // pairs with the next right one or with none.
                    var right =  RightArticles.FirstOrDefault(e => e.Number == left.Number);
                    // A left-only article gets a blank right article, and each of its positions
                    // and tools is paired with a blank right-side counterpart.
                    if (right == null)
                    {
                        tac.RightToolArticle = new GenericToolArticle();
                        tac.RightToolArticle.Description = "";
                        tac.SameItem = false;

                        // Only the first physical tool article's positions are compared, here and
                        // for every other article.
                        foreach (Position posleft in left.PhysicalToolArticles[0].Positions)
                        {
                            PositionCompare pc = new PositionCompare();
                            pc.LeftPosition = posleft;
                            pc.RightPosition = new Position();
                            // PositionNumber -1 marks the blank right position.
                            pc.RightPosition.PositionNumber = -1;
                            pc.SameItem = false;
                            tac.PositionCompares.Add(pc);

                            foreach (Tool tool in posleft.Tools)
                            {
                                ToolCompare tc = new ToolCompare();
                                tc.LeftTool = tool;
                                tc.RightTool = new Tool();
                                tc.RightTool.MachineGeometry.Comment = "";
                                tc.SameItem = false;
                                pc.ToolCompares.Add(tc);
                            }

                        }

                        // The compare tree is attached to the command manager only after it is
                        // fully built.
                        tac.InitializeTrackable(Manager);
                        ToolArticleCompares.Add(tac);
                    }
                    else
                    {
                        // A paired article starts out as the same and is only cleared on a
                        // description difference. Later position or tool differences can clear it
                        // as well.
                        tac.SameItem = true;
                        if (left.Description != right.Description)
                        {
                            tac.SameItem = false;
                        }

                        tac.RightToolArticle = right;
                        // The row is added before its positions are filled in. Its tree is
                        // attached to the command manager at the end of this branch.
                        ToolArticleCompares.Add(tac);
                        RightArticles.Remove(right);

                        // Paired positions are removed from this collection, so the positions left
                        // after the loop exist only on the right.
                        ObservableTrackableCollection<Position> RightPositions =
                            new ObservableTrackableCollection<Position>(right.PhysicalToolArticles[0].Positions);
                        foreach (Position left_posleft in left.PhysicalToolArticles[0].Positions)
                        {
                            PositionCompare pc = new PositionCompare();
                            pc.LeftPosition = left_posleft;
                            var right_pos =
                                RightPositions.FirstOrDefault(e => e.PositionNumber == left_posleft.PositionNumber);
                            // A left position with no right match makes the whole article differ.
                            // Each of its tools is paired with a blank right tool.
                            if (right_pos == null)
                            {
                                pc.RightPosition = new Position();
                                pc.RightPosition.PositionNumber = -1;
                                tac.SameItem = false;
                                pc.SameItem = false;
                                foreach (Tool tool in left_posleft.Tools)
                                {
                                    ToolCompare tc = new ToolCompare();
                                    tc.LeftTool = tool;
                                    tc.RightTool = new Tool();
                                    tc.RightTool.MachineGeometry.Comment = "";
                                    tc.SameItem = false;
                                    pc.ToolCompares.Add(tc);
                                }

                                tac.PositionCompares.Add(pc);
                            }
                            else
                            {
                                pc.RightPosition = right_pos;
                                // A paired position counts as the same unless one of its tools
                                // differs or exists on only one side.
                                pc.SameItem = true;
                                tac.PositionCompares.Add(pc);
                                bool l = RightPositions.Remove(right_pos);
                                ObservableTrackableCollection<Tool> RightTools =
                                    new ObservableTrackableCollection<Tool>(right_pos.Tools);
                                foreach (Tool left_tool in left_posleft.Tools)
                                {
                                    ToolCompare tc = new ToolCompare();
                                    tc.LeftTool = left_tool;
                                    var right_tool =
                                        RightTools.FirstOrDefault(e => e.ToolNumber == left_tool.ToolNumber);
                                    if (right_tool == null)
                                    {
                                        tc.RightTool = new Tool();
                                        tc.RightTool.MachineGeometry.Comment = "";
                                        tc.SameItem = false;
                                        pc.SameItem = false;
                                        tac.SameItem = false;
                                        pc.ToolCompares.Add(tc);
                                    }
                                    else
                                    {
                                        tc.SameItem = true;
                                        // Tools are compared on position, comment and the three
                                        // geometry values. The geometry values use an absolute
                                        // tolerance of 0.000001, so 10.0000005 against 10.0 counts
                                        // as equal, while 10.00001 against 10.0 differs.
                                        if (left_tool.ToolPosition != right_tool.ToolPosition ||
                                            left_tool.MachineGeometry.Comment != right_tool.MachineGeometry.Comment ||
                                            Math.Abs(left_tool.MachineGeometry.XGeometry -
                                                     right_tool.MachineGeometry.XGeometry) > 0.000001 ||
                                            Math.Abs(left_tool.MachineGeometry.YGeometry -
                                                     right_tool.MachineGeometry.YGeometry) > 0.000001 ||
                                            Math.Abs(left_tool.MachineGeometry.ZGeometry -
                                                     right_tool.MachineGeometry.ZGeometry) > 0.000001)
                                        {
                                            tc.SameItem = false;
                                            pc.SameItem = false;
                                            tac.SameItem = false;
                                        }

                                        // The paired right tool is removed, so the loop after this
                                        // one sees only right-only tools.
                                        tc.RightTool = right_tool;
                                        bool l3 = RightTools.Remove(right_tool);
                                        pc.ToolCompares.Add(tc);
                                    }

                                }

                                // Tools present only in the right position are added with a blank
                                // left tool. They mark the position and the article as different.
                                foreach (Tool tool in RightTools)
                                {
                                    ToolCompare tc = new ToolCompare();
                                    tc.LeftTool = new Tool();
                                    tc.LeftTool.MachineGeometry.Comment = "";
                                    tc.RightTool = tool;
                                    tc.SameItem = false;
                                    pc.SameItem = false;
                                    tac.SameItem = false;
                                    pc.ToolCompares.Add(tc);
                                }

                            }

                        }

                        // Right-only positions get a left placeholder numbered -1 and blank left
                        // tools.
                        foreach (Position pos in RightPositions)
                        {
                            PositionCompare pc = new PositionCompare();
                            pc.LeftPosition = new Position();
                            pc.LeftPosition.PositionNumber = -1;
                            pc.RightPosition = pos;
                            pc.SameItem = false;
                            tac.SameItem = false;
                            tac.PositionCompares.Add(pc);
                            foreach (Tool tool in pos.Tools)
                            {
                                ToolCompare tc = new ToolCompare();
                                tc.LeftTool = new Tool();
                                tc.LeftTool.MachineGeometry.Comment = "";
                                tc.RightTool = tool;
                                tc.SameItem = false;
                                pc.ToolCompares.Add(tc);

                            }
                        }

                        tac.InitializeTrackable(Manager);
                    }

                }

                // Right articles that no left article claimed are added after all left articles of
                // this parameter, with a blank left article and blank left positions and tools.
                foreach (GenericToolArticle right in RightArticles)
                {
                    ToolArticleCompare tac = new ToolArticleCompare();
                    tac.LeftToolArticle = new GenericToolArticle();
                    tac.LeftToolArticle.Description = "";
                    tac.RightToolArticle = right;
                    tac.SameItem = false;
                    foreach (Position pos in right.PhysicalToolArticles[0].Positions)
                    {
                        PositionCompare pc = new PositionCompare();
                        pc.RightPosition = pos;
                        pc.LeftPosition = new Position();
                        pc.SameItem = false;
                        tac.PositionCompares.Add(pc);
                        foreach (Tool tool in pos.Tools)
                        {
                            ToolCompare tc = new ToolCompare();
                            tc.RightTool = tool;
                            tc.LeftTool = new Tool();
                            tc.LeftTool.MachineGeometry.Comment = "";
                            tc.SameItem = false;
                            pc.ToolCompares.Add(tc);
                        }
                    }
                    tac.InitializeTrackable(Manager);
                    ToolArticleCompares.Add(tac);
                }

            }

            // The collection is given the command manager once, after all rows from every
            // parameter have been added.
            ToolArticleCompares.CommandManager = Manager;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The tab caption comes from the localization table under a fixed key.
        /// </summary>
        public string Label
        {
            get { return LocalizationManager.GetLocalizedString("VIEW_COMPARE_TOOL_ARTICLES", false); }
        }

        public UserControl View
        {
            get { return this; }
        }

        private UserControl m_menuBar;

        public UserControl MenuBar
        {
            get { return m_menuBar; }
            private set
            {
                m_menuBar = value;
            }
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        /// <summary>
        /// Each read builds a new BitmapImage from the same pack resource. ImageSelected below uses
        /// that same icon.
        /// </summary>
        public System.Windows.Media.ImageSource Image
        {
            get
            {
                var img = new System.Windows.Media.Imaging.BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/Obnotec.TISISDiff.Resources;component/Document24.png",
                    UriKind.RelativeOrAbsolute);
                img.EndInit();
                return img;
            }
        }

        public System.Windows.Media.ImageSource ImageSelected
        {
            get
            {
                var img = new System.Windows.Media.Imaging.BitmapImage();
                img.BeginInit();
                img.UriSource =
                    new System.Uri("pack://application:,,,/Obnotec.TISISDiff.Resources;component/Document24.png",
                        UriKind.RelativeOrAbsolute);
                img.EndInit();
                return img;
            }
        }

        private EnumViewAlignment m_alignment;

        public EnumViewAlignment Alignment
        {
            get { return m_alignment; }
            private set { m_alignment = value; }
        }

        private bool m_isVisibleInMainMenu;

        public bool VisibleInMainMenu
        {
            get { return m_isVisibleInMainMenu; }
            set { m_isVisibleInMainMenu = value; }
        }

        /// <summary>
        /// Sets the view model before building the list, because InitToolArticleCompareList reads
        /// its CompareParameters.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            InitToolArticleCompareList();
        }

        public ObservableCollection<IView> SubViews
        {
            // Returns a new empty collection on every read, so this view never exposes sub-views.
            get { return new ObservableCollection<IView>(); }

        }

        private bool m_isChildExpanded;

        public bool IsChildExpanded
        {
            get { return m_isChildExpanded; }
            private set { m_isChildExpanded = value; }
        }

        private bool m_isSelected;

        public bool IsSelected
        {
            get { return m_isSelected; }
            set { m_isSelected = value; }
        }

        private bool m_isClosable;

        public bool IsClosable
        {
            get { return m_isClosable; }
            private set { m_isClosable = value; }
        }

        public bool Close()
        {
            return true;
        }

        public void Save()
        {
        }

        private EnumTypeDiff m_diffType;

        public EnumTypeDiff DiffType
        {
            get { return m_diffType; }
            private set { m_diffType = value; }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The handler is copied to a local first, so it cannot change to null between the
            // check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion       

        /// <summary>
        /// Asks every article row to recompute its left/right sameness after a copy has changed
        /// data.
        /// </summary>
        private void SameLeftRightItem()
        {
            foreach (ToolArticleCompare tac in ToolArticleCompares)
            {
                tac.SameLeftRightItem();
            }
        }
        /// <summary>
        /// The copy and the sameness refresh run inside one BeginGroup/EndGroup pair, so a single
        /// Undo can revert both. Nothing happens when no item is selected.
        /// </summary>
        private void CopyLeftToRight_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedItem != null)
            {
                Manager.BeginGroup();
                SelectedItem.CopyToRight();
                SameLeftRightItem();
                Manager.EndGroup();
            }
        }

        /// <summary>
        /// Mirrors the left-to-right copy, using the same grouping so one Undo reverts it.
        /// </summary>
        private void CopyRightToLeft_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedItem != null)
            {
                Manager.BeginGroup();
                SelectedItem.CopyToLeft();
                SameLeftRightItem();
                Manager.EndGroup();
            }
        }

        /// <summary>
        /// Undo and Redo act on the shared manager, so they also cover the grouped copies made
        /// above.
        /// </summary>
        private void UndoButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Manager.Undo();
        }

        private void RedoButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Manager.Redo();
        }

        private CommandManager m_commandManager;

        public CommandManager Manager
        {
            get { return m_commandManager; }
            set
            {
                m_commandManager = value;
                OnPropertyChanged("Manager");
            }
        }

        private ItemCompare m_selectedItem;

        public ItemCompare SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                m_selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Holds the level of the list (article, position or tool) chosen for the current click. It
        /// stays set between handler calls until an item of that level is selected, and is then
        /// reset to NoType.
        /// </summary>
        public EnumItemType ItemType { get; set; }
        /// <summary>
        /// Decides, from where the mouse is, whether an article, position or tool row was clicked,
        /// and selects the row whose content matches that level. When one click runs this handler
        /// for several nested items, ItemType carries the decision between calls. Example: if the
        /// article row's call runs first with the mouse over the inner tool list, it sets Tool and
        /// selects nothing. The position row's call then keeps Tool because ItemType is no longer
        /// NoType. The tool row's call then selects the ToolCompare.
        /// </summary>
        private void ListViewItemClick(object _Sender, MouseButtonEventArgs _E)
        {
            ListViewItem lvi = (ListViewItem)_Sender;
            // Selection changes are made between Suspend and Resume on the command manager. Every
            // path reaches the Resume at the end, because there is no early return.
            Manager.Suspend();
        
            if (lvi.Content is ToolArticleCompare)
            {
                // The first nested ListView under an article row is its position list, and the
                // first ListView under that is searched for the tool list.
                var lv = Utilities.FindDescendant<ListView>(lvi);
                if (lv != null)
                {
                    if (lv.IsMouseOver)
                    {
                        // The mouse is over the position list but not over a tool list, so
                        // ItemType is left unchanged.
                        var lv1 = Utilities.FindDescendant<ListView>(lv);
                        if (lv1 != null && lv1.IsMouseOver)
                            ItemType = EnumItemType.Tool;

                    }
                    else
                        ItemType = EnumItemType.ToolArticle;
                }
                else
                    ItemType = EnumItemType.ToolArticle;
            }
            else
                if (lvi.Content is PositionCompare)
                {
                    // A position row decides the level only if no earlier call has already set
                    // one.
                    if (ItemType == EnumItemType.NoType)
                    {
                        var lv = Utilities.FindDescendant<ListView>(lvi);
                        if (lv != null)
                        {

                            if (lv.IsMouseOver)
                            {
                                ItemType = EnumItemType.Tool;
                            }
                            else
                                ItemType = EnumItemType.Position;

                        }
                        else
                            ItemType = EnumItemType.Position;

                    }
                }
                else
                    if (ItemType == EnumItemType.NoType)
                    {
                        // For other content, such as a tool row, an unset ItemType becomes
                        // ToolArticle. That does not match a tool row, so nothing is selected here
                        // and ItemType stays set for the next call.
                        ItemType = EnumItemType.ToolArticle;
                    }
           
            // The previous item is deselected even when this call selects nothing new.
            if (SelectedItem != null)
                SelectedItem.Selected = false;

            if (lvi.Content is ToolArticleCompare && ItemType == EnumItemType.ToolArticle)
            {
                SelectedItem = lvi.Content as ToolArticleCompare;
                SelectedItem.Selected = true;
                ItemType = EnumItemType.NoType;
            }
            else if (lvi.Content is PositionCompare && ItemType == EnumItemType.Position)
            {
                SelectedItem = lvi.Content as PositionCompare;
                SelectedItem.Selected = true;
                ItemType = EnumItemType.NoType;
            }
            else if (lvi.Content is ToolCompare && ItemType == EnumItemType.Tool)
            {
                SelectedItem = lvi.Content as ToolCompare;
                SelectedItem.Selected = true;
                ItemType = EnumItemType.NoType;
            }
           Manager.Resume();
        }

        /// <summary>
        /// Scrolls the first ScrollViewer found inside the whole control, not the list under the
        /// mouse. One notch with Delta 120 moves the offset up by 120, and a negative Delta moves
        /// it down. The event is not marked handled.
        /// </summary>
        private void ListView_OnMouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            ScrollViewer sv = Utilities.FindDescendant<ScrollViewer>(this);
            if (sv != null)
            {
                
                sv.ScrollToVerticalOffset(sv.VerticalOffset - _E.Delta);
            }
        }
    }
}
