/*
 * Turns an author-type value into display text for WPF bindings. The value's string form is parsed
 * as EnumAuthorType, and two members get text from XamlReader.Invoke on a string-table entry.
 * Null, unparsable input and any other member give an empty string, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Support;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class AuthorTypeToStringConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return "";
            }
            EnumAuthorType authorType;
            // Parsing goes through ToString, so an enum instance, its name or a numeric string all
            // parse; the ignore-case flag is read from ConstantTable.
            if (Enum.TryParse(_Value.ToString(), ConstantTable.ReadInt32(420) != 0, out authorType))
            {
                if (authorType == default(EnumAuthorType))
                {
                    return XamlReader.Invoke(StringTable.ReadString(3050), ConstantTable.ReadInt32(428) != 0);
                }
                // The second match compares the underlying integer with a table constant, not with
                // a named member.
                if ((int)authorType == ConstantTable.ReadInt32(424))
                {
                    return XamlReader.Invoke(StringTable.ReadString(3139), ConstantTable.ReadInt32(432) != 0);
                }
            }
            return "";
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
