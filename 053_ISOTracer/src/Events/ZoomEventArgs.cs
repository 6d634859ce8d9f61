using System;

namespace ISOTracer.Events;

/// <summary>
/// The specified Zoom event args.
/// </summary>
public class ZoomEventArgs : EventArgs
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ZoomEventArgs"/> class.
    /// </summary>
    /// <param name="_MinZoom">
    /// The Minimum Zoom.
    /// </param>
    /// <param name="_MaxZoom">
    /// The Maximum Zoom.
    /// </param>
    /// <param name="_Zoom">
    /// The Zoom.
    /// </param>
    /// <param name="_ZoomToFit">
    /// If should zoom to fit the window.
    /// </param>
    public ZoomEventArgs(double _MinZoom, double _MaxZoom, double _Zoom, bool _ZoomToFit = false)
    {
        // Values are stored without checking that MinZoom <= Zoom <= MaxZoom; receivers must clamp
        // if needed. ZoomToFit defaults to false, and when set it presumably takes precedence over
        // Zoom in handlers.
        Zoom = _Zoom;
        MinZoom = _MinZoom;
        MaxZoom = _MaxZoom;
        ZoomToFit = _ZoomToFit;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the minimum zoom.
    /// </summary>
    public double MinZoom
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the maximum zoom.
    /// </summary>
    public double MaxZoom
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the zoom value.
    /// </summary>
    public double Zoom
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets value indicating if should zoom to fit the window.
    /// </summary>
    public bool ZoomToFit
    {
        get;
        set;
    }
    #endregion
}
