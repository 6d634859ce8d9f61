/*
 * Draws a horizontal ruler: a white baseline with one vertical tick and one text label for each
 * entry in the attached IGridSettings' VerticalLines, spaced evenly across the width. The settings
 * object supplies the lines. HeaderGrid takes its list reference when GridSettings is set and
 * again on each VerticalLinesChanged event, then invalidates render, measure and arrange. The base
 * class keeps VisibleRect in step with an enclosing ScrollViewer, and a VisibleRect change causes
 * the same invalidation, because MeasureOverride derives the requested width from the viewport.
 * Layout and drawing share one spacing rule: spread the lines over the available width, but never
 * closer than MinTickSpace, so long lists make the control wider than the viewport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using TISIS.i40.Controls.Grid.Model;
using TISIS.i40.Utilities;

namespace TISIS.i40.Controls.Grid
{
  public class HeaderGrid : ScrollAwareCanvasBase
  {
    public static readonly DependencyProperty GridSettingsProperty = DependencyProperty.Register(nameof (GridSettings), typeof (IGridSettings), typeof (HeaderGrid), new FrameworkPropertyMetadata(new PropertyChangedCallback(HeaderGrid.OnGridSettingsPropertyChanged)));
    /// <summary>
    /// The callbacks of the properties from here on only call InvalidateVisual; GridSettings is the
    /// one whose callback also swaps event subscriptions and invalidates layout.
    /// </summary>
    public static readonly DependencyProperty HorizontalLineThicknessProperty = DependencyProperty.Register(nameof (HorizontalLineThickness), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(1.0, new PropertyChangedCallback(HeaderGrid.OnHorizontalLineThicknessPropertyChanged)));
    public static readonly DependencyProperty MinorTickThicknessProperty = DependencyProperty.Register(nameof (MinorTickThickness), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(1.0, new PropertyChangedCallback(HeaderGrid.OnMinorTickThicknessPropertyChanged)));
    public static readonly DependencyProperty MajorTickThicknessProperty = DependencyProperty.Register(nameof (MajorTickThickness), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(1.0, new PropertyChangedCallback(HeaderGrid.OnMajorTickThicknessPropertyChanged)));
    public static readonly DependencyProperty MinorTickHeightProperty = DependencyProperty.Register(nameof (MinorTickHeight), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(6.0, new PropertyChangedCallback(HeaderGrid.OnMinorTickHeightPropertyChanged)));
    /// <summary>
    /// Besides the tick length, this sets where the baseline sits: HorizontalLineY is this far
    /// above the bottom edge.
    /// </summary>
    public static readonly DependencyProperty MajorTickHeightProperty = DependencyProperty.Register(nameof (MajorTickHeight), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(14.0, new PropertyChangedCallback(HeaderGrid.OnMajorTickHeightPropertyChanged)));
    /// <summary>
    /// Smallest distance between neighbouring ticks; both MeasureOverride and DrawTicks apply it,
    /// so enough lines make the requested width exceed the viewport.
    /// </summary>
    public static readonly DependencyProperty MinTickSpaceProperty = DependencyProperty.Register(nameof (MinTickSpace), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(25.0, new PropertyChangedCallback(HeaderGrid.OnMinTickSpacePropertyChanged)));
    public static readonly DependencyProperty MinorLabelFontSizeProperty = DependencyProperty.Register(nameof (MinorLabelFontSize), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(10.0, new PropertyChangedCallback(HeaderGrid.OnMinorLabelFontSizePropertyChanged)));
    public static readonly DependencyProperty MajorLabelFontSizeProperty = DependencyProperty.Register(nameof (MajorLabelFontSize), typeof (double), typeof (HeaderGrid), new FrameworkPropertyMetadata(14.0, new PropertyChangedCallback(HeaderGrid.OnMajorLabelFontSizePropertyChanged)));
    /// <summary>
    /// Starts as an empty list so measuring and rendering work before any GridSettings is set;
    /// afterwards it holds the reference returned by GridSettings.VerticalLines, which for the
    /// settings classes here is their own list.
    /// </summary>
    private IList<Line> m_Lines;

    public HeaderGrid()
    {
      this.m_Lines = new List<Line>();
      // The base class raises PropertyChanged for VisibleRect, so this handler is what makes the
      // control re-layout when the viewport scrolls or resizes.
      this.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChanged);
    }

    protected override void OnRender(DrawingContext _DrawingContext)
    {
      // M11 is the horizontal device scale, so at 150% scaling the factor is 1/1.5 and a thickness
      // of 1 becomes 0.667 units, which is one physical pixel.
      double dpiFactor = 1.0 / PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice.M11;
      // The baseline is drawn first so the ticks paint over it.
      this.DrawHorizontalLine(_DrawingContext, dpiFactor);
      this.DrawTicks(_DrawingContext, dpiFactor);
    }

    protected override Size MeasureOverride(Size _Constraint)
    {
      base.MeasureOverride(_Constraint);
      return new Size(Math.Max(0.0, Math.Max((this.VisibleRect.Width - this.Padding.Left - (this.MajorTickThickness + this.Padding.Right)) / Math.Max(1, this.m_Lines.Count - 1), this.MinTickSpace) * (this.m_Lines.Count - 1) + this.Padding.Left + (this.MajorTickThickness + this.Padding.Right)), Math.Max(0.0, _Constraint.Height));
    }

    private void OnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
    {
      // Only VisibleRect changes with a positive width and height lead to re-layout; other
      // property names and empty viewports are ignored.
      if (!(_PropertyChangedEventArgs.PropertyName == "VisibleRect") || this.VisibleRect.Width <= 0.0 || this.VisibleRect.Height <= 0.0)
        return;
      this.InvalidateVisual();
      this.InvalidateMeasure();
      this.InvalidateArrange();
    }

    private static void OnGridSettingsPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      HeaderGrid _Source1 = _Source as HeaderGrid;
      if (_Source1 == null)
        return;
      IGridSettings oldValue = (IGridSettings) _E.OldValue;
      IGridSettings newValue = (IGridSettings) _E.NewValue;
      // Detaching from the old settings object stops it from updating this control after the swap.
      if (oldValue != null)
        oldValue.VerticalLinesChanged -= new EventHandler(_Source1.GridSettingsOnVerticalLinesChanged);
      // When the new value is null, nothing is subscribed and the last lines stay in m_Lines
      // without a redraw.
      if (newValue == null)
        return;
      newValue.VerticalLinesChanged += new EventHandler(_Source1.GridSettingsOnVerticalLinesChanged);
      // The lines are read here because VerticalLinesChanged only fires on later rebuilds.
      _Source1.m_Lines = newValue.VerticalLines;
      _Source1.InvalidateVisual();
      _Source1.InvalidateMeasure();
      _Source1.InvalidateArrange();
    }

    private void GridSettingsOnVerticalLinesChanged(object _Sender, EventArgs _EventArgs)
    {
      // Re-reading is needed because the settings classes here replace their list on each rebuild
      // and clear the previous one, which this control may still be holding.
      this.m_Lines = this.GridSettings.VerticalLines;
      this.InvalidateVisual();
      this.InvalidateMeasure();
      this.InvalidateArrange();
    }

    public IGridSettings GridSettings
    {
      get
      {
        return (IGridSettings) this.GetValue(HeaderGrid.GridSettingsProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.GridSettingsProperty, value);
      }
    }

    public double HorizontalLineY
    {
      get
      {
        // Example: ActualHeight 40 and MajorTickHeight 14 put the baseline at 26. Because ticks
        // are centred on it, a major tick then reaches down to 33.
        return this.ActualHeight - this.MajorTickHeight;
      }
    }

    public double HorizontalLineThickness
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.HorizontalLineThicknessProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.HorizontalLineThicknessProperty, value);
      }
    }

    public double MinorTickThickness
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MinorTickThicknessProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MinorTickThicknessProperty, value);
      }
    }

    public double MajorTickThickness
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MajorTickThicknessProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MajorTickThicknessProperty, value);
      }
    }

    public double MinorTickHeight
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MinorTickHeightProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MinorTickHeightProperty, value);
      }
    }

    public double MajorTickHeight
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MajorTickHeightProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MajorTickHeightProperty, value);
      }
    }

    public double MinTickSpace
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MinTickSpaceProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MinTickSpaceProperty, value);
      }
    }

    public double MinorLabelFontSize
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MinorLabelFontSizeProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MinorLabelFontSizeProperty, value);
      }
    }

    public double MajorLabelFontSize
    {
      get
      {
        return (double) this.GetValue(HeaderGrid.MajorLabelFontSizeProperty);
      }
      set
      {
        this.SetValue(HeaderGrid.MajorLabelFontSizeProperty, value);
      }
    }

    private static void OnHorizontalLineThicknessPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMinorTickThicknessPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMajorTickThicknessPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMinorTickHeightPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMajorTickHeightPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMinTickSpacePropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMinorLabelFontSizePropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private static void OnMajorLabelFontSizePropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      (_Source as HeaderGrid)?.InvalidateVisual();
    }

    private void DrawHorizontalLine(DrawingContext _DrawingContext, double _DpiFactor)
    {
      double left = this.Padding.Left;
      double rightInset = this.MajorTickThickness + this.Padding.Right;
      // Thickness is scaled by the DPI factor. Freezing makes the pen immutable, so WPF can render
      // it without tracking changes.
      Pen pen = new Pen(Brushes.White, this.HorizontalLineThickness * _DpiFactor);
      pen.Freeze();
      // The line runs from Padding.Left to ActualWidth minus (MajorTickThickness + Padding.Right).
      // These are the same insets DrawTicks uses, so when the spacing is not raised to
      // MinTickSpace, the last tick falls on the line's right end.
      Point _Point1 = new Point(left, this.HorizontalLineY);
      Point _Point2 = new Point(this.ActualWidth - rightInset, this.HorizontalLineY);
      _DrawingContext.DrawLine(pen, _Point1, _Point2, this.VisibleRect, true);
    }

    private void DrawTicks(DrawingContext _DrawingContext, double _DpiFactor)
    {
      // With no lines, only the baseline is drawn.
      if (this.m_Lines.Count <= 0)
        return;
      double left = this.Padding.Left;
      double rightInset = this.MajorTickThickness + this.Padding.Right;
      double tickX = left;
      // These are declared outside the loop, so a line whose type is neither Minor nor Major
      // reuses the previous line's size (zero for the first line) and the minor font size.
      double tickThickness = 0.0;
      double tickHeight = 0.0;
      // This uses the same formula as MeasureOverride, but with ActualWidth, the width layout
      // actually gave. With a single line the divisor is zero and the spacing becomes infinite or
      // NaN, but it is only added after that one tick has been drawn.
      double tickSpacing = Math.Max((this.ActualWidth - left - rightInset) / (this.m_Lines.Count - 1), this.MinTickSpace);
      int index = 0;
      while (index < this.m_Lines.Count)
      {
        Line line = this.m_Lines[index];
        // These flags let DrawTickLabel keep the first and last labels inside the ends of the
        // ruler.
        bool _IsFirst = index == 0;
        bool _IsLast = index == this.m_Lines.Count - 1;
        double fontSize = this.MinorLabelFontSize;
        if (line.LineType == EnumLineType.Minor)
        {
          tickHeight = this.MinorTickHeight;
          tickThickness = this.MinorTickThickness;
          fontSize = this.MinorLabelFontSize;
        }
        else if (line.LineType == EnumLineType.Major)
        {
          tickHeight = this.MajorTickHeight;
          tickThickness = this.MajorTickThickness;
          fontSize = this.MajorLabelFontSize;
        }
        this.DrawTick(_DrawingContext, _DpiFactor, tickX, tickThickness, tickHeight);
        this.DrawTickLabel(_DrawingContext, line.Label, tickX, tickHeight, fontSize, _IsFirst, _IsLast);
        tickX += tickSpacing;
        ++index;
      }
    }

    private void DrawTick(
      DrawingContext _DrawingContext,
      double _DpiFactor,
      double _X,
      double _Thickness,
      double _Height)
    {
      Pen pen = new Pen(Brushes.White, _Thickness * _DpiFactor);
      pen.Freeze();
      // The tick is centred vertically on the baseline. Example: with the baseline at 26, a
      // 14-high major tick spans 19 to 33 and a 6-high minor tick spans 23 to 29.
      double tickTop = this.HorizontalLineY - _Height / 2.0;
      Point _Point1 = new Point(_X, tickTop);
      double height = _Height;
      double horizontalLineY = this.HorizontalLineY;
      Point _Point2 = new Point(_X, height / 2.0 + horizontalLineY);
      // The tick is drawn only if both ends lie inside VisibleRect, so a tick cut by the viewport
      // edge is skipped entirely rather than partly drawn.
      if (!this.VisibleRect.Contains(_Point1) || !this.VisibleRect.Contains(_Point2))
        return;
      _DrawingContext.DrawLine(pen, _Point1, _Point2, this.VisibleRect, false);
    }

    private void DrawTickLabel(
      DrawingContext _DrawingContext,
      string _Text,
      double _X,
      double _TickHeight,
      double _FontSize,
      bool _IsFirst = false,
      bool _IsLast = false)
    {
      // The text is white Segoe UI in the current UI culture; its measured Width and Height drive
      // all the positioning below.
      FormattedText _FormattedText = new FormattedText(_Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), _FontSize, new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue)));
      // Labels are centred on their tick, the first starts at its tick and the last ends at it.
      // Example: a 20-wide label at X 0 would start at -10 when centred, but as the first label it
      // starts at 0. If a line is both first and last, the last-label rule wins.
      double _LabelX = _X - _FormattedText.Width / 2.0;
      if (_IsFirst)
        _LabelX = _X;
      if (_IsLast)
        _LabelX = _X - _FormattedText.Width;
      // The position is then clamped into the control; when a label is wider than ActualWidth, the
      // second clamp wins and its left edge goes negative.
      if (_LabelX < 0.0)
        _LabelX = 0.0;
      if (_LabelX + _FormattedText.Width > this.ActualWidth)
        _LabelX = this.ActualWidth - _FormattedText.Width;
      // The label's bottom sits a full tick height above the baseline, although the tick only
      // rises half its height. Example: baseline 26 and a major tick of 14 put the text bottom at
      // 12.
      _DrawingContext.DrawText(_FormattedText, new Point(_LabelX, this.HorizontalLineY - _TickHeight - _FormattedText.Height), this.VisibleRect, true);
    }
  }
}
