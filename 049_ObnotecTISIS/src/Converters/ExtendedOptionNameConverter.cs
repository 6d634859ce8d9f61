/*
 * Turns an EnumExtendedOption value into display text for WPF bindings. Only
 * PilotClientApplication gets a localized name; any other enum value, or input that is not the
 * enum, yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Localization;
using TISIS.ExtendedOption.Data;

namespace Obnotec.TISIS.Converters
{
	public class ExtendedOptionNameConverter : IValueConverter
	{
		public ExtendedOptionNameConverter()
		{
		}

		public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			if (!(_Value is EnumExtendedOption))
				return "";

			// The name comes from the resource key "EnumExtendedOption_PilotClientApplication";
			// other enum members have no branch of their own.
			if ((EnumExtendedOption)_Value == EnumExtendedOption.PilotClientApplication)
				return LocalizationManager.GetLocalizedString("EnumExtendedOption_PilotClientApplication");

			return "";
		}

		public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			throw new NotImplementedException();
		}

	}
}
