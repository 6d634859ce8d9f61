/*
 * Returns the brush for a machine state. A color from a matching entry in the user's chart
 * settings takes precedence; otherwise the color comes from a named application resource for that
 * state. Each state in the switch needs a Color resource under its key, because a missing key
 * makes the cast throw.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows;
using TISIS.i40.Configuration.Charts;
using SolroTro.OEE.DataModel;
using System.Linq;
using System.Globalization;

namespace TISIS.i40.Converters
{
  public class StateTypeColorConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      // This is a direct cast, so a value that is not an EnumMachineState throws.
      var stateType = (EnumMachineState)_Value;
      var stateEntry = Configuration.Settings.Default.UserSettings.ChartsSettings.StateEntries.FirstOrDefault(s => s.State == stateType);
      // Only whether an entry exists is checked; its color is used as stored.
      if (stateEntry != null)
      {
        return new SolidColorBrush(stateEntry.Color);
      }

      // White is only a starting value, because every case either assigns a resource color or
      // throws.
      Color color = Colors.White;
      switch (stateType)
      {
        case EnumMachineState.Alarm:
          color = (Color)Application.Current.Resources["AlarmColor"];
          break;
        case EnumMachineState.Off:
          color = (Color)Application.Current.Resources["OffColor"];
          break;
        case EnumMachineState.PowerOn:
          color = (Color)Application.Current.Resources["PowerOnColor"];
          break;
        case EnumMachineState.Production:
          color = (Color)Application.Current.Resources["ProductionColor"];
          break;
        case EnumMachineState.Setup:
          color = (Color)Application.Current.Resources["SetupColor"];
          break;
        case EnumMachineState.WarmUp:
          color = (Color)Application.Current.Resources["WarmUpColor"];
          break;
        case EnumMachineState.Unknow:
          color = (Color)Application.Current.Resources["UnknowColor"];
          break;

        // A state with no case here throws. A new enum member therefore needs its own case and
        // resource key unless the settings cover it.
        default:
          throw new NotImplementedException();
      }

      return new SolidColorBrush(color);
    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      // Converting back throws, so only one-way bindings can use this converter.
      throw new NotImplementedException();
    }

    #endregion
  }
}
