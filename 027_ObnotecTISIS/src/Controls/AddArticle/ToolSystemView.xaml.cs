/*
 * A WPF user control that shows one tool system (its picture, its description and its positions)
 * and lets the user assign catalog articles to positions by clicking or by drag and drop, or take
 * them off again. Setting Document rebuilds the position list with UpdatePositions and a rules
 * object, and setting SelectedToolArticle rebuilds the rules object; both read ToolSystem and
 * SelectedToolCatalog, so those must be set first. Click and drop handlers lead to AddMoveArticle
 * or AddMoveArticle2. These snapshot the catalog signature, add or remove the article, rebuild the
 * document's tool system displays, refresh the managers, register the modification and raise two
 * bubbling routed events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views;
using Obnotec.TISIS.Views.Tools;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Obnotec.TISIS.Controls.AddArticle
{
    public partial class ToolSystemView : UserControl, INotifyPropertyChanged
    {
        #region Dependency Properties.

        /// <summary>
        /// Defaults to Collapsed; because of AffectsMeasure, changing it makes the control
        /// re-measure its layout.
        /// </summary>
        public static readonly DependencyProperty ButtonsVisibilityProperty = DependencyProperty.Register("ButtonsVisibility", typeof(Visibility), typeof(ToolSystemView), new FrameworkPropertyMetadata(Visibility.Collapsed, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty SelectedToolCatalogProperty = DependencyProperty.Register("SelectedToolCatalog", typeof(ToolCatalog), typeof(ToolSystemView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// A change runs PropertyChangedCallback, which rebuilds EmptyArticleRules from the new
        /// selection.
        /// </summary>
        public static readonly DependencyProperty SelectedToolArticleProperty = DependencyProperty.Register("SelectedToolArticle", typeof(ToolArticle), typeof(ToolSystemView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));
        /// <summary>
        /// A change to a non-null document rebuilds ArticlePositionSpaces and EmptyArticleRules in
        /// DocumentPropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(ProgramDocumentBase), typeof(ToolSystemView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, DocumentPropertyChangedCallback));
        /// <summary>
        /// A change only reloads the picture and the description; the position list is rebuilt only
        /// when Document changes.
        /// </summary>
        public static readonly DependencyProperty ToolSystemProperty = DependencyProperty.Register("ToolSystem", typeof(ToolSystemDisplay), typeof(ToolSystemView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, ToolSystemPropertyChangedCallback));

        #endregion

        #region Routed events.

        /// <summary>
        /// Raised together with ArticleAssignationChangedEvent after each assignment pass in
        /// AddMoveArticle and AddMoveArticle2; it bubbles, so any ancestor element can handle it.
        /// </summary>
        public static readonly RoutedEvent ChangedListArticlesEvent = EventManager.RegisterRoutedEvent("ChangedListArticles", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToolSystemView));
        public static readonly RoutedEvent ArticleAssignationChangedEvent = EventManager.RegisterRoutedEvent("ArticleAssignationChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToolSystemView));

        #endregion

        #region Constructor.

        public ToolSystemView()
        {
            // Created before InitializeComponent, so bindings set up by the XAML find an empty
            // collection rather than null.
            ArticlePositionSpaces = new ObservableCollection<ArticlePositionSpace>();

            InitializeComponent();
        }

        #endregion

        #region Callbacks.

        /// <summary>
        /// Handles SelectedToolArticle changes. GetArticleRules returns null while Document is
        /// null, and in that case EmptyArticleRules keeps its previous value; otherwise the new
        /// rules object is updated before it is stored, so bindings see it already computed.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ToolSystemView l_ToolSystemView = _DependencyObject as ToolSystemView;

            if (l_ToolSystemView != null)
            {
                ArticleRulesBase l_ArticleRulesBase = l_ToolSystemView.GetArticleRules();

                if (l_ArticleRulesBase != null)
                {
                    l_ArticleRulesBase.Update();
                    l_ToolSystemView.EmptyArticleRules = l_ArticleRulesBase;
                }
            }
        }

        /// <summary>
        /// Setting Document to null fails the type test below, so the old positions and rules stay
        /// as they are.
        /// </summary>
        private static void DocumentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ToolSystemView l_ToolSystemView = _DependencyObject as ToolSystemView;

            if (l_ToolSystemView != null)
            {
                if (_DependencyPropertyChangedEventArgs.NewValue is ProgramDocumentBase)
                {
                    // UpdatePositions reads ToolSystem.Positions, and GetArticleRules reads
                    // SelectedToolCatalog.Type, so both properties have to be set before the
                    // document is assigned.
                    l_ToolSystemView.UpdatePositions();

                    ArticleRulesBase l_ArticleRulesBase = l_ToolSystemView.GetArticleRules();

                    if (l_ArticleRulesBase != null)
                    {
                        l_ArticleRulesBase.Update();
                        l_ToolSystemView.EmptyArticleRules = l_ArticleRulesBase;
                    }
                }
            }
        }

        /// <summary>
        /// A null tool system leaves the previous picture and description in place.
        /// </summary>
        private static void ToolSystemPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ToolSystemView l_ToolSystemView = _DependencyObject as ToolSystemView;

            if (l_ToolSystemView != null)
            {
                ToolSystemDisplay l_ToolSystem = _DependencyPropertyChangedEventArgs.NewValue as ToolSystemDisplay;

                if (l_ToolSystem != null)
                {
                    // The tool system's Photo value is appended as a file name under the
                    // AddArticle/Tools images packed in the TISIS assembly.
                    l_ToolSystemView.ToolSystemImage = new BitmapImage(new Uri("pack://application:,,,/TISIS;component/Resources/ModulImages/AddArticle/Tools/" + l_ToolSystem.ToolSystem.Photo));
                    // Description holds a resource key, resolved to display text by
                    // ResourceLoader.
                    l_ToolSystemView.ToolSystemDescription = ResourceLoader.GetValue(l_ToolSystem.ToolSystem.Description);
                }
            }
        }

        #endregion

        #region Properties.

        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public ToolCatalog SelectedToolCatalog
        {
            get { return (ToolCatalog)GetValue(SelectedToolCatalogProperty); }
            set { SetValue(SelectedToolCatalogProperty, value); }
        }

        public ToolArticle SelectedToolArticle
        {
            get { return (ToolArticle)GetValue(SelectedToolArticleProperty); }
            set { SetValue(SelectedToolArticleProperty, value); }
        }

        public ToolSystemDisplay ToolSystem
        {
            get { return (ToolSystemDisplay)GetValue(ToolSystemProperty); }
            set { SetValue(ToolSystemProperty, value); }
        }

        public Visibility ButtonsVisibility
        {
            get { return (Visibility)GetValue(ButtonsVisibilityProperty); }
            set { SetValue(ButtonsVisibilityProperty, value); }
        }

        /// <summary>
        /// The plain properties below raise PropertyChanged on every set, even when the value is
        /// the same.
        /// </summary>
        private string m_ToolSystemDescription;
        public string ToolSystemDescription
        {
            get { return m_ToolSystemDescription; }
            set
            {
                m_ToolSystemDescription = value;
                OnPropertyChanged();
            }
        }

        private BitmapImage m_ToolSystemImage;
        public BitmapImage ToolSystemImage
        {
            get { return m_ToolSystemImage; }
            set
            {
                m_ToolSystemImage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// UpdatePositions replaces the whole collection, so this setter's notification is what
        /// makes bound lists switch to the new instance.
        /// </summary>
        private ObservableCollection<ArticlePositionSpace> m_ArticlePositionSpaces;
        public ObservableCollection<ArticlePositionSpace> ArticlePositionSpaces
        {
            get { return m_ArticlePositionSpaces; }
            set
            {
                m_ArticlePositionSpaces = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Holds the rules object built by GetArticleRules. The rules used when validating or
        /// updating after an edit are built separately by GetEmptyArticleRules.
        /// </summary>
        private ArticleRulesBase m_EmptyArticleRules;
        public ArticleRulesBase EmptyArticleRules
        {
            get { return m_EmptyArticleRules; }
            set
            {
                m_EmptyArticleRules = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Returns the bounding box of the position's named part locations. Only locations found by
        /// exact name whose width or height is above zero count. For example, (0,0,10,5) and
        /// (20,2,4,10) give left 0, top 0, right max(10,24)=24, bottom max(5,12)=12, so the box is
        /// (0,0,24,12).
        /// </summary>
        private Rectangle GetMainPosition(PositionDisplay _PositionDisplay)
        {
            List<Location> l_Locations = Document.Part.Locations.ToList();
            List<Rectangle> l_Rectangles = new List<Rectangle>();

            foreach (string l_LocationName in _PositionDisplay.Locations)
            {
                string l_LocationName2 = l_LocationName;
                Location l_Location = l_Locations.FirstOrDefault(_Location => _Location.Name == l_LocationName2);

                if (l_Location != null)
                {
                    // A location with width 0 but a positive height (or the reverse) still counts;
                    // only fully zero-sized ones are skipped.
                    if (l_Location.Height > 0 || l_Location.Width > 0)
                    {
                        Rectangle l_Rectangle = new Rectangle(l_Location.PositionX, l_Location.PositionY, l_Location.Width, l_Location.Height);
                        l_Rectangles.Add(l_Rectangle);
                    }
                }
            }

            // Two or more rectangles are needed. With exactly one, the stored MainPosition is
            // returned, not that single rectangle.
            if (l_Rectangles.Count > 1)
            {
                int l_Left = l_Rectangles.Min(_Rectangle => _Rectangle.Left);
                int l_Top = l_Rectangles.Min(_Rectangle => _Rectangle.Top);
                int l_Right = l_Rectangles.Max(_Rectangle => _Rectangle.Right);
                int l_Bottom = l_Rectangles.Max(_Rectangle => _Rectangle.Bottom);

                return new Rectangle(l_Left, l_Top, l_Right - l_Left, l_Bottom - l_Top);
            }

            return _PositionDisplay.MainPosition;
        }

        /// <summary>
        /// Rebuilds the displayed positions in PlanOrder. Editable positions keep their stored
        /// MainPosition, while Special (occupied) positions get the bounding box from
        /// GetMainPosition. Positions in any other state are left out.
        /// </summary>
        private void UpdatePositions()
        {
            // A new collection, not Clear, so the property setter notifies bindings of the
            // replacement.
            ArticlePositionSpaces = new ObservableCollection<ArticlePositionSpace>();

            ObservableCollection<PositionDisplay> l_PositionDisplays = ToolSystem.Positions;

            foreach (PositionDisplay l_PositionDisplay in l_PositionDisplays.OrderBy(_PositionDisplay => _PositionDisplay.PlanOrder))
            {
                if (l_PositionDisplay.PositionState == EnumPositionState.Editable)
                {
                    ArticlePositionSpace l_ArticlePositionSpace = new ArticlePositionSpace();
                    l_ArticlePositionSpace.PositionDisplay = l_PositionDisplay;
                    l_ArticlePositionSpace.MainRectangle = l_PositionDisplay.MainPosition;
                    ArticlePositionSpaces.Add(l_ArticlePositionSpace);
                }
                else
                {
                    if (l_PositionDisplay.PositionState == EnumPositionState.Special)
                    {
                        ArticlePositionSpace l_ArticlePositionSpace = new ArticlePositionSpace();
                        l_ArticlePositionSpace.PositionDisplay = l_PositionDisplay;
                        l_ArticlePositionSpace.MainRectangle = GetMainPosition(l_PositionDisplay);
                        ArticlePositionSpaces.Add(l_ArticlePositionSpace);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the catalog article that comes just before the given position, ordering first by
        /// tool system Order and then by PlanOrder inside the same system. The catalog is walked in
        /// its own order, and the loop stops at the first article that does not come before the
        /// position, so it relies on that order. Example: for a target in system Order 2 at
        /// PlanOrder 3, with articles A (Order 1), B (Order 2, PlanOrder 1) and C (Order 2,
        /// PlanOrder 3), it keeps A, then B, stops at C, and returns B.
        /// </summary>
        private ToolArticle GetOldArticle(PositionDisplay _PositionDisplay)
        {
            // If the position belongs to no tool system in the document, the result is null.
            ToolSystemDisplay l_ToolSystem = Document.ToolSystems.FirstOrDefault(_ToolSystem => _ToolSystem.Positions.Contains(_PositionDisplay));

            ToolArticle l_ToolArticle = null;

            if (l_ToolSystem != null)
            {
                // Articles with a Code of 0 or below are skipped.
                foreach (ToolArticle l_ToolArticle2 in SelectedToolCatalog.Articles.Where(_ToolArticle => _ToolArticle.Code > 0))
                {
                    ToolSystemDisplay l_ArticleToolSystem = null;
                    PositionDisplay l_ArticlePosition = null;

                    // The article's place is the first document tool system with its
                    // SelectedSystemID that has a position with its PositionIndex.
                    foreach (ToolSystemDisplay l_ToolSystem2 in Document.ToolSystems.Where(_ToolSystem => _ToolSystem.ToolSystem.ID == l_ToolArticle2.SelectedSystemID))
                    {
                        PositionDisplay l_MainPosition = l_ToolSystem2.Positions.FirstOrDefault(_Position => _Position.Index == l_ToolArticle2.PositionIndex);
                        if (l_MainPosition != null)
                        {
                            l_ArticleToolSystem = l_ToolSystem2;
                            l_ArticlePosition = l_MainPosition;
                            break;
                        }
                    }

                    // An article in a system of lower Order always comes earlier, so it is
                    // remembered and the walk goes on.
                    if (l_ArticleToolSystem != null && l_ArticleToolSystem.ToolSystem.Order < l_ToolSystem.ToolSystem.Order)
                    {
                        l_ToolArticle = l_ToolArticle2;
                        continue;
                    }

                    // Stops at an article that could not be placed, that sits in a later system,
                    // or that sits at or after the target's PlanOrder; whatever was remembered
                    // before that is the result.
                    if (l_ArticleToolSystem == null || l_ArticleToolSystem.ToolSystem.Order != l_ToolSystem.ToolSystem.Order || l_ArticlePosition == null || l_ArticlePosition.PlanOrder >= _PositionDisplay.PlanOrder)
                    {
                        break;
                    }

                    l_ToolArticle = l_ToolArticle2;
                }
            }

            return l_ToolArticle;
        }

        /// <summary>
        /// Unlike GetArticleRules, this works on the document's current ToolSystems and the real
        /// SelectedToolCatalog, so IsValid and UpdateArticles see the live state. Articles is a new
        /// collection copied from Document.ToolArticles. Document must not be null here.
        /// </summary>
        private ArticleRulesBase GetEmptyArticleRules()
        {
            ArticleRulesBase l_ArticleRulesBase = EmptyArticleRuleFactory.GetEmptyArticleRule(Document.Part);

            l_ArticleRulesBase.Part = Document.Part;
            l_ArticleRulesBase.ToolManager = Document.ToolManager;
            l_ArticleRulesBase.Articles = new ObservableCollection<ToolArticle>(Document.ToolArticles);
            l_ArticleRulesBase.ToolSystems = Document.ToolSystems;
            l_ArticleRulesBase.ToolCatalog = SelectedToolCatalog;
            l_ArticleRulesBase.SelectedArticle = SelectedToolArticle;

            return l_ArticleRulesBase;
        }

        /// <summary>
        /// Returns null without a document. Otherwise the rules work on tool system displays
        /// rebuilt from the part and on a blank ToolCatalog that copies only the selected catalog's
        /// Type, so they share none of that catalog's articles.
        /// </summary>
        private ArticleRulesBase GetArticleRules()
        {
            if (Document == null)
            {
                return null;
            }

            ArticleRulesBase l_ArticleRulesBase = EmptyArticleRuleFactory.GetEmptyArticleRule(Document.Part);

            l_ArticleRulesBase.Part = Document.Part;
            l_ArticleRulesBase.ToolManager = Document.ToolManager;
            l_ArticleRulesBase.Articles = new ObservableCollection<ToolArticle>(Document.ToolArticles);
            l_ArticleRulesBase.ToolSystems = ToolSystemDisplay.Create(Document.Part.ToolSystems);

            ToolCatalog l_ToolCatalog = new ToolCatalog();
            l_ToolCatalog.Type = SelectedToolCatalog.Type;
            l_ArticleRulesBase.ToolCatalog = l_ToolCatalog;
            l_ArticleRulesBase.SelectedArticle = SelectedToolArticle;

            return l_ArticleRulesBase;
        }

        /// <summary>
        /// Adds or removes with no rights check. AddMoveArticle chooses between adding and removing
        /// from the position's state.
        /// </summary>
        private void ButtonAddRemoveArticle_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ArticlePositionSpace l_ArticlePositionSpace = (_Sender as FrameworkElement).DataContext as ArticlePositionSpace;

            if (l_ArticlePositionSpace != null)
            {
                AddMoveArticle(l_ArticlePositionSpace.PositionDisplay, SelectedToolArticle);
            }
        }

        /// <summary>
        /// Needs the CuttingToolSystemModifyByClicking right. Only Editable positions go on, so
        /// clicking here can add an article but never remove one.
        /// </summary>
        private void ToolArticleBorderOnMouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            if (!RightsManager.Instance.HasRight(EnumApplicationOption.CuttingToolSystemModifyByClicking))
            {
                return;
            }

            ArticlePositionSpace l_ArticlePositionSpace = (_Sender as FrameworkElement).DataContext as ArticlePositionSpace;

            if (l_ArticlePositionSpace.PositionDisplay != null)
            {
                if (l_ArticlePositionSpace.PositionDisplay.PositionState != EnumPositionState.Editable)
                {
                    return;
                }
            }

            // If PositionDisplay is null, AddMoveArticle still saves the current state and then
            // changes nothing.
            AddMoveArticle(l_ArticlePositionSpace.PositionDisplay, SelectedToolArticle);
        }

        /// <summary>
        /// Needs the right checked below, and acts only when a 10×10 box around the click touches
        /// the lower band of the panel. That band starts at ActualHeight/2 − 4 and reaches the
        /// bottom.
        /// </summary>
        private void PanelArticleOnMouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            if (!RightsManager.Instance.HasRight(EnumApplicationOption.CuttingToolSystemModifyByClicking))
            {
                return;
            }

            ArticlePositionSpace l_ArticlePositionSpace = (_Sender as FrameworkElement).DataContext as ArticlePositionSpace;

            if (l_ArticlePositionSpace == null)
            {
                return;
            }

            AlignableWrapPanel l_AlignableWrapPanel = _Sender as AlignableWrapPanel;

            if (l_AlignableWrapPanel != null)
            {
                Point l_Point = _E.GetPosition(l_AlignableWrapPanel);

                RectangleF l_RectangleF = new RectangleF((float)l_Point.X - 5, (float)l_Point.Y - 5, 10, 10);

                // The panel's origin transformed into its own coordinates is (0,0), so the band's
                // top is simply ActualHeight/2 − 4.
                Point l_Point2 = l_AlignableWrapPanel.TransformToVisual(l_AlignableWrapPanel).Transform(new Point(0, 0));
                double l_Y = l_Point2.Y + l_AlignableWrapPanel.ActualHeight / 2 - 4;

                // Example: with ActualHeight 100 the band runs from y=46 to y=100. A click at y=42
                // gives a box from 37 to 47, which overlaps; a click at y=41 ends at 46 and, since
                // IntersectsWith compares strictly, does not.
                RectangleF l_RectangleF2 = new RectangleF((float)l_Point2.X, (float)l_Y, (float)l_AlignableWrapPanel.ActualWidth, (float)(l_AlignableWrapPanel.ActualHeight - l_Y));

                if (l_RectangleF.IntersectsWith(l_RectangleF2))
                {
                    AddMoveArticle(l_ArticlePositionSpace.PositionDisplay, SelectedToolArticle);
                }
            }
        }

        /// <summary>
        /// The position's state chooses the action: an Editable position gets the article, and a
        /// Special (occupied) position has its current article taken off, after the user confirms
        /// if the rules report the position invalid. After any non-null position, including one in
        /// another state or a declined confirmation, the refresh steps and both events still run.
        /// </summary>
        private void AddMoveArticle(PositionDisplay _PositionDisplay, ToolArticle _ToolArticle)
        {
            // The catalogs' signature is saved before any change and registered as a modification
            // after it.
            ModificationsManager.SaveCurrentState(Document.ToolManager.Catalogs.Signature);

            if (_PositionDisplay != null)
            {
                if (_PositionDisplay.PositionState == EnumPositionState.Editable)
                {
                    this.AddArticle(_PositionDisplay, _ToolArticle);
                }
                else
                {
                    if (_PositionDisplay.PositionState == EnumPositionState.Special)
                    {
                        if (!GetEmptyArticleRules().IsValid(_PositionDisplay))
                        {
                            if (MessageBoxResult.Yes == WpfUtils.ShowMessageBox(ResourceLoader.GetValue("MessageDialogPositionNotValid") + Environment.NewLine + Environment.NewLine + ResourceLoader.GetValue("MessageDialogProceedAnyway"), "", MessageBoxButton.YesNo, MessageBoxImage.Question))
                            {
                                this.RemoveArticle(_PositionDisplay, _ToolArticle);
                            }
                        }
                        else
                        {
                            this.RemoveArticle(_PositionDisplay, _ToolArticle);
                        }
                    }
                }

                // Tool system displays are rebuilt from the part first, because
                // GetEmptyArticleRules below reads Document.ToolSystems.
                Document.ToolSystems = ToolSystemDisplay.Create(Document.Part.ToolSystems);
                Document.ArticleManager.Refresh();
                Document.ToolManager.Update();
                // A fresh rules object applies the new assignment to the selected catalog's
                // articles.
                GetEmptyArticleRules().UpdateArticles(SelectedToolCatalog);
                ModificationsManager.RegisterModification(Document.ToolManager.Catalogs.Signature);

                RaiseEvent(new RoutedEventArgs(ChangedListArticlesEvent));
                RaiseEvent(new RoutedEventArgs(ArticleAssignationChangedEvent));
            }
        }

        /// <summary>
        /// Replaces whatever occupies the position with the dropped article: RemoveArticle takes
        /// off the current catalog article, then AddArticle places the new one. Unlike
        /// AddMoveArticle it does not call Document.ToolManager.Update.
        /// </summary>
        private void AddMoveArticle2(PositionDisplay _PositionDisplay, ToolArticle _ToolArticle)
        {
            ModificationsManager.SaveCurrentState(Document.ToolManager.Catalogs.Signature);

            if (_PositionDisplay != null)
            {
                this.RemoveArticle(_PositionDisplay, null);
                this.AddArticle(_PositionDisplay, _ToolArticle);

                Document.ToolSystems = ToolSystemDisplay.Create(Document.Part.ToolSystems);
                Document.ArticleManager.Refresh();
                GetEmptyArticleRules().UpdateArticles(SelectedToolCatalog);
                ModificationsManager.RegisterModification(Document.ToolManager.Catalogs.Signature);

                RaiseEvent(new RoutedEventArgs(ChangedListArticlesEvent));
                RaiseEvent(new RoutedEventArgs(ArticleAssignationChangedEvent));
            }
        }

        /// <summary>
        /// Chooses a document article with the same Code whose PositionIndex equals the position's
        /// Index. It prefers one whose first tool is not already held by a catalog article with
        /// that code, and falls back to the first match. It then marks the position occupied, links
        /// tools and reference, and scrolls the tools list to the catalog entry. With a null
        /// article or no match, nothing changes.
        /// </summary>
        private void AddArticle(PositionDisplay _PositionDisplay, ToolArticle _ToolArticle)
        {
            if (_ToolArticle != null)
            {
                // A deferred query, evaluated again by Any and ElementAt below against the same
                // Document.ToolArticles.
                IEnumerable<ToolArticle> l_ToolArticles = Document.ToolArticles.Where(_Article => _Article.Code == _ToolArticle.Code && _Article.PositionIndex == _PositionDisplay.Index);
                ToolArticle l_ToolArticle = null;

                foreach (ToolArticle l_ToolArticle2 in l_ToolArticles)
                {
                    bool l_IsUsed = false;

                    foreach (ToolArticle l_CatalogArticle in SelectedToolCatalog.Articles)
                    {
                        // An article without tools, or one matched by a catalog article without
                        // tools, never counts as used.
                        if (l_ToolArticle2.Tools.Count > 0 && l_CatalogArticle.Tools.Count > 0 && l_CatalogArticle.Code == l_ToolArticle2.Code && l_ToolArticle2.Tools[0].ID == l_CatalogArticle.Tools[0].ID)
                        {
                            l_IsUsed = true;
                            break;
                        }
                    }

                    if (!l_IsUsed)
                    {
                        l_ToolArticle = l_ToolArticle2;
                        break;
                    }
                }

                // The first match is used even when every match is already in the catalog.
                if (l_ToolArticle == null)
                {
                    if (l_ToolArticles.Any())
                    {
                        l_ToolArticle = l_ToolArticles.ElementAt(0);
                    }
                }

                if (l_ToolArticle != null)
                {
                    // Stored as an invariant-culture string; RemoveArticle parses it back with the
                    // same culture.
                    _PositionDisplay.ArticleNumber = l_ToolArticle.Code.ToString(CultureInfo.InvariantCulture);
                    _PositionDisplay.PositionState = EnumPositionState.Special;

                    // The preceding catalog article is passed to UpdateReferenceCuttingToolSystem
                    // as the old reference.
                    ToolArticle l_OldToolArticle = GetOldArticle(_PositionDisplay);
                    l_ToolArticle.IsAssigned = true;

                    // Only articles with exactly one tool get that tool assigned and their tool
                    // system updated; those with zero or several tools skip this step.
                    if (l_ToolArticle.Tools.Count == 1)
                    {
                        Document.ArticleManager.AssignTool(Document.ToolManager, l_ToolArticle.Tools.FirstOrDefault());
                        ToolUtils.UpdateToolSystem(Document, l_ToolArticle.SelectedSystemID, l_ToolArticle.Tools.FirstOrDefault());
                    }

                    Document.ArticleManager.UpdateReferenceCuttingToolSystem(l_ToolArticle, l_OldToolArticle);

                    // The list to scroll is found through the document view's ToolsMainView child.
                    // If either view is absent, the scrolling is skipped.
                    IView l_DocumentView = Document.Workspace.Views.FirstOrDefault(_View => _View is Obnotec.TISIS.Views.DocumentView.DocumentView);
                    IView l_View = l_DocumentView == null ? null : l_DocumentView.ChildViews.FirstOrDefault(_View => _View is ToolsMainView);

                    if (l_View != null)
                    {
                        // Matches only on PositionIndex, so the row brought into view can hold a
                        // different code. If no article matches, IndexOf returns -1 and the range
                        // check below skips the scroll.
                        ToolArticle l_SelectedArticle = SelectedToolCatalog.Articles.FirstOrDefault(_Article => _Article.PositionIndex == l_ToolArticle.PositionIndex);
                        int l_Index = SelectedToolCatalog.Articles.IndexOf(l_SelectedArticle);

                        ToolsMainView l_ToolsMainView = l_View as ToolsMainView;
                        TabControl l_TabControl = l_ToolsMainView == null ? null : l_ToolsMainView.mainTabControl;
                        ItemsControl l_ItemsControl = ToolsMainView.FindDescendant<ItemsControl>(l_TabControl).FirstOrDefault();

                        if (l_Index >= 0 && l_Index < SelectedToolCatalog.Articles.Count)
                        {
                            // ContainerFromIndex returns null for a row whose container has not
                            // been generated, and then nothing is scrolled.
                            ContentPresenter l_ContentPresenter = (l_ItemsControl != null ? l_ItemsControl.ItemContainerGenerator.ContainerFromIndex(l_Index) : null) as ContentPresenter;

                            if (l_ContentPresenter == null)
                            {
                                return;
                            }

                            l_ContentPresenter.BringIntoView();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes off the first catalog article whose code matches the position's ArticleNumber and
        /// whose PositionIndex matches the position's Index. ArticleNumber must parse as an
        /// integer, or int.Parse throws. The second parameter is not read. The position's own
        /// fields and Document.ToolArticles are not changed here.
        /// </summary>
        private void RemoveArticle(PositionDisplay _PositionDisplay, ToolArticle selectedArticle)
        {
            int l_ArticleCode = int.Parse(_PositionDisplay.ArticleNumber, CultureInfo.InvariantCulture);
            int l_PositionIndex = _PositionDisplay.Index;

            ToolArticle l_ToolArticle = SelectedToolCatalog.Articles.FirstOrDefault(_ToolArticle => _ToolArticle.Code == l_ArticleCode && _ToolArticle.PositionIndex == l_PositionIndex);

            if (l_ToolArticle != null)
            {
                SelectedToolCatalog.Articles.Remove(l_ToolArticle);
            }
        }

        private void ToolSystemView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
        }

        /// <summary>
        /// Here the Grid's DataContext is a PositionDisplay, whereas the click handlers use an
        /// ArticlePositionSpace. The dragged article is read from the first data format offered.
        /// There is no rights check. Empty positions go to AddMoveArticle, Special positions are
        /// replaced through AddMoveArticle2, and other occupied positions are ignored.
        /// </summary>
        private void ToolArticleOnDrop(object _Sender, DragEventArgs _E)
        {
            Grid l_Grid = _Sender as Grid;

            ToolArticle l_ToolArticle = _E.Data.GetData(_E.Data.GetFormats().First()) as ToolArticle;

            if (l_Grid != null)
            {
                if (l_ToolArticle != null)
                {
                    PositionDisplay l_PositionDisplay = l_Grid.DataContext as PositionDisplay;

                    if (l_PositionDisplay != null)
                    {
                        // Emptiness is checked before state. AddMoveArticle only assigns when the
                        // state is Editable, so an empty position in any other state just goes
                        // through the refresh.
                        if (l_PositionDisplay.IsEmpty)
                        {
                            AddMoveArticle(l_PositionDisplay, l_ToolArticle);
                            return;
                        }
                    }
                        
                    if (l_PositionDisplay != null && l_PositionDisplay.PositionState == EnumPositionState.Special)
                    {
                        // An invalid position needs a Yes from the user; answering No leaves
                        // everything unchanged and does no refresh.
                        if (!GetEmptyArticleRules().IsValid(l_PositionDisplay))
                        {
                            if (WpfUtils.ShowMessageBox(ResourceLoader.GetValue("MessageDialogPositionNotValid") + Environment.NewLine + Environment.NewLine + ResourceLoader.GetValue("MessageDialogProceedAnyway"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                AddMoveArticle2(l_PositionDisplay, l_ToolArticle);
                                return;
                            }
                        }
                        else
                        {
                            AddMoveArticle2(l_PositionDisplay, l_ToolArticle);
                        }
                    }
                }
            }
        }
        #endregion

        #region Property changed.

        /// <summary>
        /// CLR wrapper so the routed event can be subscribed with += in code or set as an attribute
        /// in XAML.
        /// </summary>
        public event RoutedEventHandler ChangedListArticles
        {
            add => AddHandler(ChangedListArticlesEvent, value);
            remove => RemoveHandler(ChangedListArticlesEvent, value);
        }

        public event RoutedEventHandler ArticleAssignationChanged
        {
            add => AddHandler(ArticleAssignationChangedEvent, value);
            remove => RemoveHandler(ArticleAssignationChangedEvent, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the setters above call this
        /// without arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler l_PropertyChangedEventHandler = PropertyChanged;

            l_PropertyChangedEventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
