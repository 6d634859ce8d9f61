/*
 * Builds a WPF control that compares the tool articles of a program document with those of a
 * catalog or a second document, and lays them out as rows. Both constructors copy the document's
 * tool systems, fill ToolArticleSynchronizers through ToolArticleSynchronizer.ChangeList, then run
 * LayoutToolArticles, SynchronizeToolArticles and UpdateHeight before InitializeComponent. The
 * control is its own DataContext, and its properties raise PropertyChanged for the bindings. The
 * ToolArticleSynchronizers setter and the collection handler keep the items subscribed, so that a
 * Spindle change on one row moves every row after it in the collection view and recomputes the
 * height.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.ModelUsers;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;

#endregion Using Directives

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
  /// <summary>
  /// Interaction logic for ImportCatalogCompareView.xaml
  /// </summary>
  public partial class ImportCatalogCompareView: UserControl, INotifyPropertyChanged
  {
    #region Fields

    private ImportCatalogWindow catalogWindow;
    private ProgramDocumentBase programDocument;

    private ObservableCollection<ToolArticleSynchronizer> toolArticleSynchronizers;

    private ProgramChannel programChannel;
    private int displayGroup;
    private bool isLoaded;
    private bool isBusy;
    private ObservableCollection<ToolSystemDisplay> toolSystems;
    private string fileName;
    private int activeIndex;
    private EnumImportCatalogMode mode;
    private string headerFirstColumn;
    private string headerSecondColumn;
    private ProgramDocumentBase documentResult;
    private PropertyChangedEventHandler propertyChanged;

    #endregion Fields

    /// <summary>
    /// Takes articles from the window's ProgramCatalog when it is non-null, otherwise from the
    /// document's own tool catalog, both filtered by the program name. Rows are built without
    /// colour in this constructor.
    /// </summary>
    public ImportCatalogCompareView( ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document, string _ProgramName,
                                     EnumImportCatalogMode _Mode )
    {
      // Mode is assigned through the property, so "CanBack" is raised before anything else is set
      // up.
      Mode = _Mode;
      // Bindings in the XAML resolve against this control's own properties, such as
      // HeaderFirstColumn and ToolSystems.
      this.DataContext = this;

      this.catalogWindow = _MainWindow;
      this.Document     = _Document;
      this.FileName     = _ProgramName;
      this.HeaderFirstColumn  = LocalizationManager.Translate( "ImportCatalogCompareView.Header1", false );
      // A null second header leaves the second column untitled in this mode.
      this.HeaderSecondColumn = null;
      this.ActiveIndex = 0;
      // The copy is made before ChangeList, which receives this collection together with the
      // synchronizer list.
      this.ToolSystems = new ObservableCollection<ToolSystemDisplay>( this.Document.ToolSystems.GetList( ) );
      // Assigning through the property attaches CollectionChanged, so items that ChangeList adds
      // with Add get a PropertyChanged handler.
      this.ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>( );
      List<ToolArticle> lToolArticles;
      if( _MainWindow.ProgramCatalog != null )
        lToolArticles = ToolArticleSynchronizer.GetListArticles( this.Document, _MainWindow.ProgramCatalog, this.FileName );
      else
        lToolArticles = ToolArticleSynchronizer.GetListArticles( this.Document, this.Document.Part.ToolCatalog.ToolArticles, this.FileName );
      // Fills ToolArticleSynchronizers from the article list. The last argument turns colouring
      // off.
      ToolArticleSynchronizer.ChangeList( this.Document, lToolArticles, this.ToolArticleSynchronizers, this.ToolSystems, this.Mode, false );
      // The layout steps run before InitializeComponent, so they work on the synchronizer objects
      // rather than on created visuals.
      this.LayoutToolArticles( );
      this.SynchronizeToolArticles( );
      this.UpdateHeight( );
      this.InitializeComponent( );
    }






    /// <summary>
    /// Takes the articles from every tool catalog of a second document rather than from a named
    /// program. Column headers and colouring depend on the mode and on the window.
    /// </summary>
    public ImportCatalogCompareView( ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document,
                                     ProgramDocumentBase _NewDocument,
                                     EnumImportCatalogMode                        _Mode )
    {
      Mode = _Mode;
      this.DataContext = this;

      this.catalogWindow = _MainWindow;
      this.Document     = _Document;
      // In BackToCat mode both columns get a translated header. In any other mode only the first
      // column is titled, as in the other constructor.
      if( EnumImportCatalogMode.BackToCat == Mode )
      {
        this.HeaderFirstColumn  = LocalizationManager.Translate( "ImportCatalogCompareView.Header2", false );
        this.HeaderSecondColumn = LocalizationManager.Translate( "ImportCatalogCompareView.Header3", false );
      }
      else
      {
        this.HeaderFirstColumn  = LocalizationManager.Translate( "ImportCatalogCompareView.Header1", false );
        this.HeaderSecondColumn = null;
      }
      this.ActiveIndex = 0;
      this.ToolSystems = new ObservableCollection<ToolSystemDisplay>( this.Document.ToolSystems.GetList( ) );
      this.ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>( );
      // SelectMany flattens the articles of all catalogs into one list. An empty ToolCatalogs
      // gives an empty list.
      var lToolArticles =
        _NewDocument.Part.ToolCatalogs.SelectMany( a => a.ToolArticles ).ToList( );
      // Colouring is enabled only when the window reports a program catalog.
      bool bColorful = _MainWindow.HasProgramCatalog;
      ToolArticleSynchronizer.ChangeList( this.Document, lToolArticles, this.ToolArticleSynchronizers,
                                          this.ToolSystems, this.Mode, bColorful );
      this.LayoutToolArticles( );
      this.SynchronizeToolArticles( );
      this.UpdateHeight( );
      this.InitializeComponent( );
    }
    /// <summary>
    /// Gets or sets the mode.
    /// </summary>
    /// <value>
    /// The mode.
    /// </value>
    public EnumImportCatalogMode Mode
    {
      get
      {
        return mode;
      }
      set
      {
        mode = value;
        // Raises "CanBack" rather than "Mode", because CanBack is computed from this value and the
        // bindings need to re-read it.
        OnPropertyChanged( "CanBack" );
      }
    }

    /// <summary>
    /// Gets or sets the document.
    /// </summary>
    /// <value>
    /// The document.
    /// </value>
    public ProgramDocumentBase Document
    {
      get
      {
        return programDocument;
      }
      set
      {
        programDocument = value;
        OnPropertyChanged( "Document" );
      }
    }

    /// <summary>
    /// Gets or sets the header first column.
    /// </summary>
    /// <value>
    /// The header first column.
    /// </value>
    public string HeaderFirstColumn
    {
      get
      {
        return headerFirstColumn;
      }
      set
      {
        headerFirstColumn = value;
        OnPropertyChanged( "HeaderFirstColumn" );
      }
    }

    /// <summary>
    /// Gets or sets the header second column.
    /// </summary>
    /// <value>
    /// The header second column.
    /// </value>
    public string HeaderSecondColumn
    {
      get
      {
        return headerSecondColumn;
      }
      set
      {
        headerSecondColumn = value;
        OnPropertyChanged( "HeaderSecondColumn" );
      }
    }

    /// <summary>
    /// Gets or sets the document result.
    /// </summary>
    /// <value>
    /// The document result.
    /// </value>
    public ProgramDocumentBase DocumentResult
    {
      get
      {
        return documentResult;
      }
      set
      {
        // No PropertyChanged is raised here, so a binding to DocumentResult does not see later
        // assignments.
        documentResult = value;
      }
    }
    /// <summary>
    /// Gets the tool article all CollectionView.
    /// </summary>
    /// <value>
    /// Type: <see cref="ListCollectionView"/>. <see cref="ToolArticleSynchronizers"/> ListCollectionView.
    /// </value>
    public ListCollectionView ToolArticleSynchronizersCollection
    {
      get
      {
        // Reads the CollectionViewSource stored under this resource key. If no such resource is
        // found, the property returns null.
        var tResource = Resources[ "rPCCollectionViewSource" ] as CollectionViewSource;
        // The view is cast to ListCollectionView, which the Spindle handler needs for IndexOf,
        // Count and GetItemAt.
        return ((ListCollectionView)( tResource == null ? null : tResource.View ));
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="ToolArticleSynchronizers"/> collection.
    /// </summary>
    /// <value>
    /// The <see cref="ObservableCollection{T}"/> collection of the <see cref="ToolArticleSynchronizer"/> objects.
    /// </value>
    public ObservableCollection<ToolArticleSynchronizer> ToolArticleSynchronizers
    {
      get
      {
        return toolArticleSynchronizers;
      }
      set
      {
        // Unsubscribes the old collection and its items before replacing it. Otherwise rows that
        // are no longer shown would still shift the layout.
        if( toolArticleSynchronizers != null )
        {
          foreach( ToolArticleSynchronizer toolArticle in toolArticleSynchronizers )
            toolArticle.PropertyChanged -= ToolArticleSynchronizerOnPropertyChanged;
          toolArticleSynchronizers.CollectionChanged -= ToolArticleSynchronizersOnCollectionChanged;
        }

        toolArticleSynchronizers = value;

        // A null value leaves nothing subscribed. Existing items of a new collection are hooked
        // here, and later ones through CollectionChanged.
        if( toolArticleSynchronizers != null )
        {
          foreach( ToolArticleSynchronizer toolArticle in toolArticleSynchronizers )
            toolArticle.PropertyChanged += ToolArticleSynchronizerOnPropertyChanged;
          toolArticleSynchronizers.CollectionChanged += ToolArticleSynchronizersOnCollectionChanged;
        }

        OnPropertyChanged( "ToolArticleSynchronizers" );
      }
    }

    private void ToolArticleSynchronizersOnCollectionChanged( object _Sender, NotifyCollectionChangedEventArgs _E )
    {
      NotifyCollectionChangedAction notifyCollectionChangedAction = _E.Action;
      // Only Add, Remove and Replace change the subscriptions. A Move keeps the same items.
      switch( notifyCollectionChangedAction )
      {
        case NotifyCollectionChangedAction.Add:
          foreach( ToolArticleSynchronizer toolArticle in _E.NewItems )
            toolArticle.PropertyChanged += ToolArticleSynchronizerOnPropertyChanged;
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach( ToolArticleSynchronizer toolArticle in _E.OldItems )
            toolArticle.PropertyChanged -= ToolArticleSynchronizerOnPropertyChanged;
          break;
        case NotifyCollectionChangedAction.Replace:
          foreach( ToolArticleSynchronizer toolArticle in _E.OldItems )
            toolArticle.PropertyChanged -= ToolArticleSynchronizerOnPropertyChanged;
          foreach( ToolArticleSynchronizer toolArticle in _E.NewItems )
            toolArticle.PropertyChanged += ToolArticleSynchronizerOnPropertyChanged;
          break;
      }
    }

    /// <summary>
    /// Ignores any sender that is not a ToolArticleSynchronizer, and any property other than
    /// "Spindle".
    /// </summary>
    private void ToolArticleSynchronizerOnPropertyChanged( object _Sender, PropertyChangedEventArgs _E )
    {
      ToolArticleSynchronizer tool = _Sender as ToolArticleSynchronizer;
      if( tool == null )
        return;
      if( string.Equals( _E.PropertyName, "Spindle" ) )
      {
        var dCollectionView = ToolArticleSynchronizersCollection;
        // The shift equals the spindle font size, negated when the spindle is not selected. For
        // example, a font size of 12 moves every following row up by 12 when unselected, or down by
        // 12 when selected.
        var iFont = (int)tool.SpindleFontSize;
        if( false == tool.IsSpindleSelected )
        {
          iFont = -iFont;
        }
        // This is the index of the first row below the changed tool. With the tool at index 2 of
        // five rows, it is 3, so rows 3 and 4 move. If IndexOf returns -1, it is 0 and every row
        // moves.
        int iDispatchPriority = dCollectionView.IndexOf( tool ) + 1;
        // When the tool is the last row, nothing below it needs to move.
        if( iDispatchPriority < dCollectionView.Count )
        {
          for( int i = iDispatchPriority; i < dCollectionView.Count; i += 1 )
          {
            var toolItem = (ToolArticleSynchronizer)dCollectionView.GetItemAt( i );
            // Rectangle is a value type, so a new one is assigned instead of changing Top in
            // place. Left, width and height stay the same, and only Top moves by iFont.
            toolItem.ToolTPointRectangle = new Rectangle(toolItem.ToolTPointRectangle.Left,
                                                        toolItem.ToolTPointRectangle.Top + iFont,
                                                        toolItem.ToolTPointRectangle.Width,
                                                        toolItem.ToolTPointRectangle.Height);
            toolItem.ToolLPointRectangle = new Rectangle(toolItem.ToolLPointRectangle.Left,
                                                        toolItem.ToolLPointRectangle.Top + iFont,
                                                        toolItem.ToolLPointRectangle.Width,
                                                        toolItem.ToolLPointRectangle.Height);
            // The row offset moves by the same amount as both rectangles, so all three stay
            // aligned.
            toolItem.YOffset =  toolItem.YOffset + iFont;
          }
        }
        // Runs even when no row moved, so the total height also reflects a change on the last row.
        UpdateHeight( );
      }
    }

    

    /// <summary>
    /// Gets a value indicating whether this <see cref="ImportCatalogCompareView"/> is back.
    /// </summary>
    /// <value>
    /// <c>true</c> if back; otherwise, <c>false</c>.
    /// </value>
    public bool CanBack
    {
      get
      {
        // True only in BackToCat mode. The Mode setter raises the change notification for this
        // value.
        return ( ( Mode == EnumImportCatalogMode.BackToCat ) );
      }
    }

    /// <summary>
    /// Gets or sets the tool systems.
    /// </summary>
    /// <value>
    /// The tool systems.
    /// </value>
    public ObservableCollection<ToolSystemDisplay> ToolSystems
    {
      get
      {
        return toolSystems;
      }
      set
      {
        // Replacing the collection notifies bindings. Unlike ToolArticleSynchronizers, no item
        // events are attached here.
        toolSystems  = value;
        OnPropertyChanged( "ToolSystems" );
      }
    }
  }
}
