/*
 * Builds the pie chart legend and, whenever LocalizationManager reports a language change,
 * refreshes the legend list so its items are regenerated and show the new language.
 */
using System;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Controls.PieChart.Parts
{
    /// <summary>
    /// Interaction logic for PieChartLegend.xaml
    /// </summary>
    public partial class PieChartLegend
    {
        public PieChartLegend()
        {
            InitializeComponent();
            LocalizationManager.LanguageChanged += LocalizationManagerOnLanguageChanged;
        }

        private void LocalizationManagerOnLanguageChanged(object _Sender, EventArgs _EventArgs)
        {
            legend.Items.Refresh();
        }
    }
}
