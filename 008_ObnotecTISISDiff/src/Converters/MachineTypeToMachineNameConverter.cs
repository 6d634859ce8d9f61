/*
 * Turns a machine type into a localized display name. DECO20A joins the IDS_DECO20 and IDS_CA
 * strings with a space, and DECO20B joins the IDS_DECO20 and IDS_CB strings. Every other type
 * gives an empty string. So does any value that cannot be cast to EnumMachineType, because the
 * cast failure is caught.
 */
using System;
using System.Windows.Data;
using Obnotec.DNCLib;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISISDiff.Converters
{
    public class MachineTypeToMachineNameConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value or a boxed value of another type fails this unboxing cast and ends
                // in the catch, which returns the empty string.
                EnumMachineType machineType = (EnumMachineType)value;
                switch (machineType)
                {
                    case EnumMachineType.DECO20A:
                        {
                            return LocalizationManager.GetLocalizedString("IDS_DECO20") + " " + LocalizationManager.GetLocalizedString("IDS_CA");                            
                        }
                    case EnumMachineType.DECO20B:
                        {
                            return LocalizationManager.GetLocalizedString("IDS_DECO20") + " " + LocalizationManager.GetLocalizedString("IDS_CB");                            
                        }
                    default:
                        return "";
                }
                
            }
            catch (Exception)
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
