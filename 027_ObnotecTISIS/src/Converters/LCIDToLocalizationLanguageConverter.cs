/*
 * Maps an integer culture identifier to the matching entry in LocalizationManager.Languages for
 * WPF binding, and maps a Language back to its LCID.
 */
namespace Obnotec.TISIS.Converters
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Data;

	using Obnotec.TISIS.Localization;
	using Obnotec.TISIS.Localization.Data;


	public class LCIDToLocalizationLanguageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is int)
			{
				int LCID = (int)value;

				// Returns the first language whose LCID equals the value, or null when none does.
				return LocalizationManager.Languages.FirstOrDefault(l => l.LCID == LCID);
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is Language)
			{
				return((Language)value).LCID;
			}

			// Anything that is not a Language, null included, converts back to -1.
			return -1;
		}
	}
}
