namespace RenriLor
{
    internal static class ColorExtensions
    {
        /// <summary>
        /// The brush's colour as a System.Drawing colour (alpha included), for the OpenGL side.
        /// </summary>
        internal static System.Drawing.Color ToDotNetDrawingColor(this System.Windows.Media.SolidColorBrush brush)
        {
            System.Windows.Media.Color color = brush.Color;
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
