using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Machine;

using TISIS.Localization;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Converts a history to the date text of its first entry.
    /// </summary>
    internal class HistoryToDateTextConverter : IValueConverter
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
            // Anything that is not a History, null included, shows the no-data label rather than
            // an empty string.
            if (_Value is History _History)
            {
                // Only the first entry of MonthHistoryEntries is shown; the collection order
                // decides which date appears.
                var entry = _History.MonthHistoryEntries.FirstOrDefault();

                // A history with no entries shows an empty string, which differs from the no-data
                // label used for non-History values.
                if (entry == null)
                {
                    return "";
                }
                else
                {
                    var date = entry.Date;

                    // The date pattern comes from the localized resources, so the text follows
                    // each language's pattern, not the binding culture.
                    return date.ToString(Strings.Format_dMMMyy);
                }
            }

            return Strings.NoDataLabel;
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
