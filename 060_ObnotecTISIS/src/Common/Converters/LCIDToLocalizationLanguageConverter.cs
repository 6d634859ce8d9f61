/*
 * Two-way converter between an integer LCID and a Language entry from the localization catalog.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Common.Converters
{
	public class LCIDToLocalizationLanguageConverter : IValueConverter
	{
		public LCIDToLocalizationLanguageConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is int)
			{
				int variable = (int)value;
				// If no catalog entry has this LCID, FirstOrDefault yields null.
				return Languages.GetLanguageDcrCollection().FirstOrDefault<Language>((Language c) => c.LCID == variable);
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is Language)
			{
				return (value as Language).LCID;
			}
			// Anything that is not a Language, null included, converts back to LCID 0.
			return 0;
		}
	}
}
