using System;
using System.Globalization;
using System.Windows.Data;
using ISOTracer.Data.Types;
using ISOTracer.Functions;

namespace ISOTracer.Converter
{
    /// <summary>
    /// Convert only one parameter in ISO code. This converters takes two parameters:
    /// - The parameter we want to convert
    /// - The function object 
    /// </summary>
    public class FunctionToStringCodeConverter : IMultiValueConverter
    {
        /// <summary>
        /// Order is the function first, then the parameter id. The id must parse as a byte (0 to
        /// 255). A wrong count, a non-function value or a bad id gives an empty string.
        /// </summary>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Values.Length != 2)
            {
                return string.Empty;
            }
            FunctionBase origin = (_Values[0] as FunctionBase);
            byte id;
            if (origin != null && _Values[1] != null &&byte.TryParse(_Values[1].ToString(), out id))
            {
                return origin.ToCode(id, null);
            }
            return string.Empty;
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }
}
