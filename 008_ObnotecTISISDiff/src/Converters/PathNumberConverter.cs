/*
 * Formats a path number as the localized IDS_PATH label, a space and the value's text, so 3
 * becomes that label followed by " 3". A null value gives the fixed text "<EMPTY PATH ".
 * ConvertBack always returns an empty string.
 */
using System;
using System.Windows.Data;
using Obnotec.TISIS.Localization;


namespace Obnotec.TISISDiff.Converters
{
    public class PathNumberConverter : IValueConverter
    {        
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value != null)
                return LocalizationManager.GetLocalizedString("IDS_PATH") + " " + _Value.ToString();
            else
                return "<EMPTY PATH ";
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            return "";
        }
    }
}
