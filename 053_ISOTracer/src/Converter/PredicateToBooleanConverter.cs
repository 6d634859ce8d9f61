/*
 * Runs a bound Predicate<T> by reflection against the converter parameter and returns its bool;
 * PredicateType sets which T is accepted.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    class PredicateToBooleanConverter : IValueConverter
    {
        public Type PredicateType
        {
            get;
            set;
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if(_Value == null)
            {
                return false;
            }
            Type valueType = _Value.GetType();

            // Only a constructed Predicate<> whose type argument equals PredicateType gets
            // through; any other value, null included, maps to false.
            if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(Predicate<>) && valueType.GenericTypeArguments.Contains(PredicateType))
            {
                MethodInfo invoke = valueType.GetMethod("Invoke");
                if(invoke != null)
                {
                    // The converter parameter is the predicate's single argument, so it must be
                    // assignable to PredicateType or the reflective call throws.
                    return (bool) invoke.Invoke(_Value, new object[]{_Parameter});
                }
            }

            return false;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }
}
