/*
 * Ignores the bound source value. Convert returns whatever ConvertBack last received, held per
 * converter instance, so the target keeps its own last value and starts as null.
 */
using System;
using System.Windows.Data;

namespace Obnotec.TISISDiff.Converters
{
    public class BlockingConverter : IValueConverter
    {        
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            return m_BlockingObject;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            this.m_BlockingObject = _Value;
            return _Value;
        }

        object m_BlockingObject = null;
    }
}
