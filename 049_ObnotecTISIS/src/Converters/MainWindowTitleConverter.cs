/*
 * Builds the main window title for a WPF binding. It starts from "TISIS", appends " (Lite)" when
 * the license is the lite version, then appends the localized text of a bound string key.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.License;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Converters
{
	public class MainWindowTitleConverter : IValueConverter
	{
		public MainWindowTitleConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string LTitle = "TISIS";
			if (LicenseManager.IsLiteVersion)
				LTitle += " (Lite)";
			// A lite license bound to the key "X" gives "TISIS (Lite) - " followed by the
			// localized text for "X". Values that are not strings leave only the prefix.
			if (value is string)
				if (!string.IsNullOrEmpty(LTitle))
					LTitle += $" - { LocalizationManager.GetLocalizedString((string)value) }";
			return LTitle;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
