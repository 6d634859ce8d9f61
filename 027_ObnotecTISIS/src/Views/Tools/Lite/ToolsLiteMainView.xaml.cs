/*
 * A WPF tab view that flattens each tool catalog of the current program into an editable list with
 * one ToolLite per geometry, and writes that list back into the catalog after every edit. Setting
 * Document runs CreateTools, which builds ProgramToolLites and hooks each item and collection to
 * handlers that call RefreshGeometries. RefreshGeometries rebuilds each catalog's Articles array
 * from its flat list. The Loaded event takes the current program's command manager, which
 * AddToolLite, SortByArticleNumber and the delete button need for their transactions, and whose
 * undo and redo events refresh the view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Columns;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Machine;
using Obnotec.TISIS.ToolTiscope.Coordinate;
using ToolGraph = Obnotec.TISIS.ToolTiscope.Coordinate.ToolGraph;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.ValueHolder;

namespace Obnotec.TISIS.Views.Tools.Lite
{
    /// <summary>
    /// Logique d'interaction pour ToolsLiteMainView.xaml
    /// </summary>
    public partial class ToolsLiteMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region Membres privés

        /// <summary>
        /// Set only by InitCommandManager on Loaded, so the public editing methods and the delete
        /// button need the view to have loaded first.
        /// </summary>
        private CommandManager.CommandManager mCommandManager = null;
        private MainViewModel mMainViewModel;
        private ProgramDocumentBase mProgramDocument;

        private bool mVisibleInMainMenu;
        private bool mIsSelected;
        private ObservableTrackableCollection<ProgramToolLite> mProgramToolLites;

        #endregion

        #region Constructeur

        public ToolsLiteMainView()
        {
            InitializeComponent();

            // XAML bindings resolve against this view's own properties, such as ProgramToolLites
            // and SelectedProgramToolLite.
            this.DataContext = this;

            mCommandManager = null;
            // Created before Document can be set, because CreateTools adds into this collection
            // rather than creating it.
            ProgramToolLites = new ObservableTrackableCollection<ProgramToolLite>();
        }

        /// <summary>
        /// Removes the handlers that CreateTools attached to each item, its ToolGraph and each
        /// per-program collection, so that these objects stop calling back into this view.
        /// </summary>
        public void Dispose()
        {
            foreach (ProgramToolLite progTiscope in ProgramToolLites)
            {
                foreach (ToolLite toolLight in progTiscope.ToolLites)
                {
                    toolLight.ToolGraph.PropertyChanged -= ToolLight_PropertyChanged;
                    toolLight.PropertyChanged -= ToolLight_PropertyChanged;
                }

                progTiscope.ToolLites.CollectionChanged -= ToolLights_CollectionChanged;
            }

            this.ProgramToolLites.CollectionChanged -= ToolLights_CollectionChanged;
        }

        #endregion

        #region Propriétés (Interfaces)

        public string Label => TisisLocalization.COMPONENT_TOOLS_LIBELLE;
        public UserControl View => this;

        /// <summary>
        /// Each read builds a new menu bar wired to the current view model, document and this view,
        /// so it picks up the values as they are at that moment.
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                ToolLiteMenuBar toolLiteMenuBar = new ToolLiteMenuBar();
                toolLiteMenuBar.MainViewModel = MainViewModel;
                toolLiteMenuBar.Document = Document;
                toolLiteMenuBar.ToolsLiteMainView = this;

                return toolLiteMenuBar;
            }
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        /// <summary>
        /// Each read copies the colour from the application resource into a new brush instead of
        /// handing out the shared resource.
        /// </summary>
        public Brush MainMenuSelectedColor => new SolidColorBrush((Application.Current.Resources["MenuSelectedBackgroundColor"] as SolidColorBrush).Color);
        public Brush MainMenuColor => new SolidColorBrush((Application.Current.Resources["MenuBackgroundColor"] as SolidColorBrush).Color);

        public ImageSource Image
        {
            get
            {
                // A new bitmap is loaded from the icon URI on every read; BeginInit and EndInit
                // bracket the UriSource assignment so the image loads with that source.
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(TisisLocalization.ICON_TOOL);
                image.EndInit();

                return image;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(TisisLocalization.ICON_TOOL_SELECTED);
                image.EndInit();

                return image;
            }
        }

        public EnumViewAlignment Alignment => EnumViewAlignment.Left;

        public bool VisibleInMainMenu
        {
            get => mVisibleInMainMenu;
            set
            {
                mVisibleInMainMenu = value;

                OnPropertyChanged("VisibleInMainMenu");
            }
        }

        /// <summary>
        /// Only stores the view model; the tool list is built later, when Document is set.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }

        public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

        public Boolean IsChildExpanded => false;

        public Boolean IsSelected
        {
            get { return mIsSelected; }
            set
            {
                mIsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public Boolean IsClosable => false;

        public Boolean Close()
        {
            return false;
        }

        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands => new MahApps.Metro.Controls.WindowCommands();
        public MahApps.Metro.Controls.WindowCommands RightWindowCommands => new MahApps.Metro.Controls.WindowCommands();
        public MahApps.Metro.Controls.FlyoutsControl Flyouts => new MahApps.Metro.Controls.FlyoutsControl();
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
        }

        public Boolean IsLiteView => true;

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Walks catalog, then article, then tool, then geometry, and makes one ToolLite per
        /// geometry. For example, an article with two tools that each have three geometries gives
        /// six ToolLites. Entries are appended to whatever ProgramToolLites already holds.
        /// Document.CurrentProgram must be non-null here.
        /// </summary>
        private void CreateTools()
        {
            foreach (Obnotec.DNCLib.Part.Data.ToolCatalog toolCatalog in Document.CurrentProgram.ToolCatalogs)
            {
                ProgramToolLite progTiscope = new ProgramToolLite();
                progTiscope.ToolCatalog = toolCatalog;
                progTiscope.ToolLites = new ObservableTrackableCollection<ToolLite>();

                foreach (Obnotec.DNCLib.Part.Data.ToolArticle article in toolCatalog.Articles)
                {
                    foreach (Obnotec.DNCLib.Part.Data.Tool tool in article.Tools)
                    {
                        foreach (Obnotec.DNCLib.Part.Data.Geometry geometry in tool.Geometries)
                        {
                            ToolLite toolLight = new ToolLite();
                            // ToolGraph holds the geometry values that are edited. The ToolLite
                            // itself holds the article and tool keys that RefreshGeometries later
                            // groups on.
                            toolLight.ToolGraph = new ToolGraph();

                            toolLight.ToolGraph.ToolArticleProgramNumber = geometry.ProgramNumber;

                            toolLight.ToolGraph.Date = geometry.Date;
                            toolLight.ToolGraph.Point_X = geometry.Point_X;
                            toolLight.ToolGraph.Point_Y = geometry.Point_Y;
                            toolLight.ToolGraph.Retract_Z = geometry.Retract_Z;

                            toolLight.ToolGraph.Length = geometry.Length;
                            toolLight.ToolGraph.Wear_x = geometry.Wear_x;
                            toolLight.ToolGraph.Wear_z = geometry.Wear_z;

                            toolLight.ArticleNumber = article.Number;
                            toolLight.ToolArticleType = article.ToolArticleType;
                            toolLight.ToolNumber = tool.ToolNumber;
                            toolLight.ToolType = tool.ToolType;

                            toolLight.CommandManager = Document.CurrentProgram.CommandManager;
                            toolLight.ToolGraph.CommandManager = Document.CurrentProgram.CommandManager;

                            // Handlers are attached only after every value has been copied in, so
                            // filling the item does not start a write-back for each property.
                            toolLight.PropertyChanged += ToolLight_PropertyChanged;
                            toolLight.ToolGraph.PropertyChanged += ToolLight_PropertyChanged;

                            progTiscope.ToolLites.Add(toolLight);
                        }
                    }
                }

                progTiscope.CommandManager = Document.CurrentProgram.CommandManager;
                // Subscribed after the loop for the same reason: the initial Adds above do not
                // rebuild the catalog.
                progTiscope.ToolLites.CollectionChanged += ToolLights_CollectionChanged;

                ProgramToolLites.Add(progTiscope);
            }
        }

        /// <summary>
        /// Rebuilds each catalog from its flat list. Items are grouped into articles by number and
        /// type, then into tools by number and type, then into geometries by program number. For
        /// example, items (article 12, tool 3, program 1) and (12, 3, program 2) give one article,
        /// one tool and two geometries. If both had program 1, they would give one geometry holding
        /// the second item's values. Articles with no item in the list disappear, and an empty list
        /// yields an empty array.
        /// </summary>
        private void RefreshGeometries()
        {
            foreach (ProgramToolLite progTiscope in ProgramToolLites)
            {
                // Starts empty on every call, so each article in the result is built fresh from
                // the list rather than taken from the previous catalog.
                List<Obnotec.DNCLib.Part.Data.ToolArticle> toolArticles = new List<Obnotec.DNCLib.Part.Data.ToolArticle>();

                foreach (ToolLite toollight in progTiscope.ToolLites)
                {
                    Obnotec.DNCLib.Part.Data.ToolArticle toolArticle = toolArticles.FirstOrDefault(_Article => _Article.Number == toollight.ArticleNumber && _Article.ToolArticleType == toollight.ToolArticleType);
                    if (toolArticle == null)
                    {
                        toolArticle = new Obnotec.DNCLib.Part.Data.ToolArticle();
                        toolArticles.Add(toolArticle);
                    }

                    toolArticle.Number = toollight.ArticleNumber;
                    toolArticle.ToolArticleType = toollight.ToolArticleType;

                    Obnotec.DNCLib.Part.Data.Tool toolChange1 = toolArticle.Tools.FirstOrDefault(_Tool => _Tool.ToolNumber == toollight.ToolNumber && _Tool.ToolType == toollight.ToolType);
                    if (toolChange1 == null)
                    {
                        toolChange1 = new Obnotec.DNCLib.Part.Data.Tool();
                        // A tool created during this rebuild is flagged variable.
                        toolChange1.IsVariable = true;
                        toolArticle.Tools.Add(toolChange1);
                    }

                    toolChange1.ToolNumber = toollight.ToolNumber;
                    toolChange1.ToolType = toollight.ToolType;

                    Obnotec.DNCLib.Part.Data.Geometry geometry = toolChange1.Geometries.FirstOrDefault(geometry1 => geometry1.ProgramNumber == toollight.ToolGraph.ToolArticleProgramNumber);
                    if (geometry == null)
                    {
                        geometry = new Obnotec.DNCLib.Part.Data.Geometry();
                        toolChange1.Geometries.Add(geometry);
                    }

                    geometry.ProgramNumber = toollight.ToolGraph.ToolArticleProgramNumber;
                    geometry.Point_X = toollight.ToolGraph.Point_X;
                    geometry.Point_Y = toollight.ToolGraph.Point_Y;
                    geometry.Retract_Z = toollight.ToolGraph.Retract_Z;

                    geometry.Wear_x = toollight.ToolGraph.Wear_x;
                    geometry.Wear_z = toollight.ToolGraph.Wear_z;
                    geometry.Length = toollight.ToolGraph.Length;
                    geometry.Date = toollight.ToolGraph.Date;
                }

                // Replaces the whole array, so any article content not carried by a ToolLite is
                // lost.
                progTiscope.ToolCatalog.Articles = toolArticles.ToArray();

            }
        }

        private void ToolLights_CollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _E)
        {
            RefreshGeometries();
        }

        /// <summary>
        /// Fires for every property change on any ToolLite or its ToolGraph, so each edit rebuilds
        /// every catalog in the view, not just the one edited.
        /// </summary>
        private void ToolLight_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            RefreshGeometries();
        }


        #endregion

        #region Propriétés implémentées

        public ProgramDocumentBase Document
        {
            get { return mProgramDocument; }
            // Every assignment runs CreateTools against the new document's current program.
            set
            {
                mProgramDocument = value;
                CreateTools();

                OnPropertyChanged("Document");
            }
        }

        public MainViewModel MainViewModel
        {
            get { return mMainViewModel; }
            set
            {
                mMainViewModel = value;

                OnPropertyChanged("MainViewModel");
            }
        }

        public ObservableTrackableCollection<ProgramToolLite> ProgramToolLites
        {
            get { return mProgramToolLites; }
            set
            {
                mProgramToolLites = value;

                OnPropertyChanged("ProgramToolLites");
            }
        }

        private ProgramToolLite mProdToolLite;
        public ProgramToolLite SelectedProgramToolLite
        {
            get { return mProdToolLite; }
            set { mProdToolLite = value; OnPropertyChanged("SelectedProgramToolLite"); }
        }

        #endregion

        #region Méthodes implémentées

        public UserControl ViewControlContext => null;

        #endregion
        #region Membres privés

        /// <summary>
        /// Detaches from the previous command manager before attaching, so repeated Loaded events
        /// do not register the undo and redo handlers twice. If CurrentProgram is null, the old
        /// manager stays in the field but no longer raises these handlers here.
        /// </summary>
        private void InitCommandManager()
        {
            if (mCommandManager != null)
            {
                mCommandManager.AfterRedoEvent -= AfterRedoUndoEvent;
                mCommandManager.AfterUndoEvent -= AfterRedoUndoEvent;
            }

            if (Document.CurrentProgram != null)
            {
                mCommandManager = Document.CurrentProgram.CommandManager;
                mCommandManager.AfterRedoEvent += AfterRedoUndoEvent;
                mCommandManager.AfterUndoEvent += AfterRedoUndoEvent;
            }
        }

        #endregion

        #region Méthodes Publiques

        /// <summary>
        /// Requires a loaded view and a non-null SelectedProgramToolLite. The new item is set up
        /// inside a transaction; the Add, which raises CollectionChanged and so runs
        /// RefreshGeometries, happens between Execute and EndExecute.
        /// </summary>
        public void AddToolLite()
        {
            mCommandManager.BeginTransaction();

            ToolLite toolLight = new ToolLite();

            toolLight.CommandManager = Document.CurrentProgram.CommandManager;
            toolLight.ToolGraph.CommandManager = Document.CurrentProgram.CommandManager;

            // The new item carries default keys until edited; each later edit rebuilds the catalog
            // with its current values.
            toolLight.ToolGraph.PropertyChanged += ToolLight_PropertyChanged;
            toolLight.PropertyChanged += ToolLight_PropertyChanged;

            mCommandManager.EndTransaction();

            mCommandManager.Execute();

            SelectedProgramToolLite.ToolLites.Add(toolLight);

            mCommandManager.EndExecute();
        }

        /// <summary>
        /// Orders by article number, then tool number, then geometry program number. For example,
        /// items with (article, tool) of (5,1), (2,4) and (2,1) end up as (2,1), (2,4), (5,1).
        /// </summary>
        public void SortByArticleNumber()
        {
            mCommandManager.BeginTransaction();

            // The ordering is computed from a copy of the selected program's list.
            ObservableTrackableCollection<ToolLite> sortedToolLite = SelectedProgramToolLite.ToolLites.ToObservableCollection();
            var sortedEnum = sortedToolLite.OrderBy(_Tool => _Tool.ArticleNumber).ThenBy(_Tool => _Tool.ToolNumber).ThenBy(_Tool => _Tool.ToolGraph.ToolArticleProgramNumber);

            // The handler moves to the new collection, which is not written back through
            // RefreshGeometries at this point.
            SelectedProgramToolLite.ToolLites.CollectionChanged -= ToolLights_CollectionChanged;
            SelectedProgramToolLite.ToolLites = sortedEnum.ToObservableCollection();
            SelectedProgramToolLite.ToolLites.CollectionChanged += ToolLights_CollectionChanged;

            mCommandManager.EndTransaction();
        }

        /// <summary>
        /// After an undo or redo changes the underlying data, the view model is asked to refresh
        /// this view so the bindings show the restored values.
        /// </summary>
        private void AfterRedoUndoEvent(object _Sender, CommandManagerEventArgs _E)
        {
            MainViewModel.RefreshView(this);
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }


        /// <summary>
        /// The clicked button's DataContext is the row's ToolLite. A DataContext of any other type
        /// does nothing.
        /// </summary>
        private void BtDeleteGeometry_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolLite toolLight = (_Sender as Button).DataContext as ToolLite;
            if (toolLight != null)
            {
                // Detached before removal, so the removed item no longer triggers rebuilds. The
                // Remove itself raises CollectionChanged, and the rebuild then drops that geometry
                // from the catalog.
                toolLight.PropertyChanged -= ToolLight_PropertyChanged;
                toolLight.ToolGraph.PropertyChanged -= ToolLight_PropertyChanged;

                mCommandManager.Execute();

                SelectedProgramToolLite.ToolLites.Remove(toolLight);

                mCommandManager.EndExecute();
            }

        }

        /// <summary>
        /// The command manager is fetched here rather than in the constructor, because Document,
        /// and with it the current program, is assigned after construction.
        /// </summary>
        private void ToolsLightMainView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            InitCommandManager();
        }

        private void ToolsLightMainView_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
        }

        private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            ListView listView = _Sender as ListView;
            if (listView == null)
                return;

            // Clears the selection at once so the list never keeps a highlighted row. Setting -1
            // raises this event again, but the selection is then already empty.
            listView.SelectedIndex = -1;
        }
    }
}
