/*
 * Turns a bound value into a bool that tells whether it is a non-empty collection. Null, empty
 * collections and any value that is not an ICollection, including plain enumerables, all give
 * false.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Converters
{
	public class EnumerableNotEmptyConverter : IValueConverter
	{
		public EnumerableNotEmptyConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			ICollection variables = value as ICollection;
			if (variables != null)
			{
				if (variables.Count != 0)
				{
					return true;
				}
			}
			return false;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
