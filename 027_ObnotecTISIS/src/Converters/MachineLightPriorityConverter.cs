/*
 * Reduces a combined EnumLightStatus to the one light that should be shown. It tests the flags in
 * a fixed priority order and returns the first whose bits are all set in the value. Any other
 * input, null included, gives None.
 */
using System;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;


namespace Obnotec.TISIS.Converters
{
    public class MachineLightPriorityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not an EnumLightStatus, or one whose set bits match none of the ten
            // checks, falls through to None.
            if (value is EnumLightStatus)
            {
                EnumLightStatus status = (EnumLightStatus)value;
                // The order is the priority: red before yellow, then green, white and blue, with
                // blink ahead of fixed within each colour. Reordering these lines changes which
                // light wins when several are set at once.
                if ((status & EnumLightStatus.RedBlink) == EnumLightStatus.RedBlink) return EnumLightStatus.RedBlink;
                if ((status & EnumLightStatus.RedFixed) == EnumLightStatus.RedFixed) return EnumLightStatus.RedFixed;
                if ((status & EnumLightStatus.YellowBlink) == EnumLightStatus.YellowBlink) return EnumLightStatus.YellowBlink;
                if ((status & EnumLightStatus.YellowFixed) == EnumLightStatus.YellowFixed) return EnumLightStatus.YellowFixed;
                if ((status & EnumLightStatus.GreenBlink) == EnumLightStatus.GreenBlink) return EnumLightStatus.GreenBlink;
                if ((status & EnumLightStatus.GreenFixed) == EnumLightStatus.GreenFixed) return EnumLightStatus.GreenFixed;
                if ((status & EnumLightStatus.WhiteBlink) == EnumLightStatus.WhiteBlink) return EnumLightStatus.WhiteBlink;
                if ((status & EnumLightStatus.WhiteFixed) == EnumLightStatus.WhiteFixed) return EnumLightStatus.WhiteFixed;
                if ((status & EnumLightStatus.BlueBlink) == EnumLightStatus.BlueBlink) return EnumLightStatus.BlueBlink;
                if ((status & EnumLightStatus.BlueFixed) == EnumLightStatus.BlueFixed) return EnumLightStatus.BlueFixed;
            }
            return EnumLightStatus.None;
        }

        /// <summary>
        /// The conversion is one-way, so a two-way binding that writes back would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
