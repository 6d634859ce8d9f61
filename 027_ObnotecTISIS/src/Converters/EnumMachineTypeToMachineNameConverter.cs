/*
 * Maps a machine type, given either as the enum itself or as text, to its display name from
 * DncName. Unknown shows as localized "undefined", and unparsable input or any exception gives
 * empty text.
 */
using System;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Converts the machine name in text from a machine type or a string
    /// </summary>
    public class EnumMachineTypeToMachineNameConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return "";
            }

            // Any exception thrown during parsing, localization or DncName is swallowed, and empty
            // text is returned.
            try
            {
                DNCLib.EnumMachineType machineType;

                // A boxed enum is used directly; otherwise its string form is parsed with
                // Enum.TryParse, which also accepts numeric text such as "2".
                if (_Value is DNCLib.EnumMachineType)
                {
                    machineType = (DNCLib.EnumMachineType)_Value;
                }
                else if (!Enum.TryParse<DNCLib.EnumMachineType>(_Value.ToString(), out machineType))
                {
                    return "";
                }

                // Unknown is handled before DncName, so it shows the localized "undefined" text.
                if (machineType == DNCLib.EnumMachineType.Unknown)
                {
                    return Local.Instance.GetLocalizedTextEx("undefined");
                }

                return machineType.DncName();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
