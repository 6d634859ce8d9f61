using ISOTracer.Data.Modes;
using System;

namespace ISOTracer.Events;

/// <summary>
/// The specified Mode event args.
/// </summary>
public class ModeEventArgs : EventArgs
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ModeEventArgs"/> class.
    /// </summary>
    /// <param name="_Mode">
    /// The Mode.
    /// </param>
    public ModeEventArgs(EnumModeType _Mode, string _Function)
    {
        // Function is a plain string passed alongside the mode; neither value is validated.
        Mode = _Mode;
        Function = _Function;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    public EnumModeType Mode
    {
        get;
        set;
    }

    public string Function
    {
        get;
        set;
    }

    #endregion
}
