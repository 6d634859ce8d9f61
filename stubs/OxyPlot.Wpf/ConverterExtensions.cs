// Stand-in for OxyPlot.Wpf's ConverterExtensions (OxyPlot.Wpf), not served here: the conversion
// of a WPF colour to the OxyPlot.Core colour that 100's plot control calls.
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    /// <summary>Converts WPF types to OxyPlot types.</summary>
    public static class ConverterExtensions
    {
        /// <summary>The same colour, alpha included, as an OxyColor.</summary>
        public static OxyColor ToOxyColor(this Color _Color)
        {
            return OxyColor.FromArgb(_Color.A, _Color.R, _Color.G, _Color.B);
        }
    }
}
