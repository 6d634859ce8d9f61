/*
 * Multi-binding converter that returns true when the first two bound values are equal by Equals,
 * and false when fewer than two values are bound.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Converters
{
	public class EqualityConverter : IMultiValueConverter
	{
		public EqualityConverter()
		{
		}

		public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			if (_Values.Length < 2)
			{
				return false;
			}
			// Null in either slot gives false, so two nulls never count as equal. Values beyond
			// the second are ignored.
			if (_Values[0] == null || _Values[1] == null)
			{
				return false;
			}
			return _Values[0].Equals(_Values[1]);
		}

		public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
		{
			throw new NotSupportedException();
		}
	}
}
