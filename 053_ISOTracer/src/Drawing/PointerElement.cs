/*
 * Draws a small position marker: a filled red circle of radius 2 centred on Position, with a thin
 * black cross over it, all faded by Opacity. Show, Hide and Reset only change the IsVisible and
 * Opacity state that the next Draw call reads.
 */
using System.Windows.Media;
using ISOTracer.Data.System;
using ISOTracer.Steps;

namespace ISOTracer.Drawing;

/// <summary>
/// The pointer.
/// </summary>
public class PointerElement : IDrawable, IResettable
{
    #region Fields
    private Brush m_Color;
    /// <summary>
    /// Black pen, 0.5 wide, used for both strokes of the cross; the circle itself is drawn without
    /// an outline.
    /// </summary>
    private Pen m_Pen;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="PointerElement"/> class.
    /// </summary>
    public PointerElement()
    {
        Opacity = 1;
        m_Color = new SolidColorBrush(Colors.Red);
        m_Pen = new Pen(new SolidColorBrush(Colors.Black), 0.5);
        Position = new Point();
        IsVisible = true;
    }
    #endregion

    #region Properties

    public Point Position
    {
        get;
        set;
    }

    public bool IsVisible
    {
        get;
        set;
    }

    public double Opacity 
    {
        get;
        set;
    }
    #endregion

    #region 

    #endregion

    #region Methods
    public void Show()
    {
        IsVisible = true;
    }

    public void Hide()
    {
        IsVisible = false;
    }

    public void Draw(Components.DrawingComponent _DrawingComponent)
    {
        if (!IsVisible)
        {
            return;
        }

        _DrawingComponent.DrawingContext.PushOpacity(Opacity);
        _DrawingComponent.DrawingContext.DrawEllipse(m_Color, null, new System.Windows.Point(Position.X, Position.Y), 2, 2);
        // Each stroke is 3 units long and centred on Position: at (10, 20) the vertical one runs
        // from (10, 18.5) to (10, 21.5), inside the circle that spans 8 to 12.
        _DrawingComponent.DrawingContext.DrawLine(m_Pen, new System.Windows.Point(Position.X, Position.Y-1.5), new System.Windows.Point(Position.X, Position.Y+1.5));
        _DrawingComponent.DrawingContext.DrawLine(m_Pen, new System.Windows.Point(Position.X-1.5, Position.Y), new System.Windows.Point(Position.X+1.5, Position.Y));
    }

    /// <summary>
    /// Restores the constructor's visibility and opacity; Position is left where it was.
    /// </summary>
    public void Reset()
    {
        IsVisible = true;
        Opacity = 1;
    }
    #endregion
}
