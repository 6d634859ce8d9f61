using ISOTracer.Functions;
using System;

namespace ISOTracer.Events;

/// <summary>
/// The function event arguments.
/// </summary>
public class FunctionEventArgs : EventArgs
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="FunctionEventArgs"/> class.
    /// </summary>
    /// <param name="_Element">
    /// The Element.
    /// </param>
    public FunctionEventArgs(FunctionBase _Element)
    {
        // Read-only after construction; null is not rejected.
        Element = _Element;
    }
    #endregion

    #region Properties

    public FunctionBase Element
    {
        get;
    }
    #endregion
}
