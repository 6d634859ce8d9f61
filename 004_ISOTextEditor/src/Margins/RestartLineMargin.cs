/*
 * Draws an AvalonEdit margin with a filled strip and, when the program editor reports a restart
 * line, a triangular marker beside that line. The drawing is redone when the text view's visual
 * lines change or when the editor raises PropertyChanged for "CurrentLine". The editor
 * subscription is added on Loaded and removed on Unloaded or Dispose. Mouse enter and leave report
 * this margin as the hovered widget through MarginControl, and Dispose detaches the handlers the
 * second constructor attached.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;

namespace ISOTextEditor.Margins{
  public class RestartLineMargin : AbstractMargin, IDisposable{
    /// <summary>
    /// Leaves the editor unset and attaches no event handlers; only the other constructor wires
    /// events.
    /// </summary>
    public RestartLineMargin(){
      this.Width = 5;
      this.Brush = Brushes.White;
    }

    /// <summary>
    /// MarginWidth is not set here; the margin's layout width comes from Width.
    /// </summary>
    public RestartLineMargin( double _Width, SolidColorBrush _Brush, ProgramEditor _ProgramEditor ){
      Width = _Width;
      Brush = _Brush;
      m_ProgramEditor = _ProgramEditor;
      Cursor = Cursors.Arrow;
      Loaded += RestartLineMargin_Loaded;
      Unloaded += RestartLineMargin_Unloaded;
      MouseEnter += OnMouseEnter;
      MouseLeave += OnMouseLeave;
    }

    public static readonly Brush BackgroundPointColor = Brushes.DarkBlue;
    private static readonly Brush s_DisableBorderPointColor = Brushes.LightGray;
    private static readonly Brush s_EnableBorderPointColor = Brushes.LightGray;
    private ProgramEditor m_ProgramEditor;

    public Color MarkerColor { get; set; }

    public double MarginWidth { get; set; }

    public SolidColorBrush Brush { get; set; }

    private const double ENABLE_POINT_BORDER_THICKNESS = 1.0;
    private const double DISABLE_POINT_BORDER_THICKNESS = 1.0;

    private void OnMouseLeave( object _Sender, MouseEventArgs _E ){
      MarginControl.SetMouseOverWidget( this, null );
    }

    private void OnMouseEnter( object _Sender, MouseEventArgs _E ){
      MarginControl.SetMouseOverWidget( this, WidgetTypeEnum.RestartLine );
    }

    /// <summary>
    /// Subscribing on Loaded, with the matching removal on Unloaded, ties editor notifications to
    /// the time the margin is in the visual tree.
    /// </summary>
    private void RestartLineMargin_Loaded( object _Sender, RoutedEventArgs _E ){
      m_ProgramEditor.PropertyChanged += ProgramEditorOnPropertyChanged;
    }

    /// <summary>
    /// Only a "CurrentLine" change triggers a redraw; other editor property changes are ignored.
    /// </summary>
    private void ProgramEditorOnPropertyChanged( object _Sender, PropertyChangedEventArgs _E ){
      if( _E.PropertyName == "CurrentLine" )
        this.InvalidateVisual();
    }

    private void RestartLineMargin_Unloaded( object _Sender, RoutedEventArgs _E ){
      m_ProgramEditor.PropertyChanged -= ProgramEditorOnPropertyChanged;
    }

    /// <summary>
    /// Reports a hit at every point, so mouse events reach the margin even where nothing was drawn.
    /// </summary>
    protected override HitTestResult HitTestCore( PointHitTestParameters _HitTestParameters ){
      return new PointHitTestResult( this, _HitTestParameters.HitPoint );
    }

    /// <summary>
    /// Asks for its current ActualWidth and a fixed height of 20; the parent layout decides the
    /// final height.
    /// </summary>
    protected override Size MeasureOverride( Size _AvailableSize ){
      return new Size( this.ActualWidth, 20 );
    }

    protected override void OnRender( DrawingContext _DrawingContext ){
      // Any exception thrown while drawing is discarded, leaving whatever was drawn before it.
      try{
        // Nothing at all is drawn while the margin is 8 units wide or narrower.
        if( ActualWidth > 8 ){
          base.OnRender( _DrawingContext );
          var geo = this.RenderSize;
          var myHeight = geo.Height;

          // The strip starts at (4,4) and is ActualWidth wide, so it extends 4 units past the
          // right edge.
          _DrawingContext.DrawRectangle( Brush, null, new Rect( 4, 4, ActualWidth, myHeight ) );

          var restartLine = m_ProgramEditor.RestartLine;
          if( restartLine != null ){
            var anchor = restartLine.Anchor;
            // Line numbers are 1-based, so anchors outside 1..LineCount are skipped.
            if( anchor.Line > 0 && anchor.Line <= Document.LineCount ){
              var myLine = Document.GetLineByNumber( anchor.Line );
              if( myLine != null ){
                // GetVisualLine returns null for lines not currently in view, so the marker
                // appears only for a visible restart line.
                var vl = TextView.GetVisualLine( myLine.LineNumber );
                if( vl != null ){
                  // These positions are in document coordinates, and subtracting VerticalOffset
                  // below converts them to margin coordinates.
                  var pointTop = vl.GetVisualPosition( 0, VisualYPosition.LineTop );
                  var pointBottom = vl.GetVisualPosition( 0, VisualYPosition.LineBottom );
                  var pointMiddle = vl.GetVisualPosition( 0, VisualYPosition.LineMiddle );
                  if( restartLine.IsInRestart ){
                    // Example: for a line spanning y 100..120 at offset 0, with ActualWidth 20 and
                    // X 0, the vertices are (5,104), (12,110) and (12,112).
                    Point pointStart = new Point( 5, pointTop.Y + 2 + 2 - TextView.VerticalOffset );
                    LineSegment[] lines = {
                      new LineSegment( new Point( pointMiddle.X + ActualWidth - 4 - 4, pointMiddle.Y - TextView.VerticalOffset ), true ),
                      new LineSegment( new Point( 12, pointBottom.Y - 4 - 4 - TextView.VerticalOffset ), true )
                    };
                    var path = new PathFigure( pointStart, lines, true );
                    var geometry = new PathGeometry( new[]{ path } );
                    _DrawingContext.DrawGeometry( BackgroundPointColor, null, geometry );
                  }

                  // Both brushes and both thicknesses are equal, so the outline looks the same in
                  // either state.
                  var penBorders = ( restartLine.IsInRestart ? s_EnableBorderPointColor : s_DisableBorderPointColor );
                  var penThickness = restartLine.IsInRestart
                    ? ENABLE_POINT_BORDER_THICKNESS
                    : DISABLE_POINT_BORDER_THICKNESS;
                  var penBorder = new Pen( penBorders, penThickness );
                  // Draws the outline from top-left to the tip, from the tip to bottom-left, then
                  // back up; the outline is drawn even when not in restart.
                  _DrawingContext.DrawLine( penBorder, new Point( 5, pointTop.Y + 2 - TextView.VerticalOffset ), new Point( pointMiddle.X + ActualWidth - 8, pointMiddle.Y - TextView.VerticalOffset ) );
                  _DrawingContext.DrawLine( penBorder, new Point( pointMiddle.X + ActualWidth - 8, pointMiddle.Y - TextView.VerticalOffset ), new Point( 5, pointBottom.Y - 2 - TextView.VerticalOffset ) );
                  _DrawingContext.DrawLine( penBorder, new Point( 5, pointBottom.Y - 2 - TextView.VerticalOffset ), new Point( 5, pointTop.Y + 2 - TextView.VerticalOffset ) );
                }
              }
            }
          }
        }
      }
      catch( Exception ){
      }
    }

    /// <summary>
    /// Moves the VisualLinesChanged handler from the old view to the new one, so scrolling or
    /// relayout redraws the marker.
    /// </summary>
    protected override void OnTextViewChanged( TextView _OldTextView, TextView _NewTextView ){
      if( _OldTextView != null )
        _OldTextView.VisualLinesChanged -= TextView_VisualLinesChanged;
      base.OnTextViewChanged( _OldTextView, _NewTextView );
      if( _NewTextView != null )
        _NewTextView.VisualLinesChanged += TextView_VisualLinesChanged;
      this.InvalidateVisual();
    }

    private void TextView_VisualLinesChanged( object _Sender, EventArgs _E ){
      this.InvalidateVisual();
    }

    public void Dispose(){
      if( this.TextView != null ){
        this.TextView.VisualLinesChanged -= TextView_VisualLinesChanged;
      }
      Loaded -= RestartLineMargin_Loaded;
      Unloaded -= RestartLineMargin_Unloaded;
      MouseEnter -= OnMouseEnter;
      MouseLeave -= OnMouseLeave;
      // Checks for a null editor, as left by the parameterless constructor.
      if( m_ProgramEditor != null )
        m_ProgramEditor.PropertyChanged -= ProgramEditorOnPropertyChanged;
    }
  }
}
