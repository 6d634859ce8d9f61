/*
 * Flattens each program's tool articles, tools and geometries into one editable row per geometry,
 * grouped per program, and writes those rows back into the program model after each change.
 * Setting Document fills ProgramToolLights. Handlers on every row, its geometry and each
 * per-program row list then call ConvertProgToolToProg, which rebuilds ToolArticles for all
 * programs from the rows. Edits go through the file's command manager, and undo or redo selects
 * this view again. AttachCommandManager runs only on Loaded, so AddToolLight and
 * SortByArticleNumber need the view loaded and a SelectedProgramToolLight set, or they throw on
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Service;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Utilities;
using Obnotec.TISIS.Worker;
using Obnotec.TISIS.ISOAnalyzer;
using System.Linq;
using MahApps.Metro.Controls;
using Obnotec.TISIS.ToolLengthMeasurer;
using Obnotec.TISIS.Service.Logging;
using Geometry = Obnotec.DNCLib.Part.Data.Geometry;

namespace Obnotec.TISIS.Views.Tools.Light
{
  public partial class ToolsLightMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
  {
    #region Member variables
    /// <summary>
    /// Holds the manager whose undo and redo events this view listens to; it stays null until
    /// AttachCommandManager runs on Loaded.
    /// </summary>
    CommandManager.CommandManager m_CommandManager = null;
    private MainViewModel m_MainViewModel;
    private ProgramDocument m_Document;
    private ObservableTrackableCollection<ProgramToolLight> m_ProgramToolLights;
    private ProgramToolLight m_SelectedProgramToolLight;
    #endregion

    #region Construction/Destruction

    public ToolsLightMainView()
    {
      InitializeComponent();
      // XAML bindings resolve against this control's own properties, such as ProgramToolLights and
      // SelectedProgramToolLight.
      DataContext = this;

      m_CommandManager = null;

      // Must exist before Document is assigned, because ConvertProgToProgTool appends into it.
      ProgramToolLights = new ObservableTrackableCollection<ProgramToolLight>();
    }

    /// <summary>
    /// Detaches the row and geometry handlers attached during conversion and AddToolLight, so those
    /// rows no longer rewrite the program.
    /// </summary>
    public void Dispose()
    {
      foreach (ProgramToolLight progToolLight in ProgramToolLights)
      {
        foreach (ToolLight toolLight in progToolLight.ToolLights)
        {
          toolLight.Geometry.PropertyChanged -= ToolLight_PropertyChanged;
          toolLight.PropertyChanged -= ToolLight_PropertyChanged;
        }
      }

      ProgramToolLights.CollectionChanged -= ToolLights_CollectionChanged;
    }

    #endregion

    #region IView (Interface)

    public string Label
    {
      get { return "View_ToolsLight_Label"; }
    }

    public UserControl View
    {
      get { return this; }
    }

    public UserControl MenuBar
    {
      get
      {
        // A new menu bar is built on every read and given this view, the main view model and the
        // current document.
        return new ToolLightMenuBar()
        {
          MainViewModel = MainViewModel,
          Document = Document,
          ToolsLightMainView = this
        };
      }
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    public ImageSource Image
    {
      get
      {
        // Each read loads a fresh image from a relative URI; the properties are set between
        // BeginInit and EndInit.
        BitmapImage image = new BitmapImage();

        image.BeginInit();
        image.UriSource = new Uri("Resources/Views/Tools/Light/ToolsLightView.png", UriKind.Relative);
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
        image.UriSource = new Uri("Resources/Views/Tools/Light/ToolsLightViewSelected.png", UriKind.Relative);
        image.EndInit();

        return image;
      }
    }

    public EnumViewAlignment Alignment
    {
      get { return EnumViewAlignment.Top; }
    }

    public bool VisibleInMainMenu
    {
      get { return m_VisibleInMainMenu; }
      set
      {
        m_VisibleInMainMenu = value;
        OnPropertyChanged("VisibleInMainMenu");
      }
    }

    public void Initialize(MainViewModel _MainViewModel)
    {
      MainViewModel = _MainViewModel;
    }

    public ObservableCollection<IView> SubViews
    {
      // A new empty collection on every read: this view has no sub-views.
      get { return new ObservableCollection<IView>(); }
    }

    public bool IsChildExpanded
    {
      get { return false; }
    }

    public bool IsSelected
    {
      get { return m_IsSelected; }
      set
      {
        m_IsSelected = value;
        OnPropertyChanged("IsSelected");
      }
    }

    public bool IsClosable
    {
      get { return false; }
    }

    /// <summary>
    /// Always refuses to close, matching IsClosable returning false.
    /// </summary>
    public bool Close()
    {
      return false;
    }

    private bool m_VisibleInMainMenu;
    private bool m_IsSelected;

    #endregion
    #region Properties

    public ProgramDocument Document 
    { 
      get
      {
        return m_Document;
      }

      // Assigning converts at once, so Document.File must be non-null; rows are appended to
      // ProgramToolLights without clearing it first.
      set
      {
        m_Document = value;

        ConvertProgToProgTool();

        OnPropertyChanged("Document");
      }
    }

    #endregion
    #region Member functions

    /// <summary>
    /// Creates one row per geometry of each tool of each article; for example, an article with 2
    /// tools of 3 geometries each gives 6 rows, each carrying that article's number and position
    /// and its tool's number and numbering. Geometry values are copied into a GeometryLight rather
    /// than shared.
    /// </summary>
    private void ConvertProgToProgTool()
    {
      foreach (Program x in Document.File.Programs)
      {
        ProgramToolLight programToolLight = new ProgramToolLight();

        programToolLight.Program = x;

        programToolLight.ToolLights = new ObservableTrackableCollection<ToolLight>();


        foreach (ToolArticle xToolArticle in x.ToolArticles)
        {
          foreach (Tool xTool in xToolArticle.Tools)
          {
            foreach (Geometry xGeometry in xTool.Geometries)
            {
              ToolLight toolLight = new ToolLight();

              toolLight.Geometry = new GeometryLight();
              toolLight.Geometry.GeometryNumber = xGeometry.GeometryNumber;
              toolLight.Geometry.X = xGeometry.X;
              toolLight.Geometry.Y = xGeometry.Y;
              toolLight.Geometry.Z = xGeometry.Z;
              toolLight.Geometry.FourthGeometry = xGeometry.FourthGeometry;
              toolLight.Geometry.Radius = xGeometry.Radius;
              toolLight.Geometry.Quadrant = xGeometry.Quadrant;
              toolLight.Geometry.Comment = xGeometry.Comment;

              toolLight.ToolArticleNumber = xToolArticle.Number;
              toolLight.ToolArticlePositionNumber = xToolArticle.Position;
              toolLight.ToolNumber = xTool.ToolNumber;
              toolLight.ToolPositionNumber = xTool.ToolNumbering;
              toolLight.CommandManager = Document.File.CommandManager;

              toolLight.Geometry.CommandManager = Document.File.CommandManager;


              // Both the row and its geometry report changes, so editing any field of either
              // rewrites every program.
              toolLight.PropertyChanged += ToolLight_PropertyChanged;
              toolLight.Geometry.PropertyChanged += ToolLight_PropertyChanged;


              programToolLight.ToolLights.Add(toolLight);
            }
          }
        }

        // The collection handler is attached only after all rows are added, so filling the list
        // does not trigger write-back.
        programToolLight.InitializeTrackable(Document.File.CommandManager);

        programToolLight.ToolLights.CollectionChanged += ToolLights_CollectionChanged;


        ProgramToolLights.Add(programToolLight);
      }
    }


    /// <summary>
    /// Rebuilds every program's ToolArticles from its rows: articles are matched by (Number,
    /// Position), tools within an article by (ToolNumber, ToolNumbering), geometries within a tool
    /// by GeometryNumber. Rows (A1,P1,T5,N1,G1) and (A1,P1,T5,N1,G2) give one article, one tool,
    /// two geometries; two rows with identical keys merge into one geometry, and the later row's
    /// values win.
    /// </summary>
    private void ConvertProgToolToProg()
    {
      foreach (ProgramToolLight xProgramToolLight in ProgramToolLights)
      {
        List<ToolArticle> toolArticles = new List<ToolArticle>();

        foreach (ToolLight xToolLight in xProgramToolLight.ToolLights)
        {
          ToolArticle toolArticle = toolArticles.FirstOrDefault(x => x.Number == xToolLight.ToolArticleNumber && x.Position == xToolLight.ToolArticlePositionNumber);
          if (toolArticle == null)
          {
            toolArticle = new ToolArticle();
            toolArticles.Add(toolArticle);
          }

          // Redundant for a matched article but gives a new one its keys.
          toolArticle.Number = xToolLight.ToolArticleNumber;
          toolArticle.Position = xToolLight.ToolArticlePositionNumber;

          Tool tool = toolArticle.Tools.FirstOrDefault(x => x.ToolNumber == xToolLight.ToolNumber && x.ToolNumbering == xToolLight.ToolPositionNumber);
          if (tool == null)
          {
            tool = new Tool();
            // Newly built tools are marked active; fields not carried by rows get whatever
            // defaults new objects have.
            tool.IsActive = true;
            toolArticle.Tools.Add(tool);
          }

          tool.ToolNumber = xToolLight.ToolNumber;
          tool.ToolNumbering = xToolLight.ToolPositionNumber;

          Geometry geometry = tool.Geometries.FirstOrDefault(x => x.GeometryNumber == xToolLight.Geometry.GeometryNumber);
          if (geometry == null)
          {
            geometry = new Geometry();
            tool.Geometries.Add(geometry);
          }

          geometry.GeometryNumber = xToolLight.Geometry.GeometryNumber;
          geometry.X = xToolLight.Geometry.X;
          geometry.Y = xToolLight.Geometry.Y;
          geometry.Z = xToolLight.Geometry.Z;
          geometry.FourthGeometry = xToolLight.Geometry.FourthGeometry;
          geometry.Radius = xToolLight.Geometry.Radius;
          geometry.Quadrant = xToolLight.Geometry.Quadrant;
          geometry.Comment = xToolLight.Geometry.Comment;
        }

        // The list is replaced wholesale with freshly built objects, not merged into the existing
        // articles.
        xProgramToolLight.Program.ToolArticles = new ObservableTrackableCollection<ToolArticle>(toolArticles);
      }
    }

    private void ToolLights_CollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _E)
    {
      ConvertProgToolToProg();
    }

    private void ToolLight_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
    {
      ConvertProgToolToProg();
    }

    #endregion
    #region Bindable Properties

    public MainViewModel MainViewModel
    {
      get { return m_MainViewModel; }
      set
      {
        m_MainViewModel = value;
        OnPropertyChanged("MainViewModel");
      }
    }

    public ObservableTrackableCollection<ProgramToolLight> ProgramToolLights
    {
      get { return m_ProgramToolLights; }
      set
      {
        m_ProgramToolLights = value;
        OnPropertyChanged("ProgramToolLights");
      }
    }

    public ProgramToolLight SelectedProgramToolLight
    {
      get { return m_SelectedProgramToolLight; }
      set
      {
        m_SelectedProgramToolLight = value;
        OnPropertyChanged("SelectedProgramToolLight");
      }
    }

    #endregion

    /// <summary>
    /// Unsubscribes from the previous manager first, so repeated Loaded events do not double the
    /// handlers; if Document.File is null the old manager stays in the field, unsubscribed.
    /// </summary>
    private void AttachCommandManager()
    {
      if (m_CommandManager != null)
      {
        m_CommandManager.AfterUndo -= AfterRedoUndoEvent;
        m_CommandManager.AfterRedo -= AfterRedoUndoEvent;
      }
      if (Document.File != null)
      {
        m_CommandManager = Document.File.CommandManager;
        m_CommandManager.AfterUndo += AfterRedoUndoEvent;
        m_CommandManager.AfterRedo += AfterRedoUndoEvent;
      }
    }

    /// <summary>
    /// adds a ToolLight to SelectedProgramToolLight
    /// </summary>
    public void AddToolLight()
    {
      // The row is built and wired while the manager is suspended; only the Add is bracketed as
      // one group.
      m_CommandManager.Suspend();

      ToolLight toolLight = new ToolLight();
      toolLight.CommandManager = Document.File.CommandManager;

      // Relies on the ToolLight constructor creating Geometry.
      toolLight.Geometry.CommandManager = Document.File.CommandManager;
      toolLight.Geometry.PropertyChanged += ToolLight_PropertyChanged;
      toolLight.PropertyChanged += ToolLight_PropertyChanged;

      m_CommandManager.Resume();

      m_CommandManager.BeginGroup();
      SelectedProgramToolLight.ToolLights.Add(toolLight);
      m_CommandManager.EndGroup();
    }

    /// <summary>
    /// sorts SelectedProgramToolLight by Article, Tool, Geometry Number
    /// </summary>
    public void SortByArticleNumber()
    {
      // Orders by article number, tool number and geometry number; article position and tool
      // numbering do not take part in the sort.
      m_CommandManager.Suspend();
      ObservableTrackableCollection<ToolLight> toolLights = new ObservableTrackableCollection<ToolLight>(SelectedProgramToolLight.ToolLights);

      var query = toolLights.OrderBy(x => x.ToolArticleNumber)
                            .ThenBy(x => x.ToolNumber)
                            .ThenBy(x => x.Geometry.GeometryNumber);

      // The rows are replaced by a new collection, which gets the write-back handler; no
      // write-back runs here, so the program model picks up the new order at the next row or list
      // change.
      SelectedProgramToolLight.ToolLights = new ObservableTrackableCollection<ToolLight>(query);
      SelectedProgramToolLight.ToolLights.CollectionChanged += ToolLights_CollectionChanged;
      m_CommandManager.Resume();
    }

    #region CommandManager Event Handling
    private void AfterRedoUndoEvent(Object _Sender, CommandManagerEventArgs _E)
    {
      // Makes this view the selected view after any undo or redo on the file.
      MainViewModel.SelectedView = this;
    }
    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string _PropertyName)
    {
      // Copying to a local keeps a handler removed on another thread between the check and the
      // call from causing a null call.
      PropertyChangedEventHandler propertyChanged = PropertyChanged;
      if (propertyChanged != null)
        propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion

    #region Event Handling

    private void BtDeleteGeometry_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The clicked button's Tag carries its row; its handlers are detached before removal so the
      // removed row cannot rewrite the program later.
      ToolLight toolLight = (_Sender as Button).Tag as ToolLight;
      if (toolLight != null)
      {
        toolLight.PropertyChanged -= ToolLight_PropertyChanged;
        toolLight.Geometry.PropertyChanged -= ToolLight_PropertyChanged;

        m_CommandManager.BeginGroup();
        // The removal raises the list change, so the program is rebuilt without that geometry, and
        // a tool or article left with no rows disappears.
        SelectedProgramToolLight.ToolLights.Remove(toolLight);
        m_CommandManager.EndGroup();
      }
    }
    
    private void ToolsLightMainView_OnLoaded(object _Sender, RoutedEventArgs _E)
    {
      // Hooks up the command manager; methods that use m_CommandManager depend on this having run.
      AttachCommandManager();
    }
    
    private void ToolsLightMainView_OnUnloaded(object _Sender, RoutedEventArgs _E)
    {
    }

    private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)  
    {
      ListView listView = _Sender as ListView;
      if (listView != null)
      {
        // Clears the selection immediately, so the list never keeps a selected row; the resulting
        // second SelectionChanged finds the index already -1 and stops.
        listView.SelectedIndex = -1;
      }
    }
    #endregion

    public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
    {
    }
    
    /// <summary>
    /// Each read returns new empty controls: this view adds no window commands or flyouts.
    /// </summary>
    public WindowCommands LeftWindowCommands { get { return new WindowCommands(); } }
    public WindowCommands RightWindowCommands { get { return new WindowCommands(); } }
    public FlyoutsControl Flyouts { get { return new FlyoutsControl(); } }
  }
}
