/*
 * Turns a part's production figures into a localized remaining-time text, choosing hours and
 * minutes, minutes and seconds, or seconds alone according to how long it is.
 */
using System;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class ProductionInfoToRemainingTimeConverter : IValueConverter
    {
        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is SolroTro.ServiceInterface.DataModel.PartProductionInfos ppi)
            {
                // The product is later multiplied by 1000 and used as milliseconds, so it acts as
                // seconds; for example, reference 100, quantity 40 and cycle 90 give 5400, which
                // is 1 h 30 min.
                double remainingMs = (ppi.ReferenceQuantity - ppi.Quantity) * ppi.CycleTime;

                // The estimate never falls below 30000 ms, so a finished or over-produced part still
                // shows a non-zero time.
                if (remainingMs * 1000 < 30000)
                    remainingMs = 30000 / 1000.0;

                // The cast to long drops any fraction of a millisecond.
                TimeSpan remainingTs = TimeSpan.FromMilliseconds((long)(remainingMs * 1000));

                // Seconds are dropped at an hour or more; each localized template has its count
                // and plural placeholders replaced, and "s" is added only for counts above 1, so a
                // count of 1 gets no suffix.
                if (remainingTs.TotalHours >= 1)
                    return $"{Obnotec.TISIS.Localization.Strings.EstimatedRemainingTimeConverter_HourSuffix.Replace("$$HOURS$$", ((int)remainingTs.TotalHours).ToString()).Replace("$$HOURS_S$$", ((int)remainingTs.TotalHours > 1 ? "s" : string.Empty))} "
                        + $"{Obnotec.TISIS.Localization.Strings.EstimatedRemainingTimeConverter_MinuteSuffix.Replace("$$MINUTES$$", remainingTs.Minutes.ToString()).Replace("$$MINUTES_S$$", (remainingTs.Minutes > 1 ? "s" : string.Empty))}";
                else if (remainingTs.Minutes > 0)
                    return $"{Obnotec.TISIS.Localization.Strings.EstimatedRemainingTimeConverter_MinuteSuffix.Replace("$$MINUTES$$", remainingTs.Minutes.ToString()).Replace("$$MINUTES_S$$", (remainingTs.Minutes > 1 ? "s" : string.Empty))} "
                        + $"{Obnotec.TISIS.Localization.Strings.EstimatedRemainingTimeConverter_SecondSuffix.Replace("$$SECONDS$$", remainingTs.Seconds.ToString()).Replace("$$SECONDS_S$$", (remainingTs.Seconds > 1 ? "s" : string.Empty))}";
                else
                    return $"{Obnotec.TISIS.Localization.Strings.EstimatedRemainingTimeConverter_SecondSuffix.Replace("$$SECONDS$$", remainingTs.Seconds.ToString()).Replace("$$SECONDS_S$$", (remainingTs.Seconds > 1 ? "s" : string.Empty))}";
            }
            // Any value that is not a PartProductionInfos, including null, yields null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();

        #endregion Public Methods
    }
}
