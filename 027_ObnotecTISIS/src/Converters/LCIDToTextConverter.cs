/*
 * Turns an integer culture identifier into the display name of that culture for one-way WPF
 * binding; converting back is not supported and throws.
 */
namespace Obnotec.TISIS.Converters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

	public class LCIDToTextConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is int)
			{
				int LCID = (int)value;

				try
				{
					// GetCultureInfo throws for an identifier it does not know, and any exception
					// yields the fixed text below.
					return CultureInfo.GetCultureInfo(LCID).DisplayName;
				}
				catch (Exception)
				{
					return "Unknown language";
				}
			}

			// Values that are not integers, null included, pass through unchanged.
			return value;

		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
