/*
 * Shows a succession event enum value as its translated text in a one-way binding, with an empty
 * string for null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Converter
{
    /// <summary>
    /// Converter to translate the EnumSuccessionEvent to a string value
    /// </summary>
    public class EnumSuccessionLinkToTranslationConverter : IValueConverter
    {
        public object Convert( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
        {
            if( _Value == null )
            {
                return string.Empty;
            }

            // The value is cast straight to EnumSuccessionEvent, so it must be of that type.
            // ToTranslation gives the text to translate; when it returns null, the raw enum value
            // is handed back so the binding still has something to display.
            string translation = ( (EnumSuccessionEvent)_Value ).ToTranslation();
            if( translation != null )
            {
                return translation.Translate( bool.Parse( "false" ) );
            }
            return _Value;
        }

        public object ConvertBack( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
        {
            // Only one-way use is supported; writing back throws.
            throw new NotSupportedException();
        }
    }
}
