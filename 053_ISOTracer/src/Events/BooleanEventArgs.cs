using System;

namespace ISOTracer.Events;

/// <summary>
/// The boolean event arguments.
/// </summary>
public class BooleanEventArgs : EventArgs
{
    #region Fields
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BooleanEventArgs"/> class.
    /// </summary>
    /// <param name="_Accepted">
    /// The Accepted parameter.
    /// </param>
    public BooleanEventArgs(bool _Accepted)
    {
        Accepted = _Accepted;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Getter only, so the value is fixed at construction and handlers cannot change it.
    /// </summary>
    public bool Accepted
    {
        get;
    }
    #endregion

    #region 

    #endregion

    #region Methods

    #endregion
}
