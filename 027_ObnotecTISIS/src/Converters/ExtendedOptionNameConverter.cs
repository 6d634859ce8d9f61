/*
 * Turns an EnumExtendedOption value into display text for a one-way binding by calling AppendColon
 * with appendColon set to false on a fixed string chosen for each option.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using TISIS.ExtendedOption.Data;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Converters
{
	public class ExtendedOptionNameConverter : IValueConverter
	{
		public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			// Input that isn't an EnumExtendedOption, including null, returns an empty string, as
			// does any option without a case below.
			if (!(_Value is EnumExtendedOption))
			{
				return "";
			}
			switch ((EnumExtendedOption)_Value)
			{
			case EnumExtendedOption.MAXISERVICO:
				return "76971".AppendColon(appendColon: false);
			case EnumExtendedOption.TIEMPOPREPARACION:
				return "77043".AppendColon(appendColon: false);
			case EnumExtendedOption.CICLOCONSERVACION:
				return "77126".AppendColon(appendColon: false);
			case EnumExtendedOption.NUMEROPIEZASPRECALENTAMIENTO:
				return "77199".AppendColon(appendColon: false);
			default:
				return "";
			}
		}

		public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			// Only the forward direction exists, so a binding that writes back would throw here.
			throw new NotSupportedException();
		}
	}
}
