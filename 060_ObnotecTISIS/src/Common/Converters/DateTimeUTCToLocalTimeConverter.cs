/*
 * Two-way binding converter: Convert calls ToLocalTime, ConvertBack calls ToUniversalTime, and any
 * non-DateTime value becomes null in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Converters
{
	public class DateTimeUTCToLocalTimeConverter : IValueConverter
	{
		public DateTimeUTCToLocalTimeConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DateTime)
			{
				DateTime variable = (DateTime)value;
				// A value whose Kind is Unspecified is treated as UTC here, and as local time by
				// ToUniversalTime.
				return variable.ToLocalTime();
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DateTime)
			{
				DateTime variable = (DateTime)value;
				return variable.ToUniversalTime();
			}
			return null;
		}
	}
}
