/*
 * Computes an operation's bar width from multi-binding values read by enum index: duration in
 * hundredths, a height factor, canvas width and display mode. Only Simple mode yields a nonzero
 * width; every other mode returns 0. While any binding is unset, or when a cast fails, the result
 * is 0 as a double.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    public class OperationWidthConverter : IMultiValueConverter
    {
        #region Public methods
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // To avoid first errors
            if (values.Any(value => value == DependencyProperty.UnsetValue))
            {
                return 0D;
            }

            try
            {
                // Direct unboxing to double means an int-typed source throws here and ends in the
                // catch.
                double duration = (double)values[(int)KEnumGanttDisplayModeBindableValues.MaxTimeHundredth];
                double height = (double)values[(int)KEnumGanttDisplayModeBindableValues.Height];

                double width = (double)values[(int)KEnumGanttDisplayModeBindableValues.CanvasWidth];
                EnumGanttDisplayMode mode = (EnumGanttDisplayMode)values[(int)KEnumGanttDisplayModeBindableValues.Mode];
                double result = 0;
                if (mode == EnumGanttDisplayMode.Simple)
                {
                    // Width is height × canvas width × duration, so height 0.5, width 2 and
                    // duration 100 give 100.
                    height *= width;
                    result = height * duration;
                }

                return System.Convert.ToDouble(result);
            }
            catch (Exception)
            {
                return System.Convert.ToDouble(0);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
