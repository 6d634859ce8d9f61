/*
 * Reduces a bit-flag light status to one status value for display. It tests the bits 1, 4, 8 and
 * so on up to 1024 in rising order, and the first set bit decides the result.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Common.Converters
{
	public class MachineLightPriorityConverter : IValueConverter
	{
		public MachineLightPriorityConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is EnumLightStatus)
			{
				EnumLightStatus variable = (EnumLightStatus)value;
				// Example: a status of 24 has bits 8 and 16 set. The 1 and 4 tests fail and the 8
				// test succeeds, so Alarm is returned even though the EStop bit is also set.
				if (((int)variable & 1) == 1)
				{
					return EnumLightStatus.LightControl;
				}
				if (((int)variable & 4) == 4)
				{
					return EnumLightStatus.SafetyLock;
				}
				if (((int)variable & 8) == 8)
				{
					return EnumLightStatus.Alarm;
				}
				if (((int)variable & 16) == 16)
				{
					return EnumLightStatus.EStop;
				}
				if (((int)variable & 32) == 32)
				{
					return EnumLightStatus.ProgramEStop;
				}
				if (((int)variable & 64) == 64)
				{
					return EnumLightStatus.ManualMachining;
				}
				if (((int)variable & 128) == 128)
				{
					return EnumLightStatus.WaitingforNC;
				}
				if (((int)variable & 256) == 256)
				{
					return EnumLightStatus.WaitingforCM;
				}
				if (((int)variable & 512) == 512)
				{
					return EnumLightStatus.WaitingforMagazine;
				}
				if (((int)variable & 1024) == 1024)
				{
					return EnumLightStatus.BarEStop;
				}
			}
			// Reached for a value that is not an EnumLightStatus, and for a status with none of
			// the tested bits set, such as 0.
			return EnumLightStatus.Undefined;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
