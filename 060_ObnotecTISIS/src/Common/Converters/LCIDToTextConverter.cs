/*
 * Converts an integer LCID into the display name of its culture. Other values pass through
 * unchanged, and converting back is unsupported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Converters
{
	public class LCIDToTextConverter : IValueConverter
	{
		public LCIDToTextConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string str;
			if (value is int)
			{
				int lCID = (int)value;
				// Any exception from GetCultureInfo, for example for an LCID with no known
				// culture, is replaced by a fixed placeholder text instead of failing the binding.
				try
				{
					str = CultureInfo.GetCultureInfo(lCID).DisplayName;
				}
				catch (Exception)
				{
					str = "(invalid culture)";
				}
			}
			else
			{
				return value;
			}
			return str;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
