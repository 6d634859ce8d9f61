/*
 * Builds a Thickness padding for an operation from multi-binding values read by position through
 * enum indices: display mode, step index and scale. Simple mode pads both sides with a fixed piece
 * width, while Synchro mode pads them with the step index; both put the scale above and below.
 * Unset bindings and failed casts return the integer 0 instead of a Thickness.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    public class OperationPaddingConverter : IMultiValueConverter
    {
        #region Public methods
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // To avoid first errors
            if (values.Any(value => value == DependencyProperty.UnsetValue))
            {
                return 0;
            }

            try
            {
                // Get the mode
                EnumGanttDisplayMode mode = (EnumGanttDisplayMode)values[(int)KEnumGanttDisplayModeBindableValues.Mode];
                // Each value is unboxed straight to double, so a boxed int in these slots throws
                // and falls to the catch.
                double stepIndex = (double)values[(int)KEnumGanttDisplayModeBindableValues.StepIndex];
                double scale = (double)values[(int)KEnumGanttDisplayModeBindableValues.Scale];
                // Generate the padding
                Thickness result = new Thickness();

                if (mode == EnumGanttDisplayMode.Simple)
                {
                    result = new Thickness(KGanttDefines.PiecesWidth, scale, KGanttDefines.PiecesWidth, scale);
                }
                else if (mode == EnumGanttDisplayMode.Synchro)
                {
                    // Example: step index 3 and scale 2 give Thickness(3, 2, 3, 2).
                    result = new Thickness(stepIndex, scale, stepIndex, scale);
                }

                // Any other mode returns an all-zero Thickness.
                return result;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
