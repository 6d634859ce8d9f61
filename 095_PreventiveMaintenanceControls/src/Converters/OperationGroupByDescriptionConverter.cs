/*
 * Turns a group-by choice into a localized column heading followed by a down-arrow mark, for a
 * one-way binding. Null and values that name no member both give an empty string, while a defined
 * member with no case below throws; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using PreventiveMaintenance.Controls.Views.History.Data;

using TISIS.Localization;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Converts operation group by description to a string
    /// </summary>
    internal class OperationGroupByDescriptionConverter : IValueConverter
    {
        /// <summary>
        /// Convert value
        /// </summary>
        /// <param name="_Value">Value</param>
        /// <param name="_TargetType">Target value type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Value</returns>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return "";
            }

            // IsDefined accepts the enum member itself, its name as a string, or a number of the
            // underlying type, so a bound string or integer can also reach the switch.
            if (Enum.IsDefined(typeof(EnumOperationGroupByDescription), _Value))
            {
                // Parse works from the text form, so an integer input such as 2 becomes "2" and
                // parses to the member with that numeric value.
                switch ((EnumOperationGroupByDescription)Enum.Parse(typeof(EnumOperationGroupByDescription), _Value.ToString()))
                {
                    case EnumOperationGroupByDescription.Date:
                        return string.Format("{0} ▼", Strings.OperationHistoryGridView_ColumnDate);
                    case EnumOperationGroupByDescription.Commentary:
                        return string.Format("{0} ▼", Strings.OperationHistoryGridView_ColumnComment);
                    case EnumOperationGroupByDescription.Author:
                        return string.Format("{0} ▼", Strings.OperationHistoryGridView_ColumnUser);
                    // Reached only by a defined member with no case here, so adding a member to
                    // the enum needs a matching heading.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(_Value));
                }
            }

            // An unknown name or a number outside the enum ends here, so the heading is left
            // blank.
            return "";
        }

        /// <summary>
        /// Convert value back
        /// </summary>
        /// <param name="_Value">Value</param>
        /// <param name="_TargetType">Target value type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Value</returns>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
