/*
 * Returns Visible only when the bound graph mode is Edition. Null, any other mode or a value that
 * is not a graph mode gives Collapsed, which also frees the layout space. Converting back is not
 * supported and throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Converter
{
    public class GraphModeToSelectEventVisibility : IValueConverter
    {
        public object Convert( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
        {
            if( _Value != null )
            {
                if( _Value is EnumSuccessionGraphMode && (EnumSuccessionGraphMode)_Value == EnumSuccessionGraphMode.Edition )
                {
                    return Visibility.Visible;
                }
            }


            return Visibility.Collapsed;
        }

        public object ConvertBack( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
        {
            throw new NotSupportedException();
        }
    }
}
