namespace Obnotec.TISIS.Views.MonitorView.PartLibrary.PartViewer.ImageViewer
{
    /// <summary>
    /// Values run 0 to 4 in sequence, so they are not flags and only one mode holds at a time.
    /// </summary>
    public enum MouseHandlingMode
    {
        /// <summary>
        /// Zero value, so a new field starts with no mouse action.
        /// </summary>
        None,

        /// <summary>
        /// Dragging the mouse moves any selected rectangles.
        /// </summary>
        DraggingRectangles,

        /// <summary>
        /// Dragging the mouse with the left button pressed pans the current view.
        /// </summary>
        Panning,

        /// <summary>
        /// Turning the mouse wheel zooms in or out. The zooming is centered around the point
        /// currently under the mouse.
        /// </summary>
        Zooming,

        /// <summary>
        /// Dragging the mouse creates a rubberband selection, which is zoomed after
        /// releasing the mouse.
        /// </summary>
        DragZooming,
    }
}
