/*
 * Produces a tab header by using the localized resource string as a composite format pattern, with
 * the bound value inserted as its {0} argument. Converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Package = Obnotec.TISIS.Package.Package;

namespace Obnotec.TISIS.Converters
{
    public class ArticleInstallableTabHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format(Package.Instance.GetLocalizedString("SU_WDW_ARTINSTALL_PT1"), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
