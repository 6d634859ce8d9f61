/*
 * Builds, for a WPF user control, the list of article position spaces shown for one tool system of
 * the machine. Two dependency properties drive it. Setting ToolSystemDisplay loads that system's
 * image and localized description. Setting Document rebuilds ArticlePositionSpaces from the tool
 * system's positions. Each inactive or active position becomes one entry, with a drawing rectangle
 * and a state telling whether its tool article belongs to the document program on the tool
 * system's path. The rebuild reads ToolSystemDisplay and the document's programs and machine
 * locations, so ToolSystemDisplay must already be set when Document is assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using Obnotec.TISIS.Controls.AddArticle;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Location = Obnotec.TISIS.Database.Model.Location;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    /// <summary>
    /// Interaction logic for ImportCatalogToolSystemView.xaml
    /// </summary>
    public partial class ImportCatalogToolSystemView : UserControl, INotifyPropertyChanged
    {
        #region Ctor

        /// <summary>
        /// Starts with an empty collection, which stays in place until a Document is assigned and
        /// the rebuild replaces it.
        /// </summary>
        public ImportCatalogToolSystemView()
        {
            ArticlePositionSpaces = new ObservableCollection<ArticlePositionSpace>();
            InitializeComponent();
        }

        #endregion

        #region Dependency Property

        /// <summary>
        /// Binds two-way by default, and every change goes through DocumentPropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(ProgramDocumentBase), typeof(ImportCatalogToolSystemView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, DocumentPropertyChangedCallback));
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        private static void DocumentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var importCatalogToolSystemView = _DependencyObject as ImportCatalogToolSystemView;
            // Only a non-null ProgramDocumentBase triggers the rebuild, so clearing the document
            // leaves the previous ArticlePositionSpaces in place.
            if (importCatalogToolSystemView != null && _DependencyPropertyChangedEventArgs.NewValue is ProgramDocumentBase)
            {
                importCatalogToolSystemView.InitializeArticlePositionSpaces();
            }
        }

        /// <summary>
        /// Registered under the name ToolSystemDisplay, which matches the CLR wrapper below even
        /// though the field is named ToolSystemProperty.
        /// </summary>
        public static readonly DependencyProperty ToolSystemProperty = DependencyProperty.Register("ToolSystemDisplay", typeof(ToolSystemDisplay), typeof(ImportCatalogToolSystemView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ImportCatalogToolSystemPropertyChangedCallback));
        public ToolSystemDisplay ToolSystemDisplay
        {
            get { return (ToolSystemDisplay)GetValue(ToolSystemProperty); }
            set { SetValue(ToolSystemProperty, value); }
        }

        private static void ImportCatalogToolSystemPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var toolSystemView = _DependencyObject as ImportCatalogToolSystemView;
            if(toolSystemView != null)
            {
                var toolSystemDisplay = _DependencyPropertyChangedEventArgs.NewValue as ToolSystemDisplay;
                // A null new value leaves the previous image and description unchanged.
                if (toolSystemDisplay != null) {
                    // ImagePath is appended directly after "component" in a pack URI into the
                    // TISIS.Common assembly, so it must supply its own leading separator.
                    toolSystemView.ToolSystemImage = new BitmapImage(new Uri("pack://application:,,,/TISIS.Common;component" + toolSystemDisplay.Toolsystem.ImagePath));
                    toolSystemView.ToolSystemDescription = LocalizationManager.GetLocalizedString(toolSystemDisplay.Toolsystem.Description, false);
                }

            }
        }

        #endregion

        #region [INotifyPropertyChanged]

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local means a subscriber removed between the null check and
            // the call cannot leave a null delegate to invoke.
            var propertyChangedEvent = PropertyChanged;
            if (propertyChangedEvent != null)
            {
                propertyChangedEvent(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region Member

        private BitmapImage m_ToolSystemImage;

        private string m_ToolSystemDescription;

        private ObservableCollection<ArticlePositionSpace> m_ArticlePositionSpaces;

        #endregion

        #region [PlublicProperties]

        /// <summary>
        /// Tool Articles of actualy selected machine
        /// </summary>
        public ObservableCollection<ArticlePositionSpace> ArticlePositionSpaces
        {
            get { return m_ArticlePositionSpaces; }
            set
            {
                m_ArticlePositionSpaces = value;
                OnPropertyChanged("ArticlePositionSpaces");
            }
        }

        public string ToolSystemDescription
        {
            get { return m_ToolSystemDescription; }
            set
            {
                m_ToolSystemDescription = value;
                OnPropertyChanged("ToolSystemDescription");
            }

        }

        public BitmapImage ToolSystemImage
        {
            get { return m_ToolSystemImage; }
            set
            {
                m_ToolSystemImage = value;
                OnPropertyChanged("ToolSystemImage");
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Returns None when the position holds no article, or when no program in the document has
        /// the tool system's path number. Otherwise it returns Current if that program's
        /// ToolArticles contains the article, and Other if it does not.
        /// </summary>
        private EnumToolArticleState ToolArticleState(PositionDisplay _ArticlePosition)
        {
            EnumToolArticleState enumState = EnumToolArticleState.None;
            if (_ArticlePosition.ToolArticle != null)
            {
                // Programs are matched by Path against the tool system's PathNumber, and the first
                // match wins.
                var program =
                    Document.File.Programs.FirstOrDefault(_Prg => _Prg.Path == ToolSystemDisplay.Toolsystem.PathNumber);
                if (program != null) {
                    // Contains uses ToolArticle's equality, which is reference equality unless
                    // that type overrides Equals.
                    if (program.ToolArticles.Contains(_ArticlePosition.ToolArticle))
                    {
                        enumState = EnumToolArticleState.Current;
                    }
                    else
                    {
                        enumState = EnumToolArticleState.Other;
                    }
                }
            }
            return enumState;
        }

        /// <summary>
        /// Computes the smallest rectangle enclosing every machine location the article references,
        /// so an article spanning several locations is drawn over all of them.
        /// </summary>
        private System.Drawing.Rectangle InitializeToolArticleRectangle(PositionDisplay _ArticlePosition)
        {
            List<Location> locations = new List<Location>(Document.Machine.Locations);
            var locationRectangleList = new List<Rectangle>();

            foreach (string referenceLocation in _ArticlePosition.ToolArticle.ReferenceLocations)
            {
                Location locationToSearchFor = locations.FirstOrDefault(_Loc => _Loc.LocationReference == referenceLocation);
                // A reference with no matching location is skipped, and so is a location with zero
                // width or height.
                if (locationToSearchFor is object
                    && locationToSearchFor.WidthRectangle != 0
                    && locationToSearchFor.HeightRectangle != 0)
                {
                    Rectangle locationRect = new Rectangle(locationToSearchFor.LocationDrawX, locationToSearchFor.LocationDrawY, locationToSearchFor.WidthRectangle, locationToSearchFor.HeightRectangle);
                    locationRectangleList.Add(locationRect);
                }
            }

            // If no usable location was found, the position's own stored rectangle is used.
            if(locationRectangleList.Count <= 0)
            {
                return _ArticlePosition.DrawingRectangle;
            }

            // Example: location rectangles (x 10, y 20, w 30, h 40) and (50, 5, 10, 10) give minX
            // 10, minY 5, maxX 60, maxY 60, so the result is (10, 5, 50, 55).
            var minX = locationRectangleList.Min(_Rect => _Rect.X);
            var minY = locationRectangleList.Min(_Rect => _Rect.Y);

            var maxX = locationRectangleList.Max(_Rect => _Rect.X + _Rect.Width);
            var maxY = locationRectangleList.Max(_Rect => _Rect.Y + _Rect.Height);

            var positionRectangle = new Rectangle(minX, minY, maxX - minX, maxY - minY);

            return positionRectangle;
        }

        /// <summary>
        /// Assigning a new collection, rather than clearing the old one, goes through the setter,
        /// which raises PropertyChanged so bindings switch to the new list.
        /// </summary>
        private void InitializeArticlePositionSpaces()
        {
            ArticlePositionSpaces = new ObservableCollection<ArticlePositionSpace>();
            // Positions are processed in ascending DisplayPosition. Positions in any state other
            // than Inactive or Active get no entry.
            foreach (var articlePosition in (ToolSystemDisplay.PositionDisplays.OrderBy(_ToolPos => _ToolPos.DisplayPosition)))
            {
                if (articlePosition.PositionState == EnumPositionState.Inactive)
                {
                    var artPosSpace = new ArticlePositionSpace();
                    artPosSpace.ArticlePosition = articlePosition;
                    // Inactive positions keep their stored DrawingRectangle.
                    artPosSpace.OccupiedSpaceRectangle = articlePosition.DrawingRectangle;
                    artPosSpace.ToolArticleState = ToolArticleState(articlePosition);
                    ArticlePositionSpaces.Add(artPosSpace);
                }
                else if (articlePosition.PositionState == EnumPositionState.Active)
                {
                    var positionArticleSpace = new ArticlePositionSpace();
                    positionArticleSpace.ArticlePosition = articlePosition;
                    // Active positions get the bounding box of the locations their article
                    // references.
                    positionArticleSpace.OccupiedSpaceRectangle = InitializeToolArticleRectangle(articlePosition);
                    positionArticleSpace.ToolArticleState = ToolArticleState(articlePosition);
                    ArticlePositionSpaces.Add(positionArticleSpace);
                }
            }
        }
        #endregion
    }
}
