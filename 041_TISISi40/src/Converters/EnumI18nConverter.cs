/*
 * Shows any enum value as a localized string whose key is built from the enum's type and member
 * name.
 */
using System;
using System.Windows.Data;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Converters
{
  class EnumI18nConverter : IValueConverter
  {
    public object Convert( object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture )
    {
      if ( _Value is Enum e)
        return LocalizationManager.GetLocalizedString( $"{e.GetType()?.ToString()}.{e}", false );

      return "";
    }

    public object ConvertBack( object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture )
    {
      throw new NotImplementedException();
    }
  }
}
