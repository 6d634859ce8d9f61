/*
 * A WPF value converter for MachineInfos values. Convert checks the value's type and then its
 * connection state, but returns null in every case. ConvertBack throws, so the converter only
 * works one way.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Converters
{
    public class MachineInfosToBackgroundBrushConverter : IValueConverter
    {
        #region CONSTRUCTORS

        public MachineInfosToBackgroundBrushConverter()
        {
        }

        #endregion

        #region METHODS

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is MachineInfos)
            {
                MachineInfos machineInfos = value as MachineInfos;

                if (machineInfos.IsConnected())
                {
                    LinearGradientBrush linearGradientBrush = new System.Windows.Media.LinearGradientBrush(System.Windows.Media.Colors.White, Colors.Transparent, 270);
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any binding that writes back, such as TwoWay or OneWayToSource, raises this
            // exception when the target value changes.
            throw new NotSupportedException();
        }

        #endregion
    }
}
