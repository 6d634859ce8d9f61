/*
 * Exposes an event that signals a request to invalidate the visual.
 */
using System;

namespace ISOTracer.Drawing
{
    public interface IRefreshVisual
    {
        event EventHandler InvalidateVisualRequest;
    }
}
