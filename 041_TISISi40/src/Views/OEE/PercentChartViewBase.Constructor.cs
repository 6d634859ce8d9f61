using TISIS.i40.Controls.Grid.Model;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    ///     <para>
    ///         Base class for Percent diagrams
    ///     </para>
    /// </summary>
    public abstract class PercentChartViewBase : ChartViewBase<IntGridSettings>
    {
        protected PercentChartViewBase()
        {
            // Every percent chart starts with an integer axis from 0 to 100 and a "%" suffix.
            GridSettings = new IntGridSettings(0, 100, 20, 1, "", "%");
        }
    }
}
