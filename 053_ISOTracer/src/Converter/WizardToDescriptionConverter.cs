/*
 * Builds an upper-cased wizard step heading from two bound values: a zero-based step index and a
 * step description.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    class WizardToDescriptionConverter : IMultiValueConverter
    {
        public object Convert(Object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Any other number of values, an index that doesn't parse or a description that isn't
            // a string gives an empty string.
            if (_Values == null || _Values.Length != 2)
                return "";
            int stepPosition;

            if (Int32.TryParse(_Values[0].ToString(), out stepPosition))
            {
                string stepDescription = _Values[1] as string;
                if (stepDescription != null)
                {
                    // The index is shown one-based: 0 with "Origin" gives "ETAPE 1 - ORIGIN".
                    return string.Format("ETAPE {0} - {1}", ++stepPosition, stepDescription).ToUpper();
                }
            }
            return "";
        }



        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }

}
