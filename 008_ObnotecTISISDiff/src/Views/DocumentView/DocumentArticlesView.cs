/*
 * Hosts an article comparison as a closable document node. Initialize builds one
 * ArticlesCompareView child from the first compare parameter, makes it the selected view and
 * listens to its manager for IsModified changes. Those changes flow through ChangeHeader, which
 * keeps a " * " marker on Label and mirrors the flag into IsModified. Save walks the child's
 * comparison tree, rebuilds a left and a right tool article catalog from the entries present on
 * each side, and writes each back to its file with the writer chosen for the stored machine type.
 * Close offers to save when modified and then reports that it closed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Writer;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Parameters.CompareParameter;
using Obnotec.TISISDiff.Views.ArticleView;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Views.DocumentView
{
    public partial class DocumentArticlesView : UserControl, IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Binds the XAML to this instance, so bindings resolve against Label, IsSelected,
        /// IsModified and the other properties declared here.
        /// </summary>
        public DocumentArticlesView()
        {
            InitializeComponent();
            DataContext = this;
            VisibleInMainMenu = true;
        }

        /// <summary>
        /// The only child view, created in Initialize; Show and Save read it, so both depend on
        /// Initialize having run first, and Save does nothing while it is not an
        /// ArticlesCompareView.
        /// </summary>
        private IView m_ChildView;

        private MainViewModel m_MainViewModel;

        public MainViewModel MainViewModel
        {
            get { return m_MainViewModel; }
            set
            {
                m_MainViewModel = value;
                OnPropertyChanged(nameof(MainViewModel));
            }
        }

        #region INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion INotifyPropertyChanged Interface

        #region IDisposable Interface

        public void Dispose()
        {
        }

        #endregion IDisposable Interface

        #region IView Interface

        #region PROPERTIES

        private string m_Label;

        public string Label
        {
            get { return m_Label; }
            private set
            {
                m_Label = value;
                OnPropertyChanged("Label");
            }
        }

        public UserControl View
        {
            get { return this; }
        }

        private UserControl m_MenuBar;

        public UserControl MenuBar
        {
            get { return m_MenuBar; }
            private set
            {
                m_MenuBar = value;
            }
        }

        /// <summary>
        /// Re-selects the compare child rather than this node, so choosing the document in the tree
        /// displays the comparison; nothing happens before Initialize has set MainViewModel.
        /// </summary>
        public void Show()
        {
            if (MainViewModel != null)
            {
                MainViewModel.SelectedView = m_ChildView;
            }
        }

        public void Hide()
        {
        }

        /// <summary>
        /// A new BitmapImage is built from the assembly resource on every read; Image and
        /// ImageSelected use the same icon.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri("/Obnotec.Apps.Compare;component/Images/part_icon.ico", UriKind.Relative);
                bi.EndInit();
                return bi;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri("/Obnotec.Apps.Compare;component/Images/part_icon.ico", UriKind.Relative);
                bi.EndInit();
                return bi;
            }
        }

        private EnumViewAlignment m_Alignment;

        public EnumViewAlignment Alignment
        {
            get { return m_Alignment; }
            private set { m_Alignment = value; }
        }

        private bool m_VisibleInMainMenu;

        public bool VisibleInMainMenu
        {
            get { return m_VisibleInMainMenu; }
            set
            {
                m_VisibleInMainMenu = value;
                OnPropertyChanged(nameof(VisibleInMainMenu));
            }
        }

        #endregion PROPERTIES

        #region METHODS

        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;

            // The two file names are appended directly to this key: left path ...\a.xml and right
            // path ...\b.xml give "ViewLabel_Document_Articlesa.xml VS b.xml". When the first
            // parameter is not a CompareParameterArticle only the key remains, and when
            // CompareParameters is null Label is left unset.
            string label = "ViewLabel_Document_Articles";

            if (MainViewModel.CompareParameters != null)
            {
                CompareParameterArticle parameterModification = MainViewModel.CompareParameters.FirstOrDefault() as CompareParameterArticle;
                if (parameterModification != null)
                {
                    label += Path.GetFileName(parameterModification.LeftItem.Path);
                    label += " VS ";
                    label += Path.GetFileName(parameterModification.RightItem.Path);
                }
                Label = label;
            }

            // The child is marked visible and selected before its Initialize call so it starts as
            // the active view.
            IView view = new ArticlesCompareView();
            view.VisibleInMainMenu = true;
            view.IsSelected = true;
            view.Initialize(MainViewModel);

            if (MainViewModel.CompareParameters != null)
            {
                // File names and MachineType come from the first parameter whatever its type;
                // MachineType is taken from the left item only and later drives Save.
                if (MainViewModel.CompareParameters.Count > 0)
                {
                    (view as ArticlesCompareView).LeftFileName = MainViewModel.CompareParameters[0].LeftItem.Path;
                    (view as ArticlesCompareView).RightFileName = MainViewModel.CompareParameters[0].RightItem.Path;
                    MachineType = MainViewModel.CompareParameters[0].LeftItem.MachineType;
                }
            }
            m_ChildView = view;
            m_SubViews = new ObservableCollection<IView>();
            m_SubViews.Add(view);

            // SelectedView must be assigned before the next statement, which reaches the child's
            // Manager by casting SelectedView back to ArticlesCompareView in order to subscribe to
            // its changes.
            MainViewModel.SelectedView = m_ChildView;
            (MainViewModel.SelectedView as ArticlesCompareView).Manager.PropertyChanged += Manager_PropertyChanged;
        }

        /// <summary>
        /// Strips any existing " * " marker first so repeated notifications never stack markers,
        /// then re-adds one only while the selected compare view's manager reports modifications;
        /// if another view is selected, the marker is dropped and IsModified becomes false.
        /// </summary>
        private void ChangeHeader()
        {
            string label = Label.Replace(" * ", "");
            ArticlesCompareView articlesCompare = MainViewModel.SelectedView as ArticlesCompareView;
            if (articlesCompare != null && articlesCompare.Manager.IsModified)
            {
                IsModified = true;
                label += " * ";
            }
            else
            {
                IsModified = false;
            }
            Label = label;
        }

        private void Manager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsModified notifications from the manager update the header; other property
            // changes are ignored.
            if (e.PropertyName == "IsModified")
            {
                ChangeHeader();
            }
        }

        #endregion METHODS

        #endregion IView Interface

        #region ITreeView Interface

        private ObservableCollection<IView> m_SubViews;

        public ObservableCollection<IView> SubViews
        {
            get { return m_SubViews; }
        }

        private bool m_IsChildExpanded;

        public bool IsChildExpanded
        {
            get { return m_IsChildExpanded; }
            set
            {
                m_IsChildExpanded = value;
                OnPropertyChanged("IsChildExpanded");
            }
        }

        private bool m_IsSelected;

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                // Selecting this node also expands it to show the child, and deselecting collapses
                // it.
                m_IsSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                IsChildExpanded = m_IsSelected;
            }
        }

        public bool IsClosable => true;

        /// <summary>
        /// Asks to save only when IsModified is set; answering No leaves the files as they are and
        /// the view still closes, since true is returned in every case.
        /// </summary>
        public bool Close()
        {
            if (IsModified)
            {
                if (MessageBox.Show(LocalizationManager.GetLocalizedString("MessageBox_Question_Save_Data", false), Label, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Save();
                }
            }
            Dispose();
            return true;
        }

        #endregion ITreeView Interface

        #region ICompareView implementation

        public void Save()
        {
            ArticlesCompareView articlesCompare = m_ChildView as ArticlesCompareView;

            if (articlesCompare != null)
            {
                // Manager notifications are suspended while the compare entries' positions and
                // tools are cleared and refilled below, and resumed before the catalogs are
                // written.
                articlesCompare.Manager.Suspend();

                ToolArticleCatalog leftToolArticleCatalog = new ToolArticleCatalog();
                ToolArticleCatalog rightToolArticleCatalog = new ToolArticleCatalog();

                foreach (ToolArticleCompare toolArticleCompare in articlesCompare.ToolArticleCompares)
                {
                    // An article number above zero marks the article as present on that side. Its
                    // first physical article's positions are cleared so that only those rebuilt
                    // from the position comparisons remain. The catalog's machine type is stamped
                    // only when at least one article is added.
                    if (toolArticleCompare.LeftToolArticle.Number > 0)
                    {
                        toolArticleCompare.LeftToolArticle.PhysicalToolArticles[0].Positions.Clear();
                        leftToolArticleCatalog.MachineToolArticles.Add(toolArticleCompare.LeftToolArticle);
                        leftToolArticleCatalog.Informations.MachineType = MachineType;
                    }

                    if (toolArticleCompare.RightToolArticle.Number > 0)
                    {
                        toolArticleCompare.RightToolArticle.PhysicalToolArticles[0].Positions.Clear();
                        rightToolArticleCatalog.MachineToolArticles.Add(toolArticleCompare.RightToolArticle);
                        rightToolArticleCatalog.Informations.MachineType = MachineType;
                    }

                    foreach (PositionCompare posCompare in toolArticleCompare.PositionCompares)
                    {
                        // Position number zero counts as a real position here, unlike article and
                        // tool numbers, which must be above zero; negative values mark a side with
                        // no position. Tools are cleared before the tool comparisons below refill
                        // them.
                        if (posCompare.LeftPosition.PositionNumber >= 0)
                        {
                            posCompare.LeftPosition.Tools.Clear();
                            toolArticleCompare.LeftToolArticle.PhysicalToolArticles[0].Positions.Add(posCompare.LeftPosition);
                        }

                        if (posCompare.RightPosition.PositionNumber >= 0)
                        {
                            posCompare.RightPosition.Tools.Clear();
                            toolArticleCompare.RightToolArticle.PhysicalToolArticles[0].Positions.Add(posCompare.RightPosition);
                        }

                        // Each side receives only its own tools with numbers above zero: a row
                        // with left tool 5 and right tool 0 adds tool 5 to the left position only.
                        foreach (ToolCompare toolCompare in posCompare.ToolCompares)
                        {
                            if (toolCompare.LeftTool.ToolNumber > 0)
                            {
                                posCompare.LeftPosition.Tools.Add(toolCompare.LeftTool);
                            }

                            if (toolCompare.RightTool.ToolNumber > 0)
                            {
                                posCompare.RightPosition.Tools.Add(toolCompare.RightTool);
                            }
                        }
                    }
                }

                articlesCompare.Manager.Resume();

                // to Support
                DNCWriterBase dncWriter = DNCWriterFactory.GetWriterForMachineType(MachineType);

                // Without a writer for MachineType nothing is written and the manager keeps its
                // modified state. Otherwise the left catalog goes to the first parameter's left
                // path and the right one to its right path, and the modified state is reset only
                // after both writes return.
                if (dncWriter != null)
                {
                    dncWriter.WriteToolSupport(leftToolArticleCatalog, MainViewModel.CompareParameters[0].LeftItem.Path);
                    dncWriter.WriteToolSupport(rightToolArticleCatalog, MainViewModel.CompareParameters[0].RightItem.Path);
                    articlesCompare.Manager.ResetModified();
                }
            }
        }

        /// <summary>
        /// Set from the first parameter's left item in Initialize; in Save it selects the writer
        /// and is stamped into each catalog that receives an article.
        /// </summary>
        private EnumMachineType MachineType { get; set; }
        private bool m_IsModified;

        /// <summary>
        /// Set by ChangeHeader from the child manager's state and read by Close to decide whether
        /// to prompt.
        /// </summary>
        public bool IsModified
        {
            get { return m_IsModified; }
            set
            {
                m_IsModified = value;
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public EnumTypeDiff DiffType { get; private set; }

        #endregion ICompareView implementation
    }
}
