/*
 * Base class for settings views: it sets its width from the application's column resource and
 * merges any theme dictionary assigned to Theme into its own resources.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Settings.Controls
{
    public partial class SettingsControl : UserControl
    {
        private Uri theme;


        public SettingsControl()
        {
            ApplyDefaultTheme();
        }

        private void ApplyDefaultTheme()
        {
            object col = Application.Current.Resources[Resource.COLUMN];

            double width;

            // If the resource is missing or cannot be parsed, the control keeps its default width.
            if (col != null && double.TryParse(col.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out width))
            {
                this.Width = width;
            }
        }

        public Uri Theme
        {
            get { return theme; }
            // Every assignment merges another dictionary, and earlier ones are not removed;
            // assigning null adds nothing.
            set { theme = value; ApplyTheme(); }
        }

        private void ApplyTheme()
        {
            if (Theme != null)
            {
                ResourceDictionary resources = new ResourceDictionary();
                resources.Source = Theme;
                this.Resources.MergedDictionaries.Add(resources);

                // Measure is invalidated so that sizes from the new dictionary are taken up in the
                // next layout pass.
                this.InvalidateMeasure();
            }
        }
    }
}
