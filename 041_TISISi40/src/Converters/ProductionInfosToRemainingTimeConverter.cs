/*
 * Estimates the time left in a production run as the remaining parts times the per-part time in
 * seconds. The resulting TimeSpan is passed to TimeSpanToStringConverter, which produces the
 * display text.
 */
using System;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;
using System.Globalization;

namespace TISIS.i40.Converters
{
  public class ProductionInfosToRemainingTimeConverter : IValueConverter
  {

    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      var conv = new TimeSpanToStringConverter();
      // Input that is not a PartProductionInfos, including null, keeps this zero and is shown as
      // zero seconds.
      TimeSpan time = TimeSpan.Zero;

      var partProductionInfos = _Value as PartProductionInfos;
      if (partProductionInfos != null)
      {
        int remainingParts = partProductionInfos.PartToDo - partProductionInfos.PartDone;
        // For example, with 100 parts to do, 40 done and 30 seconds per part, 60 × 30 = 1800
        // seconds is shown as 30 minutes and 0 seconds.
        time = TimeSpan.FromSeconds(partProductionInfos.PartTime * remainingParts);
      }

      return conv.Convert(time, _TargetType, _Parameter, _Culture);
    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      return null;
    }
  }
}
