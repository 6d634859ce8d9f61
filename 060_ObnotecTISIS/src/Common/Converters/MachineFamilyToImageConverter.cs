/*
 * Maps a boxed EnumMachineFamily value to an image for WPF binding. It picks a pack URI to a
 * resource in the TISIS.Common assembly and loads it through ImageHelper.GetImage, and it converts
 * one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Common.Model;

namespace Obnotec.TISIS.Common.Converters
{
	public class MachineFamilyToImageConverter : IValueConverter
	{
		public object Convert(object _Value, Type _TargetType, object parameter, CultureInfo _Culture)
		{
			// Any input that is not an EnumMachineFamily, null included, falls through to the same
			// Network48 image as the default case, so every path ends in a GetImage call.
			if (_Value is EnumMachineFamily)
			{
				EnumMachineFamily leEnumMachineFamily = (EnumMachineFamily)_Value;

				// The switch matches on the enum member, so a family member added without a case
				// here gets the Network48 fallback image.
				switch (leEnumMachineFamily)
				{
					case EnumMachineFamily.CK:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/Oil32.png");
					case EnumMachineFamily.CCD:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CCD32.png");
					case EnumMachineFamily.C6:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/C6-16.png");
					case EnumMachineFamily.Ncsolutions:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/NCSolution32.png");
					case EnumMachineFamily.ML:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/ML32.png");
					case EnumMachineFamily.CNCTurn:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/cnc16.png");
					case EnumMachineFamily.SR_16:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/SR212.jpg");
					case EnumMachineFamily.SR_20:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/SR520.jpg");
					default:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/Network48.png");
				}
			}

			return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/Network48.png");
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Two-way bindings are not supported; writing a value back through this converter
			// throws.
			throw new NotSupportedException();
		}
	}
}
