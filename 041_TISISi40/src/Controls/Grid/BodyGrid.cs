/*
 * Draws a row of vertical grid lines whose list and Minor/Major kind come from an IGridSettings
 * object. Setting GridSettings subscribes to its VerticalLinesChanged event and assigns its
 * VerticalLines to m_Lines. That event, any style or thickness property change, and a VisibleRect
 * change with positive size each request a redraw. OnRender computes a device-pixel factor and
 * hands it to DrawVerticalLines. DrawVerticalLines picks each line's x position, thickness and
 * dash style and calls DrawVerticalLine, which clips the line to VisibleRect before stroking it
 * with a white pen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using TISIS.i40.Controls.Grid.Model;
using TISIS.i40.Utilities;

namespace TISIS.i40.Controls.Grid
{
    public class BodyGrid : ScrollAwareCanvasBase
    {
        #region Dependency Properties

        /// <summary>
        /// When GridSettings is replaced, the change callback moves the VerticalLinesChanged
        /// subscription from the old settings object to the new one.
        /// </summary>
        public static readonly DependencyProperty GridSettingsProperty =
            DependencyProperty.Register("GridSettings", typeof (IGridSettings), typeof (BodyGrid),
                new FrameworkPropertyMetadata(null, OnGridSettingsPropertyChanged));

        /// <summary>
        /// The default minor pattern has dashes and gaps of eight units each. DashStyle lengths are
        /// multiples of the pen thickness, so the drawn dash length grows with MinorTickThickness.
        /// </summary>
        public static readonly DependencyProperty MinorDashStyleProperty =
            DependencyProperty.Register("MinorDashStyle", typeof (DashStyle), typeof (BodyGrid),
                new FrameworkPropertyMetadata(new DashStyle(new double[] {8, 8}, 0),
                    OnMinorDashStylePropertyChanged));

        /// <summary>
        /// A gap of zero makes the default major pattern a continuous line; EdgesDashStyle uses the
        /// same default.
        /// </summary>
        public static readonly DependencyProperty MajorDashStyleProperty =
            DependencyProperty.Register("MajorDashStyle", typeof (DashStyle), typeof (BodyGrid),
                new FrameworkPropertyMetadata(new DashStyle(new double[] {1, 0}, 0),
                    OnMajorDashStylePropertyChanged));

        public static readonly DependencyProperty EdgesDashStyleProperty =
            DependencyProperty.Register("EdgesDashStyle", typeof (DashStyle), typeof (BodyGrid),
                new FrameworkPropertyMetadata(new DashStyle(new double[] {1, 0}, 0),
                    OnEdgesDashStylePropertyChanged));

        /// <summary>
        /// Tick thicknesses are in device-independent units and are multiplied by the DPI factor in
        /// DrawVerticalLine before the pen is built.
        /// </summary>
        public static readonly DependencyProperty MinorTickThicknessProperty =
            DependencyProperty.Register("MinorTickThickness", typeof (double), typeof (BodyGrid),
                new FrameworkPropertyMetadata(1.0, OnMinorTickThicknessPropertyChanged));

        public static readonly DependencyProperty MajorTickThicknessProperty =
            DependencyProperty.Register("MajorTickThickness", typeof (double), typeof (BodyGrid),
                new FrameworkPropertyMetadata(1.0, OnMajorTickThicknessPropertyChanged));

        /// <summary>
        /// This is the lower bound on the distance between neighbouring lines. When the width
        /// shared among the lines would give less, this spacing wins, and later lines fall past the
        /// right edge, where clipping to VisibleRect drops them.
        /// </summary>
        public static readonly DependencyProperty MinTickSpaceProperty =
            DependencyProperty.Register("MinTickSpace", typeof (double), typeof (BodyGrid),
                new FrameworkPropertyMetadata(25.0, OnMinTickSpacePropertyChanged));

        #endregion

        /// <summary>
        /// Holds the lines to draw, assigned from GridSettings.VerticalLines whenever the settings
        /// or their vertical lines change. It starts empty, so rendering before any settings are
        /// set draws nothing.
        /// </summary>
        private IList<Line> m_Lines;

        #region Ctor

        public BodyGrid()
        {
            m_Lines = new List<Line>();

            // PropertyChanged comes from the base class; the handler below uses it to redraw when
            // the visible area changes.
            PropertyChanged += OnPropertyChanged;
        }

        #endregion

        #region Rendering

        protected override void OnRender(DrawingContext _DrawingContext)
        {
            PresentationSource source = PresentationSource.FromVisual(this);
            // For example, at 150% scaling M11 is 1.5, so the factor is about 0.667 and a
            // thickness of 1 becomes 0.667 units, which is one device pixel.
            Matrix matrix = source.CompositionTarget.TransformToDevice;
            double relativePixelWidth = 1.0/matrix.M11;

            DrawVerticalLines(_DrawingContext, relativePixelWidth);
        }

        private void OnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Redraws only for VisibleRect changes, and skips them while the visible area has zero
            // width or height, since nothing could be shown.
            if (_PropertyChangedEventArgs.PropertyName == "VisibleRect")
            {
                if (VisibleRect.Width > 0)
                {
                    if (VisibleRect.Height > 0)
                    {
                        InvalidateVisual();
                    }
                }
            }
        }

        #endregion

        #region Property Change Methods

        private static void OnGridSettingsPropertyChanged(DependencyObject _Source,
                                                          DependencyPropertyChangedEventArgs _E)
        {
            BodyGrid bodyGrid = _Source as BodyGrid;
            if (bodyGrid == null)
            {
                return;
            }

            IGridSettings oldGridSettings = _E.OldValue as IGridSettings;
            IGridSettings newGridSettings = _E.NewValue as IGridSettings;

            // Detaching from the previous settings first stops its later line changes from
            // redrawing this grid.
            if (oldGridSettings != null)
            {
                oldGridSettings.VerticalLinesChanged -= bodyGrid.GridSettingsOnVerticalLinesChanged;
            }

            // When the new value is null, the previous m_Lines list stays in place and no redraw
            // is requested here.
            if (newGridSettings != null)
            {
                newGridSettings.VerticalLinesChanged += bodyGrid.GridSettingsOnVerticalLinesChanged;

                bodyGrid.m_Lines = newGridSettings.VerticalLines;

                bodyGrid.InvalidateVisual();
            }
        }

        private void GridSettingsOnVerticalLinesChanged(object _Sender, System.EventArgs _EventArgs)
        {
            // Reads the lines from the GridSettings property rather than from the sender, so the
            // event must come from the currently set settings object.
            m_Lines = GridSettings.VerticalLines;

            InvalidateVisual();
        }

        /// <summary>
        /// Each style or thickness change only needs a redraw, because rendering reads these
        /// properties afresh every time.
        /// </summary>
        private static void OnMinorDashStylePropertyChanged(DependencyObject _Source,
                                                            DependencyPropertyChangedEventArgs _E)
        {
            (_Source as BodyGrid)?.InvalidateVisual();
        }

        private static void OnMajorDashStylePropertyChanged(DependencyObject _Source,
                                                            DependencyPropertyChangedEventArgs _E)
        {
            (_Source as BodyGrid)?.InvalidateVisual();
        }

        private static void OnEdgesDashStylePropertyChanged(DependencyObject _Source,
                                                            DependencyPropertyChangedEventArgs _E)
        {
            (_Source as BodyGrid)?.InvalidateVisual();
        }

        private static void OnMinorTickThicknessPropertyChanged(DependencyObject _Source,
                                                                DependencyPropertyChangedEventArgs _E)
        {
            (_Source as BodyGrid)?.InvalidateVisual();
        }

        private static void OnMajorTickThicknessPropertyChanged(DependencyObject _Source,
                                                                DependencyPropertyChangedEventArgs _E)
        {
            (_Source as BodyGrid)?.InvalidateVisual();
        }

        private static void OnMinTickSpacePropertyChanged(DependencyObject _Source,
                                                          DependencyPropertyChangedEventArgs _E)
        {
            (_Source as BodyGrid)?.InvalidateVisual();
        }

        #endregion

        #region Drawing Support

        private void DrawVerticalLine(DrawingContext _DrawingContext,
                                      double _DpiFactor,
                                      double _X,
                                      double _LineThickness,
                                      DashStyle _DashStyle)
        {
            Point startPoint = new Point(_X, 0.0);
            // The line spans the full height and is then cut to VisibleRect. If ClipLine returns
            // false, no part of it is visible and nothing is drawn.
            Point endPoint = new Point(_X, ActualHeight);
            if (!RectExtensions.ClipLine(VisibleRect, ref startPoint, ref endPoint))
            {
                return;
            }

            // For a thickness of 1, multiplying by the DPI factor gives exactly one device pixel.
            // The dash offset is taken from the clipped start's Y, so the pattern's phase depends
            // on where the visible part of the line begins.
            Pen strokeLinePen = new Pen(Brushes.White, _LineThickness*_DpiFactor)
                                {
                                    DashStyle = new DashStyle(_DashStyle.Dashes, startPoint.Y)
                                };
            // Freezing makes the pen immutable, so WPF can keep it in the render data without
            // tracking changes.
            strokeLinePen.Freeze();

            _DrawingContext.DrawLine(strokeLinePen, startPoint, endPoint, VisibleRect, false);
        }

        private void DrawVerticalLines(DrawingContext _DrawingContext, double _DpiFactor)
        {
            // With no lines there is nothing to draw, and returning here also keeps the spacing
            // division below from running with a count of zero.
            if (m_Lines.Count <= 0)
            {
                return;
            }

            double leftMargin = Padding.Left;
            // The right margin reserves room of MajorTickThickness in addition to the right
            // padding.
            double rightMargin = MajorTickThickness + Padding.Right;
            double xPositionLine = leftMargin;
            // Thickness and dash style carry over between iterations. A line that is neither Minor
            // nor Major reuses the previous line's values, or thickness 0 and MinorDashStyle if it
            // is the first line.
            double lineThickness = 0;
            // Example: ActualWidth 500, no padding, MajorTickThickness 1 and 5 lines give 499/4 =
            // 124.75 per gap. With 30 lines, 499/29 ≈ 17.2 is below the default 25, so 25 is used
            // and the last line lands at x = 725. With a single line, only x = leftMargin is
            // drawn, so the spacing is never applied.
            double tickSpace = Math.Max(((ActualWidth - leftMargin - rightMargin)/(m_Lines.Count - 1)), MinTickSpace);

            DashStyle currentDashStyle = MinorDashStyle;

            for (int i = 0; i < m_Lines.Count; i++)
            {
                Line currentLine = m_Lines[i];

                bool isFirstLine = (i == 0);
                bool isLastLine = (i == m_Lines.Count - 1);

                if (currentLine.LineType == EnumLineType.Minor)
                {
                    lineThickness = MinorTickThickness;
                    currentDashStyle = MinorDashStyle;
                }
                else if (currentLine.LineType == EnumLineType.Major)
                {
                    lineThickness = MajorTickThickness;
                    currentDashStyle = MajorDashStyle;
                }

                // The first and last lines take EdgesDashStyle but keep the thickness of their own
                // type.
                if (isFirstLine || isLastLine)
                {
                    currentDashStyle = EdgesDashStyle;
                }


                DrawVerticalLine(_DrawingContext, _DpiFactor, xPositionLine, lineThickness, currentDashStyle);

                xPositionLine += tickSpace;
            }
        }

        #endregion

        #region Accessors

        /// <summary>
        /// These are CLR wrappers over the dependency properties; setting a value through SetValue
        /// runs the change callbacks registered above.
        /// </summary>
        public IGridSettings GridSettings
        {
            get { return (IGridSettings) GetValue(GridSettingsProperty); }
            set { SetValue(GridSettingsProperty, value); }
        }

        public DashStyle MinorDashStyle
        {
            get { return (DashStyle) GetValue(MinorDashStyleProperty); }
            set { SetValue(MinorDashStyleProperty, value); }
        }

        public DashStyle MajorDashStyle
        {
            get { return (DashStyle) GetValue(MajorDashStyleProperty); }
            set { SetValue(MajorDashStyleProperty, value); }
        }

        public DashStyle EdgesDashStyle
        {
            get { return (DashStyle) GetValue(EdgesDashStyleProperty); }
            set { SetValue(EdgesDashStyleProperty, value); }
        }

        public double MinorTickThickness
        {
            get { return (double) GetValue(MinorTickThicknessProperty); }
            set { SetValue(MinorTickThicknessProperty, value); }
        }

        public double MajorTickThickness
        {
            get { return (double) GetValue(MajorTickThicknessProperty); }
            set { SetValue(MajorTickThicknessProperty, value); }
        }

        public double MinTickSpace
        {
            get { return (double) GetValue(MinTickSpaceProperty); }
            set { SetValue(MinTickSpaceProperty, value); }
        }

        #endregion
    }
}
