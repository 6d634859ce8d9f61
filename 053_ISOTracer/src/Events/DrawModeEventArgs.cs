using ISOTracer.Drawing;
using System;

namespace ISOTracer.Events;

/// <summary>
/// The specified draw mode event args.
/// </summary>
public class DrawModeEventArgs : EventArgs
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DrawModeEventArgs"/> class.
    /// </summary>
    /// <param name="_DrawMode">
    /// The Draw Mode.
    /// </param>
    public DrawModeEventArgs(EnumDrawMode _DrawMode)
    {
        // Carries the draw mode chosen by the sender; settable, so a handler may change it before
        // later handlers read it.
        DrawMode = _DrawMode;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    public EnumDrawMode DrawMode
    {
        get;
        set;
    }
    #endregion
}
