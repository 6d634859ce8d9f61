/*
 * Maps each EnumSubsidiary member listed below to its own fixed string for display in a binding;
 * the mapping works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Converters
{
	public class SubsidiariesConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Input that isn't an EnumSubsidiary, including null, skips the switch and returns an
			// empty string.
			if (value is EnumSubsidiary)
			{
				switch ((EnumSubsidiary)value)
				{
				case EnumSubsidiary.Unknown:
					return "77300";
				case EnumSubsidiary.BarAdvance:
					return "77323";
				case EnumSubsidiary.PickerUnitFront:
					return "77336";
				case EnumSubsidiary.PickerUnitRear:
					return "77359";
				case EnumSubsidiary.Miscellaneous:
					return "77370";
				case EnumSubsidiary.FrontTool:
					return "77383";
				case EnumSubsidiary.YTool:
					return "77396";
				case EnumSubsidiary.BackTool:
					return "77403";
				case EnumSubsidiary.CPC:
					return "77414";
				case EnumSubsidiary.BorBlast:
					return "77423";
				}
			}
			return "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
