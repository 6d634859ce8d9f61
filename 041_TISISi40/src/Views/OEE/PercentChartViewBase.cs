using System.Windows;
using System.Windows.Media;
using TISIS.i40.Controls.DateRange;
using TISIS.i40.Controls.Grid.Model;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Base class for percent charts.
    /// </summary>
    public class PercentChartViewBase : DateTimeChartViewBase
    {
        /// <summary>
        /// Identifies the <see cref="AxisFormatString"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AxisFormatStringProperty = DependencyProperty.Register(nameof(AxisFormatString),
            typeof(string), typeof(PercentChartViewBase), new FrameworkPropertyMetadata("F0}%"));

        /// <summary>
        /// Gets or sets the format string for the axis.
        /// </summary>
        /// <remarks>Leading and trailing braces must not be specified because they are added at runtime.</remarks>
        public string AxisFormatString
        {
            // The default F0}% omits the opening brace, which is prepended at runtime; with a
            // value of 42.4 it displays as 42%.
            get => (string) GetValue(AxisFormatStringProperty);
            set => SetValue(AxisFormatStringProperty, value);
        }

        /// <summary>
        /// Gets or sets the list of <see cref="Color"/> for the series brushes.
        /// </summary>
        public static Color[] SeriesColors { get; set; } =
        {
            Color.FromRgb(252, 165, 9)
        };

        /// <summary>
        /// Gets or sets the list of <see cref="Color"/> for the series background brushes.
        /// </summary>
        public static Color[] SeriesBackgroundColors { get; set; } =
        {
            Color.FromArgb(64, 252, 165, 9)
        };
    }
}
