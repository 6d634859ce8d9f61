/*
 * Supplies the font settings page with two list properties it can bind to: every installed font
 * family sorted by name, and a fixed ladder of sizes. Both getters build a fresh list on each
 * read, so nothing is cached and callers never share one list instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.TISIS.Settings.Controls;
using Obnotec.TISIS.Settings.ViewModels;

namespace Obnotec.TISIS.Settings.Views.Edition
{
    /// <summary>
    /// Interaction logic for CommonFontEditionSettingsView.xaml
    /// </summary>
    public partial class CommonFontEditionSettingsView : SettingsControl
    {
        /// <summary>
        /// Builds a new list on every read, sorted by each family's name.
        /// </summary>
        public IList<FontFamily> Fonts
        {
            get
            {
                var _Res = new List<FontFamily>();
                // Families are ordered by their Source string with current-culture,
                // case-insensitive comparison, so "arial" and "Arial Black" sort together
                // regardless of letter case.
                _Res.AddRange(System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(_F => _F.Source, StringComparer.CurrentCultureIgnoreCase));
                return _Res;
            }
        }

        public IList<double> FontSizes
        {
            get
            {
                List<Double> fonts = new List<double>();
                // Sixteen sizes: steps of 1 from 8 to 12, steps of 2 from 14 to 28, then 36, 48
                // and 72.
                fonts.Add(8);
                fonts.Add(9);
                fonts.Add(10);
                fonts.Add(11);
                fonts.Add(12);
                fonts.Add(14);
                fonts.Add(16);
                fonts.Add(18);
                fonts.Add(20);
                fonts.Add(22);
                fonts.Add(24);
                fonts.Add(26);
                fonts.Add(28);
                fonts.Add(36);
                fonts.Add(48);
                fonts.Add(72);
                return fonts;
            }
        }


        public CommonFontEditionSettingsView()
        {
            InitializeComponent();
        }
    }
}
