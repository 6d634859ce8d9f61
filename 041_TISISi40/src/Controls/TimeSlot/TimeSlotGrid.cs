/*
 * Draws a background grid on a Canvas: LinesCount evenly spaced light gray horizontal lines across
 * the full width and, when DrawTextsUnderLines is set, an hour label beside each line. All drawing
 * happens in OnRender from the current property values and the actual size, so line positions are
 * fractions of ActualHeight rather than fixed offsets. The labels count hours from zero, one per
 * line, in the current culture's short time pattern with its minutes part removed. The property
 * metadata carries no AffectsRender option, so changing a property alone does not trigger a
 * redraw.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TISIS.i40.Controls.TimeSlot
{
  public class TimeSlotGrid : Canvas
  {
    #region Constants
    #region Dependency properties
    /// <summary>
    /// LinesCount defaults to 0, and then neither drawing loop runs and nothing is drawn.
    /// </summary>
    public static readonly DependencyProperty LinesCountProperty = DependencyProperty.Register("LinesCount", typeof(int), typeof(TimeSlotGrid), new FrameworkPropertyMetadata());
    /// <summary>
    /// Registered under the name DrawTextsUnderLines, which the CLR property of that name wraps. It
    /// defaults to false, so labels are off unless set.
    /// </summary>
    public static readonly DependencyProperty DrawTextsProperty = DependencyProperty.Register("DrawTextsUnderLines", typeof(bool), typeof(TimeSlotGrid), new FrameworkPropertyMetadata());
    public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(TimeSlotGrid), new FrameworkPropertyMetadata(new FontFamily("Segoe UI")));
    public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(TimeSlotGrid), new FrameworkPropertyMetadata(14.0));
    public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(TimeSlotGrid), new FrameworkPropertyMetadata(new Thickness(2, 2, 0, 0)));
    #endregion Dependency properties
    #endregion Constants

    #region Operations
    public TimeSlotGrid()
      : base()
    {
    }
    #endregion Operations

    #region Drawing
    /// <summary>
    /// Lines are drawn first so that the labels, when enabled, are painted on top of them.
    /// </summary>
    protected override void OnRender(DrawingContext _DrawingContext)
    {
      DrawHorizontalLines(_DrawingContext);
      if (DrawTextsUnderLines)
        DrawTexts(_DrawingContext);
    }

    private void DrawHorizontalLines(DrawingContext _DrawingContext)
    {
      // Every line shares this pen and it never changes, so it is frozen.
      var pen = new Pen(Brushes.LightGray, 1.0);
      pen.Freeze();
      // Offsetting the horizontal guideline by half the pen width lets the one-unit line snap onto
      // a single device pixel row instead of being spread across two.
      double halfPenWidth = pen.Thickness / 2.0;

      for (int i = 0; i < LinesCount; i++)
      {
        // Line i sits at i/LinesCount of the height. With LinesCount 4 and ActualHeight 200 the
        // lines fall at 0, 50, 100 and 150, so no line lands on the bottom edge.
        double drawY = (i * (1.0 / LinesCount) * ActualHeight);
        var start = new Point(0, drawY);
        var end = new Point(ActualWidth, drawY);

        var guidelines = new GuidelineSet();
        guidelines.GuidelinesX.Add(start.X);
        guidelines.GuidelinesX.Add(end.X);
        guidelines.GuidelinesY.Add(start.Y + halfPenWidth);
        guidelines.GuidelinesY.Add(end.Y + halfPenWidth);
        guidelines.Freeze();
        // Each guideline set is pushed for one line and popped right after it, so the snapping of
        // one line never applies to the next.
        _DrawingContext.PushGuidelineSet(guidelines);

        _DrawingContext.DrawLine(pen, start, end);
        _DrawingContext.Pop();
      }
    }

    private void DrawTexts(DrawingContext _DrawingContext)
    {

      // Removes the colon and minutes, and any tabs between them, from the culture's short time
      // pattern: "HH:mm" becomes "HH" and "h:mm tt" becomes "h tt".
      var shortTimePattern = Regex.Replace(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, ":\\t*m+", "");
      // The doubled braces produce a composite format such as "{0:HH }". The trailing space is
      // part of the pattern, so each label ends with a space.
      string format = $"{{0:{shortTimePattern} }}";
      Typeface typeface = FontFamily.GetTypefaces().FirstOrDefault();

      for (int i = 0; i < LinesCount; i++)
      {
        // Line positions are computed the same way as in DrawHorizontalLines. TextMargin.Top is
        // added to X and TextMargin.Left to Y, so the default margin of 2 places each label 2
        // units right of and below its line.
        Point start = new Point(0 + TextMargin.Top, (i * (1.0 / LinesCount) * ActualHeight) + TextMargin.Left);

        // A default DateTime is midnight, so line i gets hour i. Labels run 00, 01, 02 and so on,
        // wrapping back to 00 at the 24th line.
        FormattedText text = new FormattedText(
             String.Format(format, new DateTime().AddHours(i)),
             CultureInfo.CurrentCulture,
             FlowDirection.LeftToRight,
             typeface,
             FontSize,
             Brushes.White);

        _DrawingContext.DrawText(text, start);
      }
    }
    #endregion Drawing

    #region Properties
    /// <summary>
    ///   Gets or sets the line count to draw.
    /// </summary>
    /// <value>
    ///   Lines count to draw.
    /// </value>
    public int LinesCount
    {
      get
      {
        return (int)GetValue(LinesCountProperty);
      }

      set
      {
        SetValue(LinesCountProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets the parameter indicating whether hour texts will be drawn under the grid lines.
    /// </summary>
    /// <value>
    ///   <see langword="true"/> if hour texts will be drawn under the grid lines, <see langword="false"/> otherwise.
    /// </value>
    public bool DrawTextsUnderLines
    {
      get
      {
        return (bool)GetValue(DrawTextsProperty);
      }

      set
      {
        SetValue(DrawTextsProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets the font family used for the hour texts.
    /// </summary>
    public FontFamily FontFamily
    {
      get
      {
        return (FontFamily)GetValue(FontFamilyProperty);
      }

      set
      {
        SetValue(FontFamilyProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets the font size used for the hour texts.
    /// </summary>
    public double FontSize
    {
      get
      {
        return (double)GetValue(FontSizeProperty);
      }

      set
      {
        SetValue(FontSizeProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets the margin applied to the hour texts.
    /// </summary>
    public Thickness TextMargin
    {
      get
      {
        return (Thickness)GetValue(TextMarginProperty);
      }

      set
      {
        SetValue(TextMarginProperty, value);
      }
    }

    #endregion Properties
  }
}
