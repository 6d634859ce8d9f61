/*
 * Picks an alarm button image path from a bound alarm list. Any value that is not an IList of
 * Alarm yields null, and converting back is unsupported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Common.Converters
{
	public class AlarmButtonImageConverter : IValueConverter
	{
		public AlarmButtonImageConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is IList<Alarm>)
			{
				// All is true for an empty list, so zero alarms also gives the animated warning
				// image.
				if ((value as IList<Alarm>).All<Alarm>((Alarm a) => a.EIlluminationType == EnumLightType.Blinking))
				{
					return "./Images/WarningGif.gif";
				}
				return "./Images/Btn_Blinkers.png";
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
