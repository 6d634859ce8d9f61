/*
 * Reports whether a text is an allowed value for a part-variable rule set. It takes the rule
 * object and the text as two bound values and delegates the check to the rule object.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Converters
{
    public class PartVariableHasAllowedValueConverter : IMultiValueConverter
    {
        public object Convert( object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture )
        {
            // Anything other than exactly a PartVariableRulesBase followed by a string, including
            // a different count, counts as allowed and returns true.
            if (_Values.Count() == 2) {
                if (_Values[0] is PartVariableRulesBase && _Values[1] is string) {
                    var state = (PartVariableRulesBase)_Values[0];
                    var text = (string)_Values[1];
                    
                    // The result is whatever IsAllowedValue decides for this text.
                    return state.IsAllowedValue(text);
                }
            }
            
            return true;
        }

        // No need to implement converting back on a one-way binding 
        public object[] ConvertBack( object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture )
        {
            throw new NotSupportedException();
        }
    }
}
