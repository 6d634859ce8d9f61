using ISOTracer.Functions;
using System;

namespace ISOTracer.Events;

/// <summary>
/// The function changed event args.
/// </summary>
public class FunctionChangedEventArgs : EventArgs
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="FunctionChangedEventArgs"/> class.
    /// </summary>
    /// <param name="_NewFunction">
    /// The new function.
    /// </param>
    /// <param name="_OldFunction">
    /// The old function.
    /// </param>
    public FunctionChangedEventArgs(FunctionBase _NewFunction, FunctionBase _OldFunction)
    {
        // Both functions are stored as given; either may be null, for example when nothing was
        // selected before or after the change.
        NewFunction = _NewFunction;
        OldFunction = _OldFunction;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the NewFunction.
    /// </summary>
    public FunctionBase NewFunction
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the OldFunction.
    /// </summary>
    public FunctionBase OldFunction
    {
        get;
        set;
    }

    #endregion
}
