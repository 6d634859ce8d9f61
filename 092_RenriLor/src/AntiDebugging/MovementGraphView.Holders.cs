namespace AntiDebugging
{
    internal partial class MovementGraphView
    {
        /// <summary>
        /// Holder that sets the multi-selection mode, whose setter is private to the view.
        /// </summary>
        private static class SelfHolder111
        {
            internal static void Invoke(MovementGraphView view, bool isMultiSelectionMode) { view.IsMultiSelectionMode = isMultiSelectionMode; }
        }
    }
}
