/*
 * Shows one tool system as a described picture plus a list of position areas that are marked on
 * it. Setting ToolSystemDisplay fills the description and image right away. The position list is
 * rebuilt only when a non-null Document is assigned. That rebuild reads ToolSystemDisplay, so the
 * tool system must be set first. Each mounted or grouped position gets a rectangle on the picture
 * and a state. The state comes from comparing the position's cutter with the document's tool
 * catalog entry for this tool system.
 */
#region

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AddArticle;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;

#endregion

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    /// <summary>
    /// Interaktionslogik für ImportCatalogToolSystemView.xaml
    /// </summary>
    public partial class ImportCatalogToolSystemView : UserControl, INotifyPropertyChanged
    {
        private BitmapImage _toolSystemImage;

        private string _toolSystemDescription;

        private ObservableCollection<ArticlePositionSpace> _articlePositionSpaces;

        public ImportCatalogToolSystemView()
        {
            // The collection is created before InitializeComponent, so it is non-null from the
            // moment the control is built. OnDocumentChanged later replaces it with a new instance
            // rather than clearing it.
            this.ArticlePositionSpaces = new ObservableCollection<ArticlePositionSpace>();
            this.InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(nameof(Document), typeof(ProgramDocumentBase), typeof(ImportCatalogToolSystemView), new FrameworkPropertyMetadata(default(ProgramDocumentBase), FrameworkPropertyMetadataOptions.AffectsRender, DocumentPropertyChangedCallback));

        /// <summary>
        /// Only a non-null new document triggers a rebuild. Setting Document to null leaves the
        /// previously built position list in place.
        /// </summary>
        private static void DocumentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is ImportCatalogToolSystemView typedObject)
            {
                if (_DependencyPropertyChangedEventArgs.NewValue is ProgramDocumentBase _ProgramDocumentBase)
                {
                    typedObject.OnDocumentChanged();
                }
            }
        }

        public static readonly DependencyProperty ToolSystemProperty = DependencyProperty.Register(nameof(ToolSystemDisplay), typeof(ToolSystemDisplay), typeof(ImportCatalogToolSystemView), new FrameworkPropertyMetadata(default(ToolSystemDisplay), FrameworkPropertyMetadataOptions.AffectsRender, ImportCatalogToolSystemPropertyChangedCallback));

        /// <summary>
        /// Fills the description and picture from a non-null new value. Setting it to null keeps
        /// the old description and image. The position list is not rebuilt here; that happens only
        /// when Document changes.
        /// </summary>
        private static void ImportCatalogToolSystemPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is ImportCatalogToolSystemView typedObject)
            {
                if (_DependencyPropertyChangedEventArgs.NewValue is ToolSystemDisplay _ToolSystemDisplay)
                {
                    typedObject.ToolSystemDescription = _ToolSystemDisplay.Description;

                    // The image is decoded from the stream supplied by the picture margin.
                    // StreamSource must be assigned between BeginInit and EndInit for BitmapImage
                    // to load it.
                    typedObject.ToolSystemImage = new BitmapImage();
                    typedObject.ToolSystemImage.BeginInit();
                    typedObject.ToolSystemImage.StreamSource = _ToolSystemDisplay.PictureMargin.PictureBinaryAsStream;
                    typedObject.ToolSystemImage.EndInit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the programm document.
        /// </summary>
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase) this.GetValue(DocumentProperty); }
            set { this.SetValue(DocumentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tool system.
        /// </summary>
        public ToolSystemDisplay ToolSystemDisplay
        {
            get { return (ToolSystemDisplay) this.GetValue(ToolSystemProperty); }
            set { this.SetValue(ToolSystemProperty, value); }
        }

        /// <summary>
        /// Gets the tool system description.
        /// </summary>
        public string ToolSystemDescription
        {
            get { return this._toolSystemDescription; }
            set
            {
                this._toolSystemDescription = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the tool system picture.
        /// </summary>
        public BitmapImage ToolSystemImage
        {
            get { return this._toolSystemImage; }
            set
            {
                this._toolSystemImage = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the article positions.
        /// </summary>
        public ObservableCollection<ArticlePositionSpace> ArticlePositionSpaces
        {
            get { return _articlePositionSpaces; }
            set
            {
                _articlePositionSpaces = value;
                this.OnPropertyChanged();
            }
        }

        #region OnPropertyChanged

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation. The property name defaults to the calling
        /// member's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var lPropertyChangedHandler = this.PropertyChanged;
            lPropertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion OnPropertyChanged

        #region Private methods

        /// <summary>
        /// On document changed.
        /// </summary>
        private void OnDocumentChanged()
        {
            // Assigning a fresh collection raises PropertyChanged for ArticlePositionSpaces, so
            // anything bound to the old instance switches to the new one.
            this.ArticlePositionSpaces = new ObservableCollection<ArticlePositionSpace>();

            // Positions are visited in ascending SystemPositionNo order, which fixes the order of
            // the resulting list. Positions in any state other than Mounted or Grouped are left
            // out.
            foreach (var lPosition in this.ToolSystemDisplay.Positions.OrderBy(_P => _P.SystemPositionNo))
            {
                // A mounted position keeps its own BoundRectangle.
                if (lPosition.State == EnumPositionState.Mounted)
                {
                    ArticlePositionSpace lArticlePositionSpace = new ArticlePositionSpace();
                    lArticlePositionSpace.PositionDisplay = lPosition;
                    lArticlePositionSpace.BoundRectangle = lPosition.BoundRectangle;
                    lArticlePositionSpace.ArticleState = GetArticleState(lPosition);
                    this.ArticlePositionSpaces.Add(lArticlePositionSpace);
                }
                else if (lPosition.State == EnumPositionState.Grouped)
                {
                    ArticlePositionSpace lArticlePositionSpace = new ArticlePositionSpace();
                    lArticlePositionSpace.PositionDisplay = lPosition;
                    lArticlePositionSpace.BoundRectangle = GetBoundRectangle(lPosition);
                    lArticlePositionSpace.ArticleState = GetArticleState(lPosition);
                    this.ArticlePositionSpaces.Add(lArticlePositionSpace);
                }
            }
        }

        /// <summary>
        /// Gets the article state.
        /// </summary>
        private EnumToolArticleState GetArticleState(PositionDisplay _PositionDisplay)
        {
            // The result is IsCurrent whenever the position has no cutter or no catalog entry
            // matches this tool system. CanBeImport is returned only when such an entry exists and
            // its ProductCatalogNo differs from the position's cutter.
            EnumToolArticleState lEnumToolArticleState = EnumToolArticleState.IsCurrent;

            if (_PositionDisplay.Cutter != null)
            {
                // Only the first catalog entry whose ToolSystemId matches the displayed tool
                // system is considered; any later matching entries are ignored.
                var lToolCatalog = this.Document.MachiningPlanEx.ToolCatalog.FirstOrDefault(_E => IsCurrentTool(_E));
                if (lToolCatalog != null)
                {
                    if (lToolCatalog.ProductCatalogNo.Equals(_PositionDisplay.Cutter))
                    {
                        lEnumToolArticleState = EnumToolArticleState.IsCurrent;
                    }
                    else
                    {
                        lEnumToolArticleState = EnumToolArticleState.CanBeImport;
                    }
                }
            }

            return lEnumToolArticleState;
        }

        /// <summary>
        /// Determines whether the tool catalog entry belongs to the displayed tool system.
        /// </summary>
        private bool IsCurrentTool(ToolCatalog _ToolCatalog)
        {
            // Requires ToolSystemDisplay and its ToolSystem to be set, since both are dereferenced
            // for every catalog entry tested.
            return _ToolCatalog.ToolSystemId == this.ToolSystemDisplay.ToolSystem.Id;
        }

        private Rectangle GetBoundRectangle(PositionDisplay _PositionDisplay)
        {
            // The locations are listed once so each edge name is looked up against the same
            // snapshot.
            var lLocations = this.ToolSystemDisplay.PictureMargin.Locations.ToList();
            var lRectangleCollection = new List<Rectangle>();

            foreach (var lEdgeName in _PositionDisplay.Cutter.EdgeNamesAsStringEnumberable)
            {
                // For each edge name of the cutter, the first location with that edge name is
                // used. Locations with zero width or zero height are skipped.
                var lLocation = lLocations.FirstOrDefault(_L => _L.EdgeName == lEdgeName);
                if (lLocation != null)
                {
                    if (lLocation.Width != 0)
                    {
                        if (lLocation.Height != 0)
                        {
                            var lRectangle = new Rectangle(lLocation.Left, lLocation.Top, lLocation.Width, lLocation.Height);
                            lRectangleCollection.Add(lRectangle);
                        }
                    }
                }
            }

            // With zero or one usable location, the position's own BoundRectangle is returned
            // unchanged, even if one location matched.
            if (lRectangleCollection.Count <= 1)
            {
                return _PositionDisplay.BoundRectangle;
            }
            else
            {
                // The union is built from the smallest Left and Top and the largest Right and
                // Bottom; lBottom holds the largest Right and lRight the largest Bottom. Example:
                // (10,20,30,40) and (50,10,20,20) give left 10, top 10, right 70, bottom 60, so
                // the result is Rectangle(10,10,60,50).
                var lLeft = lRectangleCollection.Min(_R => _R.Left);
                var lTop = lRectangleCollection.Min(_R => _R.Top);
                var lBottom = lRectangleCollection.Max(_R => _R.Right);
                var lRight = lRectangleCollection.Max(_R => _R.Bottom);
                return new Rectangle(lLeft, lTop, lBottom - lLeft, lRight - lTop);
            }
        }

        #endregion Private methods
    }
}
