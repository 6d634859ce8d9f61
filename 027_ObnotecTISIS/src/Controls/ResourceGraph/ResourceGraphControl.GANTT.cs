namespace Obnotec.TISIS.Controls.ResourceGraph
{
    public partial class ResourceGraphControl
    {
        /// <summary>
        /// Scrolls the graphs with the gantt: sets <see cref="ScrollOffset"/>, which the line charts
        /// follow.
        /// </summary>
        public void ScrollToHorizontalOffset(double _Offset)
        {
            ScrollOffset = _Offset;
        }
    }
}
