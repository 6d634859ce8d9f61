/*
 * Maps a time-unit value to a display label. The value's string form is parsed as EnumTimeType,
 * and Hour, Day, Week and Month each get text from XamlReader.Invoke on their own string-table
 * entry and flag. Null, unparsable input and any other member all return the same fallback entry,
 * 3291. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PreventiveMaintenance.Controls.Controls;
using Support;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class EnumTimeTypesToTextConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return StringTable.ReadString(3291);
            }
            EnumTimeType timeType;
            // Enum.TryParse also accepts numeric strings that name no defined member. Such values
            // reach the default branch below.
            if (Enum.TryParse(_Value.ToString(), ConstantTable.ReadInt32(464) != 0, out timeType))
            {
                switch (timeType)
                {
                    case EnumTimeType.Hour:
                        return XamlReader.Invoke(StringTable.ReadString(3294), ConstantTable.ReadInt32(468) != 0);
                    case EnumTimeType.Day:
                        return XamlReader.Invoke(StringTable.ReadString(3381), ConstantTable.ReadInt32(472) != 0);
                    case EnumTimeType.Week:
                        return XamlReader.Invoke(StringTable.ReadString(3466), ConstantTable.ReadInt32(476) != 0);
                    case EnumTimeType.Month:
                        return XamlReader.Invoke(StringTable.ReadString(3553), ConstantTable.ReadInt32(480) != 0);
                    default:
                        return StringTable.ReadString(3291);
                }
            }
            return StringTable.ReadString(3291);
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
