/*
 * Turns a boxed EnumMachineSubtype into display text for WPF binding; WithISOType chooses between
 * the ToStr and ToNamingStr results.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Resources;

namespace Obnotec.TISIS.Common.Converters
{
	public class MachineSubtypeToMachineNameConverter : IValueConverter
	{
		public bool WithISOType { get; set; }

		public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			if (_Value == null || string.IsNullOrEmpty(_Value.ToString()))
				return "";

			try
			{
				// This is an unboxing cast, so a string such as "CK16" throws here and the catch
				// returns an empty string. ML instead gets a CommonStrings entry, with " ML" added
				// when WithISOType is set.
				EnumMachineSubtype leEnumMachineSubtype = (EnumMachineSubtype)_Value;

				if (leEnumMachineSubtype == EnumMachineSubtype.ML)
					return CommonStrings.Instance.get_String(8581) + (WithISOType ? " ML" : "");

				return WithISOType ? leEnumMachineSubtype.ToStr() : leEnumMachineSubtype.ToNamingStr();
			}
			catch (Exception)
			{
				return "";
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
