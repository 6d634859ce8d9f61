/*
 * Builds a display label for a machine state. A non-empty label from the user's chart settings
 * wins; otherwise a localized string is used. Either result is cut to a maximum length.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using TISIS.i40.Configuration.Charts;
using Obnotec.TISIS.Localization;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Converters
{
  public class EnumMachineStateToStringConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      int maxLen = 20;
      // Only a boxed int parameter overrides the 20-character default, and only when it is
      // positive. A string parameter such as "10" written in XAML is ignored.
      if (_Parameter is int)
      {
        int p = (int)_Parameter;
        maxLen = p > 0 ? p : maxLen;
      }

      if (!(_Value is EnumMachineState))
        return "";

      var machineState = (EnumMachineState)_Value;
      // If several settings entries exist for the same state, the first one is used.
      var stateEntry = Configuration.Settings.Default.UserSettings.ChartsSettings.StateEntries.FirstOrDefault(s => s.State == machineState);
      if (stateEntry != null && !String.IsNullOrEmpty(stateEntry.Label))
      {
        return stateEntry.Label.Substring(0, Math.Min(maxLen, stateEntry.Label.Length));
      }

      // The key is the enum's full type name, a dot and the member name, for example
      // "SolroTro.OEE.DataModel.EnumMachineState.Alarm".
      string val = LocalizationManager.GetLocalizedString(_Value.GetType()?.ToString() + "." + machineState.ToString(), true);
      // With maxLen 20, a 25-character string keeps its first 20 characters, and shorter strings
      // are returned whole.
      return val.Substring(0, Math.Min(maxLen, val.Length));
    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      return null;
    }


    #endregion
  }
}
