using System;
using System.Globalization;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    /// <summary>
    /// The zoom can't be a linear increment, for several reasons
    /// a) The Slider may not reflect the importance of the zoom (10%->20%) versus close to 100% (80%->90%).
    /// b) Logarithmic value are actually more adapted for ratios. See more : http://stackoverflow.com/questions/806821/to-find-the-percentage-to-increase-reduce-an-amount
    /// The slider value is the Log10 of the ScaleTransform Value
    /// </summary>
    class ZoomValueConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a boxed double. Example: scale 1 gives 0, 10 gives 1, 0.1 gives -1,
        /// and a scale of 0 gives negative infinity.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
                return 0.0;
            return Math.Log10((Double)_Value);
        }

        /// <summary>
        /// Inverse of Convert: slider 0.5 gives about 3.16.
        /// </summary>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
                return 0.0;
            return Math.Pow(10.0, (double)_Value);
        }
    }
}
