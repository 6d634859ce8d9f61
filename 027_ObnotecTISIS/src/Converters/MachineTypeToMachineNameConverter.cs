/*
 * Turns a machine type into its display name for bindings. It accepts either of two separate
 * enums, the nested MachineInfos.EnumMachineType or Obnotec.DNCLib.EnumMachineType, and each has
 * its own switch. Every other path returns an empty string: an unlisted member, a value of any
 * other type, null, or an exception. The binding therefore always receives a string.
 */
using System;
using System.Windows.Data;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Converters
{
    public class MachineTypeToMachineNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The two enums are distinct types, so a boxed value matches at most one of these
                // branches. The order of the two tests does not affect the result.
                if (value is SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType)
                {
                    // Each listed member returns its own name spelled the same way. A member that
                    // is not listed gets an empty string, not its enum name.
                    switch ((SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType)value)
                    {
                        case EnumMachineType.Active:
                            return "Active";
                        case EnumMachineType.Active2:
                            return "Active2";
                        case EnumMachineType.Active2Mill100:
                            return "Active2Mill100";
                        case EnumMachineType.Active2WithoutTurret:
                            return "Active2WithoutTurret";
                        case EnumMachineType.ActiveWithoutTurret:
                            return "ActiveWithoutTurret";
                        case EnumMachineType.Deco10A:
                            return "Deco10A";
                        case EnumMachineType.GTG0T:
                            return "GTG0T";
                        case EnumMachineType.GTG100:
                            return "GTG100";
                        case EnumMachineType.Swiss:
                            return "Swiss";
                        case EnumMachineType.Swiss65:
                            return "Swiss65";
                        case EnumMachineType.Deco6141:
                            return "Deco6141";
                        case EnumMachineType.Swiss65Mill150:
                            return "Swiss65Mill150";
                        case EnumMachineType.Swiss65Mill160_2TL:
                            return "Swiss65Mill160_2TL";
                        case EnumMachineType.Swiss65Mill160_3TL:
                            return "Swiss65Mill160_3TL";
                        case EnumMachineType.Swiss65Mill208_1TL_X:
                            return "Swiss65Mill208_1TL_X";
                        case EnumMachineType.Swiss65Mill208_1TL_X1:
                            return "Swiss65Mill208_1TL_X1";
                        case EnumMachineType.Swiss65Mill208_1TL_X1R:
                            return "Swiss65Mill208_1TL_X1R";
                        case EnumMachineType.Swiss65Mill208_1TL_X1RA:
                            return "Swiss65Mill208_1TL_X1RA";
                        case EnumMachineType.Swiss65Mill210_1TL_X:
                            return "Swiss65Mill210_1TL_X";
                        case EnumMachineType.Swiss65Mill210_1TL_X1:
                            return "Swiss65Mill210_1TL_X1";
                        case EnumMachineType.Swiss65Mill210_1TL_X1R:
                            return "Swiss65Mill210_1TL_X1R";
                        case EnumMachineType.Swiss65Mill210_1TL_X1RA:
                            return "Swiss65Mill210_1TL_X1RA";
                        case EnumMachineType.Swiss65Woman210_1TL_X:
                            return "Swiss65Woman210_1TL_X";
                        case EnumMachineType.Swiss65Woman210_1TL_X1:
                            return "Swiss65Woman210_1TL_X1";
                        default:
                            return "";
                    }
                }
                else if (value is Obnotec.DNCLib.EnumMachineType)
                {
                    switch ((Obnotec.DNCLib.EnumMachineType)value)
                    {
                        case Obnotec.DNCLib.EnumMachineType.Active:
                            return "Active";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65:
                            return "Swiss65";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65Mill208_1TL_X2:
                            return "Swiss65Mill208_1TL_X2";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65Mill208_1TL_X1:
                            return "Swiss65Mill208_1TL_X1";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65Mill208_1TL_X3:
                            return "Swiss65Mill208_1TL_X3";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65Mill210_1TL_X1:
                            return "Swiss65Mill210_1TL_X1";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65Mill210_1TL_X2:
                            return "Swiss65Mill210_1TL_X2";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65Mill208_1TL_X1RA:
                            return "Swiss65Mill208_1TL_X1RA";
                        case Obnotec.DNCLib.EnumMachineType.Swiss65WOMAN210_1TL_X1:
                            return "Active2WithoutTurret";
                        default:
                            return "";
                    }
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            // This is reached when the value is neither enum type, null included.
            return "";
        }

        /// <summary>
        /// Only the forward direction is supported; converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
