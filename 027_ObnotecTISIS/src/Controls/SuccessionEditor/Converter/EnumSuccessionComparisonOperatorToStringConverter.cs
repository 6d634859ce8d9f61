/*
 * Turns a succession comparison operator into its symbol for display, and maps a bound value back
 * to the operator enum for two-way bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data.Succession.Conditions;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Converter
{
    public class EnumSuccessionComparisonOperatorToStringConverter : IValueConverter
    {

        /// <summary>
        /// Each of the six operators gets its C-style symbol; for example GreaterOrEquals shows as
        /// "&gt;=" and Different as "!=". Null, a value of another type or an undefined enum value
        /// all show an empty string.
        /// </summary>
        public object Convert( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
        {
            if( _Value == null )
            {
                return string.Empty;
            }

            if( _Value is EnumSuccessionComparisonOperator )
            {
                switch( (EnumSuccessionComparisonOperator)_Value )
                {
                    case EnumSuccessionComparisonOperator.Different:
                        return "!=";
                    case EnumSuccessionComparisonOperator.Equals:
                        return "==";
                    case EnumSuccessionComparisonOperator.GreaterOrEquals:
                        return ">=";
                    case EnumSuccessionComparisonOperator.GreaterThan:
                        return ">";
                    case EnumSuccessionComparisonOperator.LessOrEquals:
                        return "<=";
                    case EnumSuccessionComparisonOperator.LessThan:
                        return "<";
                    default:
                        return String.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only input that names or matches a defined EnumSuccessionComparisonOperator member is
        /// parsed back. Null and any other input fall back to Equals, so the binding target always
        /// receives a valid operator.
        /// </summary>
        public object ConvertBack( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
        {
            if( _Value == null )
            {
                return EnumSuccessionComparisonOperator.Equals;
            }

            if( Enum.IsDefined( typeof( EnumSuccessionComparisonOperator ), _Value ) )
            {
                // For an enum input, ToString gives the member name, so Parse handles both enum
                // values and name strings the same way.
                return Enum.Parse( typeof( EnumSuccessionComparisonOperator ), _Value.ToString() );
            }

            return EnumSuccessionComparisonOperator.Equals;
        }
    }
}
