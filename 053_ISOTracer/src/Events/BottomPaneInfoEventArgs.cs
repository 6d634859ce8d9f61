using ISOTracer.Drawing.Canvas;
using System;

namespace ISOTracer.Events;

/// <summary>
/// The bottom pane info event args.
/// </summary>
public class BottomPaneInfoEventArgs : EventArgs
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BottomPaneInfoEventArgs"/> class.
    /// </summary>
    /// <param name="_Canvas">
    /// The Canvas.
    /// </param>
    public BottomPaneInfoEventArgs(CanvasBase _Canvas)
    {
        // The canvas is stored as given; null is not rejected.
        Canvas = _Canvas;
    }
    #endregion

    #region Properties

    public CanvasBase Canvas
    {
        get;
        set;
    }

    #endregion
}
