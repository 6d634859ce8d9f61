/*
 * Turns a machine subtype into an image for WPF binding; the subtype can be an EnumMachineSubtype
 * value or its name in any letter case. The value is first reduced to one enum member, then a
 * switch picks a pack URI in the TISIS.Common assembly and passes it to ImageHelper.GetImage. Many
 * subtypes share one image file, and anything unrecognized gets the Network48 image.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Common.Converters
{
	public class MachineSubtypeToImageConverter : IValueConverter
	{
		public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			EnumMachineSubtype leEnumMachineSubtype;

			// With a null value, TryParse gets a null string, fails, and the code drops to the
			// fallback at the end. TryParse also accepts numeric text such as "999" and succeeds
			// even when no member has that value; such a value then reaches the default case.
			if ((_Value != null && _Value is EnumMachineSubtype) || Enum.TryParse(_Value?.ToString(), true, out leEnumMachineSubtype))
			{
				// Taken straight from the boxed value when it already has the enum type; otherwise
				// from Enum.Parse, which cannot throw here because this branch is only entered
				// after TryParse succeeded on the same text with the same case rule.
				EnumMachineSubtype leEnumMachineSubtypeSelected;
				// The parse result above is discarded and the string is parsed again here. This
				// second parse also ignores case, so it accepts every string the first one did.
				if (_Value is EnumMachineSubtype lEnumMachineSubtype)
					leEnumMachineSubtypeSelected = lEnumMachineSubtype;
				else
					leEnumMachineSubtypeSelected = (EnumMachineSubtype)Enum.Parse(typeof(EnumMachineSubtype), _Value?.ToString(), true);

				// Cases are grouped by shared image, so several member names resolve to one file;
				// for example, ML13 and ML16 both load ML16.png.
				switch (leEnumMachineSubtypeSelected)
				{
					case EnumMachineSubtype.ML13:
					case EnumMachineSubtype.ML16:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/ML16.png");
					case EnumMachineSubtype.ML23:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/ML23.png");
					case EnumMachineSubtype.CK16:
					case EnumMachineSubtype.CK20:
					case EnumMachineSubtype.CK16G3:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK16.png");
					case EnumMachineSubtype.CK20G3:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK20.png");
					// CK25, CK32 and their G3 forms share CK25.png, whereas CK32G4 further down
					// loads its own CK32.png.
					case EnumMachineSubtype.CK25G3:
					case EnumMachineSubtype.CK25:
					case EnumMachineSubtype.CK32G3:
					case EnumMachineSubtype.CK32:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK25.png");
					case EnumMachineSubtype.CK42G3:
					case EnumMachineSubtype.CK42:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK42.png");
					case EnumMachineSubtype.C6:
					case EnumMachineSubtype.C6_P1:
					case EnumMachineSubtype.C6_P2:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/C6-16.png");
					case EnumMachineSubtype.C6_SV20:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/SV20.png");
					// The CNCTurn_M and CNCTurn_34 groups and the plain CNC member below all load
					// CNCLSH.png, each in its own case block, so one group's image can change
					// without touching the others.
					case EnumMachineSubtype.CNCTurn_MFixed:
					case EnumMachineSubtype.CNCTurn_MSlider:
					case EnumMachineSubtype.CNCTurn_MGantry:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CNCLSH.png");
					case EnumMachineSubtype.CNCTurn_34Fixed:
					case EnumMachineSubtype.CNCTurn_34Slider:
					case EnumMachineSubtype.CNCTurn_34Gantry:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CNCLSH.png");
					case EnumMachineSubtype.CNCTurn_Fixed:
					case EnumMachineSubtype.CNCTurn_Slider:
					case EnumMachineSubtype.CNCTurn_Gantry:
					case EnumMachineSubtype.CNCTurn_43Fixed:
					case EnumMachineSubtype.CNCTurn_43Slider:
					case EnumMachineSubtype.CNCTurn_43Gantry:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/cnc16.png");
					// CNCTurn_16 and CNCTurn_20 reuse the SR212.jpg and SR520.jpg files that
					// MachineFamilyToImageConverter shows for SR_16 and SR_20.
					case EnumMachineSubtype.CNCTurn_16:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/SR212.jpg");
					case EnumMachineSubtype.CNCTurn_20:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/SR520.jpg");
					// Most G4 members reuse the CK16, CK20, CK25 and CK42 images of the older
					// subtypes; CK32G4, CK56G4 and CK63G4 get their own files.
					case EnumMachineSubtype.CK12G4:
					case EnumMachineSubtype.CK16G4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK16.png");
					case EnumMachineSubtype.CK20G4:
					case EnumMachineSubtype.CK201YG4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK20.png");
					case EnumMachineSubtype.CK25G4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK25.png");
					case EnumMachineSubtype.CK32G4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK32.png");
					case EnumMachineSubtype.CK42G4:
					case EnumMachineSubtype.CK421YG4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK42.png");
					case EnumMachineSubtype.CK56G4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK56.png");
					case EnumMachineSubtype.CK63G4:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK63.png");
					// Each G4L and P member maps to a file named after itself, except CK12G4L,
					// which shares CK16G4L.png.
					case EnumMachineSubtype.CK12G4L:
					case EnumMachineSubtype.CK16G4L:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK16G4L.png");
					case EnumMachineSubtype.CK20G4L:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK20G4L.png");
					case EnumMachineSubtype.CK25G4L:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK25G4L.png");
					case EnumMachineSubtype.CK32G4L:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK32G4L.png");
					case EnumMachineSubtype.CK42G4L:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK42G4L.png");
					case EnumMachineSubtype.CK20P:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK20P.png");
					case EnumMachineSubtype.CK25P:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK25P.png");
					case EnumMachineSubtype.CK32P:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK32P.png");
					case EnumMachineSubtype.CK42P:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CK42P.png");
					case EnumMachineSubtype.CNC:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/CNCLSH.png");
					// A member with no case here, or a numeric value parsed from text, shows
					// Network48.png, the same image used for input that does not parse.
					default:
						return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/Network48.png");
				}
			}

			return ImageHelper.GetImage("pack://application:,,,/TISIS.Common;component/Images/Network48.png");
		}

		/// <summary>
		/// Binding back from an image to a subtype is not supported and throws.
		/// </summary>
		public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			throw new NotSupportedException();
		}
	}
}
