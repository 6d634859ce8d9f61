/*
 * A WPF control that edits one tool geometry, taken from its DataContext, and exposes X, Y and Z
 * as display values built from that geometry's same-named properties. Reading a value can add a
 * per-document override offset for borer-assembly tools, depending on the geometry's AxisX flag
 * and the configured display mode. For AxisX geometries the value is also converted through the
 * tool head's output position. Writing applies the inverse steps in reverse order. Changes to
 * MainViewModel, Document, Tool or the geometry's Invert flag re-raise PropertyChanged for X, Y
 * and Z, so bindings read them again with the current context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Settings.Configuration;
using EnumAxis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection;

namespace Obnotec.TISIS.Controls.Tools
{
    /// <summary>
    /// Interaction logic for ToolGeometryTemplate.xaml
    /// </summary>
    public partial class ToolGeometryTemplate : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Changing MainViewModel refreshes X, Y and Z, because the configured display mode changes
        /// how they are computed.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(nameof(MainViewModel), typeof(MainViewModel), typeof(ToolGeometryTemplate), new PropertyMetadata(OnMainViewModelPropertyChanged));

        /// <summary>
        /// Changing Document refreshes the values, derives AxisTorqueManagement from AxesTorque,
        /// and raises a change notification for MainViewModel.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(nameof(Document), typeof(ProgramDocumentBase), typeof(ToolGeometryTemplate), new PropertyMetadata(OnDocumentPropertyChanged));
        /// <summary>
        /// Changing Tool refreshes the values and, when a Document is already set, also derives
        /// AxisTorqueManagement.
        /// </summary>
        public static readonly DependencyProperty ToolProperty = DependencyProperty.Register(nameof(Tool), typeof(Tool), typeof(ToolGeometryTemplate), new PropertyMetadata(OnToolPropertyChanged));
        /// <summary>
        /// Defaults to true; a change triggers a re-render.
        /// </summary>
        public static readonly DependencyProperty MeasureToolAllowedProperty = DependencyProperty.Register(nameof(MeasureToolAllowed), typeof(bool), typeof(ToolGeometryTemplate), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Defaults to false; a change triggers a new measure pass.
        /// </summary>
        public static readonly DependencyProperty MeasureToolAvailableProperty = DependencyProperty.Register(nameof(MeasureToolAvailable), typeof(bool), typeof(ToolGeometryTemplate), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Starts as an empty Geometry so the getters can run before a DataContext arrives;
        /// OnDataContextChanged replaces it. X, Y and Z are looked up on it by name through
        /// reflection, so the Geometry type must have double properties with those exact names.
        /// </summary>
        private Geometry _Geometry = new Geometry();

        private bool _AxisTorqueManagement;

        /// <summary>
        /// One tooltip shared by the DB display mode: GetDoubleValue fills its content, the focus
        /// and mouse-capture handlers open it, and the lost-focus and size-changed handlers close
        /// it.
        /// </summary>
        private ToolTip _ArticleGeometryToolTip;

        public event PropertyChangedEventHandler PropertyChanged;

        public ToolGeometryTemplate()
        {
            InitializeComponent();

            // By default the tooltip sits above geometryBorder; the focus and mouse-capture
            // handlers move it to the text box that triggered them.
            ToolTip _ToolTip = new ToolTip();
            _ToolTip.Placement = PlacementMode.Top;
            _ToolTip.PlacementTarget = geometryBorder;
            ArticleGeometryToolTip = _ToolTip;

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// _PropertyName comes from CallerMemberName, so a call from the X getter reads Geometry.X.
        /// The override offset is added first and the head's output conversion comes after, which
        /// is the reverse of the order in _SetGeometryValue.
        /// </summary>
        private double GetDoubleValue([CallerMemberName] string _PropertyName = null)
        {
            double _Result = (double)_Geometry.GetType().GetProperty(_PropertyName).GetValue(_Geometry);

            if (MainViewModel != null)
            {
                if (Document != null && Tool != null)
                {
                    if (Tool.ToolShape != null)
                    {
                        if (Tool.ToolShape.CustomToolShape == EnumCustomToolShape.BorerAssembly)
                        {
                            EnumModeDisplayGeometry _ModeDisplayGeometry = MainViewModel.Configuration.MenuTools.ArticleGeometry.ModeDisplayGeometry;

                            // For X this looks up DefaultGeometry.XOverride. If no such property
                            // exists, the offset stays 0 and the value is unchanged.
                            PropertyInfo _DefautGeometryPropertyInfo = typeof(DefaultGeometry).GetProperty(_PropertyName + "Override");

                            double _DefaultGeometryValue = 0.0;

                            if (_DefautGeometryPropertyInfo != null)
                            {
                                _DefaultGeometryValue = (double)_DefautGeometryPropertyInfo.GetValue(Document.Active_Y_Value);
                            }

                            // A NaN override means no offset is applied and the tooltip is not
                            // updated.
                            if (!Double.IsNaN(_DefaultGeometryValue))
                            {
                                // Worked example with stored X = 10 and an override of 2: if AxisX
                                // is set, the result is 12 and then goes through the head
                                // conversion. If AxisX is clear in mode A, 12 is returned as is.
                                // If AxisX is clear in mode DB, 10 is returned and the tooltip
                                // content is rebuilt.
                                if (_Geometry.AxisX)
                                {
                                    _Result += _DefaultGeometryValue;
                                }
                                else if (!_Geometry.AxisX && _ModeDisplayGeometry == EnumModeDisplayGeometry.A)
                                {
                                    _Result += _DefaultGeometryValue;
                                }
                                else if (_ModeDisplayGeometry == EnumModeDisplayGeometry.DB)
                                {
                                    // In DB mode the stored value is shown unchanged. The tooltip
                                    // content is rebuilt on every read, so it follows the active
                                    // document's axis states.
                                    ArticleGeometryToolTip.Content = GeometryToolTip();
                                }
                            }
                        }
                    }
                }
            }

            // The head conversion applies only to AxisX geometries, and only when MainViewModel,
            // Tool and Document are all set. Otherwise the value with its offset is returned.
            if (!_Geometry.AxisX || MainViewModel == null || Tool == null || Document == null)
            {
                return _Result;
            }

            return Tool.Head.GetOutputPositionValue(Document, _Result, _PropertyName, 0);
        }

        /// <summary>
        /// Builds the tooltip text: the small-diameter heading, then one appended line for each X,
        /// Y and Z state of the active Y value's rectangular coordinate system. Without a Document,
        /// the text is the heading alone.
        /// </summary>
        private string GeometryToolTip()
        {
            StringBuilder _Builder = new StringBuilder(Localization.Localization.Instance.GetTranslation("ArticleGeometry/TTP_SMALL_DIAMETER"));

            if (Document != null)
            {
               _Builder.AppendLine(Localization.Localization.Instance.GetTranslation("ArticleGeometry/TTP_AXIS_X_STATE", Document.Active_Y_Value.Y_RectangularCs_AxisX.ToString()));
               _Builder.AppendLine(Localization.Localization.Instance.GetTranslation("ArticleGeometry/TTP_AXIS_Y_STATE", Document.Active_Y_Value.Y_RectangularCs_AxisY.ToString()));
               _Builder.AppendLine(Localization.Localization.Instance.GetTranslation("ArticleGeometry/TTP_AXIS_Z_STATE", Document.Active_Y_Value.Y_RectangularCs_AxisZ.ToString()));
            }

            return _Builder.ToString();
        }

        /// <summary>
        /// Converts a display value back into the stored geometry value, undoing GetDoubleValue
        /// step by step in reverse order. Tool must be set when a value is written. For
        /// borer-assembly tools, MainViewModel and Document must be set as well.
        /// </summary>
        private void _SetGeometryValue(double _Value, [CallerMemberName] string _PropertyName = null)
        {
            PropertyInfo _PropertyInfo = _Geometry.GetType().GetProperty(_PropertyName);

            double _NewValue = _Value;

            // The head conversion is undone first, because the getter applied it last.
            if (_Geometry.AxisX)
            {
                _NewValue = Tool.Head.GetInvertedPositionValue(Document, _NewValue, _PropertyName, 0);
            }

            if (Tool.ToolShape != null)
            {
                if (Tool.ToolShape.CustomToolShape == EnumCustomToolShape.BorerAssembly)
                {
                    EnumModeDisplayGeometry _ModeDisplayGeometry = MainViewModel.Configuration.MenuTools.ArticleGeometry.ModeDisplayGeometry;

                    PropertyInfo _DefaultGeometryPropertyInfo = typeof(DefaultGeometry).GetProperty(_PropertyName + "Override");

                    double _DefaultGeometryValue = 0.0;

                    if (_DefaultGeometryPropertyInfo != null)
                    {
                        _DefaultGeometryValue = (double)_DefaultGeometryPropertyInfo.GetValue(Document.Active_Y_Value);
                    }

                    // The offset is removed in exactly the cases where the getter added it. In DB
                    // mode on a non-AxisX geometry, the value is written unchanged, which matches
                    // the getter showing the raw value. Example: a display value of 12 with an
                    // override of 2 in mode A is stored as 10.
                    if (!Double.IsNaN(_DefaultGeometryValue))
                    {
                        if (_Geometry.AxisX)
                        {
                            _NewValue -= _DefaultGeometryValue;
                        }
                        else if (!_Geometry.AxisX && _ModeDisplayGeometry == EnumModeDisplayGeometry.A)
                        {
                            _NewValue -= _DefaultGeometryValue;
                        }
                    }
                }
            }

            // The result is written to the same-named Geometry property, found by reflection.
            _PropertyInfo.SetValue(_Geometry, _NewValue);
        }

        /// <summary>
        /// The handler is copied to a local first, so it cannot become null between the null check
        /// and the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler _TempPropertyChangedEventHandler = PropertyChanged;

            if (_TempPropertyChangedEventHandler == null)
            {
                return;
            }

            _TempPropertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Only a Geometry DataContext replaces _Geometry. Any other DataContext value leaves the
        /// previous geometry in place. A handler is attached to each new geometry so its changes
        /// reach the display properties.
        /// </summary>
        private void OnDataContextChanged(object _Sender, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (DataContext is Geometry)
            {
                Geometry _NewGeometry = DataContext as Geometry;
                _Geometry = _NewGeometry;

                _Geometry.PropertyChanged += OnGeometryPropertyChanged;
            }
        }

        /// <summary>
        /// Maps the geometry's own X, Y and Z changes to this control's properties of the same
        /// name. An Invert change refreshes all three at once.
        /// </summary>
        private void OnGeometryPropertyChanged(Object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == nameof(Geometry.X))
            {
                OnPropertyChanged(nameof(X));
            }
            else if (_PropertyChangedEventArgs.PropertyName == nameof(Geometry.Y))
            {
                OnPropertyChanged(nameof(Y));
            }
            else if (_PropertyChangedEventArgs.PropertyName == nameof(Geometry.Z))
            {
                OnPropertyChanged(nameof(Z));
            }
            else if (_PropertyChangedEventArgs.PropertyName == nameof(Geometry.Invert))
            {
                RefreshGeomtries();
            }
        }

        /// <summary>
        /// True when the current document has at least one torque axis; the Tool and Document
        /// change callbacks set it.
        /// </summary>
        public bool AxisTorqueManagement
        {
            get { return _AxisTorqueManagement; }
            set
            {
                _AxisTorqueManagement = value;
                OnPropertyChanged();
            }
        }

        private static void OnMainViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            // Both the cast and the type check are needed: the cast supplies the typed reference,
            // and the check stops a non-template source before the call.
            ToolGeometryTemplate _ToolGeometry = _Source as ToolGeometryTemplate;

            if (!(_Source is ToolGeometryTemplate))
            {
                return;
            }

            _ToolGeometry.RefreshGeomtries();
        }

        /// <summary>
        /// Recomputes the displayed values for the new tool and derives AxisTorqueManagement from
        /// the document's AxesTorque count. Without a Document yet, AxisTorqueManagement is derived
        /// when Document is set.
        /// </summary>
        private static void OnToolPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            ToolGeometryTemplate _WearControl = _Source as ToolGeometryTemplate;

            if (_WearControl != null)
            {
                _WearControl.RefreshGeomtries();
            }

            if (null != _WearControl && _WearControl.Document != null)
            {
                _WearControl.AxisTorqueManagement = (_WearControl.Document.AxesTorque > 0);
            }
        }

        /// <summary>
        /// Refreshes the values, then updates AxisTorqueManagement when a Document is present. A
        /// null Document leaves the previous AxisTorqueManagement value in place.
        /// </summary>
        private static void OnDocumentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            ToolGeometryTemplate _ToolGeometry = _Source as ToolGeometryTemplate;
            ToolGeometryTemplate _ArticleGeometry = _Source as ToolGeometryTemplate;

            if (!(_Source is ToolGeometryTemplate))
            {
                return;
            }
            else
            {
                _ArticleGeometry.RefreshGeomtries();
                if (_ArticleGeometry.Document != null)
                {
                    _ArticleGeometry.AxisTorqueManagement = (_ArticleGeometry.Document.AxesTorque > 0);
                }
            }

            if (_ToolGeometry == null)
            {
                return;
            }

            // Raises a change notification for MainViewModel through INotifyPropertyChanged, so
            // bindings that go through it re-evaluate even though the dependency property value
            // itself has not changed.
            _ToolGeometry.OnPropertyChanged(nameof(MainViewModel));
        }

        /// <summary>
        /// Changes nothing in the geometry. It only raises PropertyChanged for X, Y and Z, so
        /// bindings call the getters again and recompute with the current MainViewModel, Document
        /// and Tool.
        /// </summary>
        public void RefreshGeomtries()
        {
            OnPropertyChanged(nameof(X));
            OnPropertyChanged(nameof(Y));
            OnPropertyChanged(nameof(Z));
        }

        /// <summary>
        /// Finds the holder of the button's geometry by searching Tool.Lathe.Catalogs, then the
        /// articles in that catalog, then the tools in that article. The geometry is removed from
        /// the first tool that contains it. If it is not found at any level, nothing is removed.
        /// </summary>
        private void BtDeleteGeometry_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The geometry comes from the clicked button's DataContext, not from _Geometry.
            Geometry _GeometryToDelete = (_Sender as Button).DataContext as Geometry;

            ToolCatalog _ToolCatalog = Tool.Lathe.Catalogs.FirstOrDefault(_CatalogItem => _CatalogItem.Articles.Any(_ArticleItem => _ArticleItem.Tools.Any(_ToolItem => _ToolItem.Geometry.Contains(_GeometryToDelete))));
            if (_ToolCatalog != null)
            {
                ToolArticle _ToolArticle = _ToolCatalog.Articles.FirstOrDefault(_ArticleItem => _ArticleItem.Tools.Any(_ToolItem => _ToolItem.Geometry.Contains(_GeometryToDelete)));
                if (_ToolArticle != null)
                {
                    Tool _Tool = _ToolArticle.Tools.FirstOrDefault(_ToolItem => _ToolItem.Geometry.Contains(_GeometryToDelete));
                    if (_Tool != null)
                    {
                        _Tool.Geometry.Remove(_GeometryToDelete);
                    }
                }
            }
        }

        public ToolTip ArticleGeometryToolTip
        {
            get
            {
                return _ArticleGeometryToolTip;
            }
            set
            {
                _ArticleGeometryToolTip = value;
            }
        }

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        /// <summary>
        /// Passes the DataContext as a Geometry. The cast throws if the DataContext is not a
        /// Geometry.
        /// </summary>
        void MeasureButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolGeometryHelper.StartMeasure(MainViewModel, (Geometry)DataContext, Document);
        }

        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public Tool Tool
        {
            get { return (Tool)GetValue(ToolProperty); }
            set { SetValue(ToolProperty, value); }
        }

        public bool MeasureToolAllowed
        {
            get { return (bool)GetValue(MeasureToolAllowedProperty); }
            set { SetValue(MeasureToolAllowedProperty, value); }
        }

        public bool MeasureToolAvailable
        {
            get { return (bool)GetValue(MeasureToolAvailableProperty); }
            set { SetValue(MeasureToolAvailableProperty, value); }
        }

        /// <summary>
        /// The getter shows the computed display value. The setter stores the inverse through
        /// _SetGeometryValue and then notifies the change; Y and Z work the same way.
        /// </summary>
        public double X
        {
            get { return GetDoubleValue(); }
            set
            {
                _SetGeometryValue(value);
                OnPropertyChanged();
            }
        }

        public double Y
        {
            get { return GetDoubleValue(); }
            set
            {
                _SetGeometryValue(value);
                OnPropertyChanged();
            }
        }

        public double Z
        {
            get { return GetDoubleValue(); }
            set
            {
                _SetGeometryValue(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Drives the visibility of the Info button. It is read only when a binding evaluates it;
        /// no change notification is raised when Tool changes. A null ToolShape yields false.
        /// </summary>
        public bool IsMoreInfo
        {
            get
            {
                if (Tool != null)
                {
                    return Tool.ToolShape?.CustomToolShape == EnumCustomToolShape.BorerAssembly;
                }
                return false;
            }
        }
        /// <summary>
        /// Shows the button's own tooltip content in a new tooltip, keeps it open for 5000 ms, then
        /// closes it. Because the handler awaits Task.Delay, the UI thread is not blocked while it
        /// waits.
        /// </summary>
        private async void WearButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is Button _button)
            {
                const int delay = 5000;
                ToolTip _toolTip = new ToolTip();
                _toolTip.Content = _button.ToolTip;
                _toolTip.StaysOpen = true;
                _toolTip.IsOpen = true;
                await Task.Delay(delay);
                _toolTip.IsOpen = false;
            }
        }
        /// <summary>
        /// Opens a modal dialog owned by the main window and seeds it with the geometry's maximum X
        /// and Y offsets. Information is copied back only when the dialog returns true; cancel or
        /// close returns false or null and changes nothing.
        /// </summary>
        private void ButtonMoreInfo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var moreInformations = new MoreToolInformation();

            moreInformations.Owner = Application.Current.MainWindow;
            moreInformations.MaxOffsetXValue = _Geometry.MaxOffsetX;
            moreInformations.MaxOffsetYValue = _Geometry.MaxOffsetY;

            var moreInformationsResult = moreInformations.ShowDialog();
            if (moreInformationsResult.HasValue && moreInformationsResult.Value)
            {
                _Geometry.Information = moreInformations.Information;
            }
        }

        /// <summary>
        /// Opens the shared tooltip beside the focused text box only in DB mode, for a
        /// borer-assembly tool on a non-AxisX geometry. These are the same conditions under which
        /// GetDoubleValue fills the tooltip content.
        /// </summary>
        private void GeometryTextBoxOnGotFocus(Object _Sender, RoutedEventArgs _E)
        {
            if (MainViewModel != null)
            {
                if (MainViewModel.Configuration.MenuTools.ArticleGeometry.ModeDisplayGeometry == EnumModeDisplayGeometry.DB && Tool != null)
                {
                    if (Tool.ToolShape?.CustomToolShape == EnumCustomToolShape.BorerAssembly && _Geometry != null)
                    {
                        if (!_Geometry.AxisX)
                        {
                            ArticleGeometryToolTip.PlacementTarget = _Sender as UIElement;
                            ArticleGeometryToolTip.IsOpen = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the tooltip when focus leaves. There is no AxisX check here, so it closes for any
        /// borer-assembly geometry in DB mode.
        /// </summary>
        private void GeometryTextBoxOnLostFocus(Object _Sender, RoutedEventArgs _E)
        {
            if (MainViewModel != null)
            {
                if (MainViewModel.Configuration.MenuTools.ArticleGeometry.ModeDisplayGeometry == EnumModeDisplayGeometry.DB)
                {
                    if (Tool != null)
                    {
                        if (Tool.ToolShape?.CustomToolShape == EnumCustomToolShape.BorerAssembly)
                        {
                            ArticleGeometryToolTip.IsOpen = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In DB mode with a borer-assembly tool, any resize closes the tooltip. It opens again on
        /// the next focus or mouse capture.
        /// </summary>
        private void ToolGeometryTemplateOnSizeChanged(Object _Sender, SizeChangedEventArgs _E)
        {
            if (MainViewModel != null)
            {
                if (MainViewModel.Configuration.MenuTools.ArticleGeometry.ModeDisplayGeometry == EnumModeDisplayGeometry.DB)
                {
                    if (Tool != null)
                    {
                        if (Tool.ToolShape?.CustomToolShape == EnumCustomToolShape.BorerAssembly)
                        {
                            ArticleGeometryToolTip.IsOpen = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same conditions as the focus handler. This lets a click into a text box that
        /// already has focus open the tooltip again after a resize has closed it.
        /// </summary>
        private void GeometryTextBoxOnGotMouseCapture(Object _Sender, MouseEventArgs _E)
        {
            if (MainViewModel != null)
            {
                if (MainViewModel.Configuration.MenuTools.ArticleGeometry.ModeDisplayGeometry == EnumModeDisplayGeometry.DB)
                {
                    if (Tool != null)
                    {
                        if (Tool.ToolShape?.CustomToolShape == EnumCustomToolShape.BorerAssembly && _Geometry != null && !_Geometry.AxisX)
                        {
                            ArticleGeometryToolTip.PlacementTarget = _Sender as UIElement;
                            ArticleGeometryToolTip.IsOpen = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the button's invert tooltip each time it opens. If the sender is not a Button,
        /// or there is no geometry or invert list, the existing tooltip is left as it is.
        /// </summary>
        private void FrameworkElement_OnToolTipOpening(Object _Sender, ToolTipEventArgs _E)
        {
            Button _Button = _Sender as Button;

            if (_Button == null)
            {
                return;
            }

            ObservableTrackableCollection<InvertingAxisPosition> _InvertingAxisPositions = _Geometry?.InvertingAxisPositions;
            if (_InvertingAxisPositions == null)
            {
                return;
            }

            bool _XAxisInvert = false;
            bool _YAxisInvert = false;
            bool _ZAxisInvert = false;
            // An axis with no entry in the list counts as not inverted. If an axis has more than
            // one entry, the first one decides.
            if (_Geometry.InvertingAxisPositions.Any(_Position => _Position.Axis == EnumAxis.X))
            {
                _XAxisInvert = _Geometry.InvertingAxisPositions.FirstOrDefault(_Position => _Position.Axis == EnumAxis.X).Invert;
            }
            if (_Geometry.InvertingAxisPositions.Any(_Position => _Position.Axis == EnumAxis.Y))
            {
                _YAxisInvert = _Geometry.InvertingAxisPositions.FirstOrDefault(_Position => _Position.Axis == EnumAxis.Y).Invert;
            }
            if (_Geometry.InvertingAxisPositions.Any(_Position => _Position.Axis == EnumAxis.Z))
            {
                _ZAxisInvert = _Geometry.InvertingAxisPositions.FirstOrDefault(_Position => _Position.Axis == EnumAxis.Z).Invert;
            }

            string _XAxisText = _XAxisInvert ? Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_INVERTED_TRUE") : Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_INVERTED_FALSE");
            string _YAxisText = _YAxisInvert ? Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_INVERTED_TRUE") : Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_INVERTED_FALSE");
            string _ZAxisText = _ZAxisInvert ? Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_INVERTED_TRUE") : Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_INVERTED_FALSE");

            // The result is three lines, one each for the X, Y and Z axes, each written as a
            // translated label, " : ", and the translated inverted or not-inverted state.
            _Button.ToolTip = string.Format(
                Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_XAXISINVERTED") + " : {0}\n" +
                Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_YAXISINVERTED") + " : {1}\n" +
                Localization.Localization.Instance.GetTranslation("ArticleGeometry/Inverting/TTP_ZAXISINVERTED") + " : {2}",
                _XAxisText, _YAxisText, _ZAxisText);
        }
    }
}
