/*
 * Value converter for bindings that turns a scale factor into a whole-number percentage and turns
 * a percentage back into a scale factor.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace Obnotec.TISIS.Views.MonitorView.PartLibrary.PartViewer.ImageViewer
{
    public class ScaleToPercentConverter : IValueConverter
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ScaleToPercentConverter() 
        { 
        }


        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // The incoming value must be a boxed double. The int cast truncates toward zero, so
            // 1.25 gives 125.0 and 0.999 gives 99.0.
            return (double) (int) ((double) _Value * 100);
        }


        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // No rounding happens on the way back, so 150 gives 1.5 and 99 gives 0.99.
            return (double) _Value/100;
        }
    }
}
