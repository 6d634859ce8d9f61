using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Obnotec.DNCLib;
using Obnotec.TISIS.Commands;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Rules;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertisseur de la règle de validation d'une variable pièce
    /// </summary>
    public class PartVariableGetValidationRuleConverter : IMultiValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVariableGetValidationRuleConverter"/> class.
        /// </summary>
        public PartVariableGetValidationRuleConverter()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Values">The values produced by the binding source.</param>
        /// <param name="_TargetType">The type of the binding target property.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            //Appel du convertisseur qui retourne la règle de validation de la variable pièce
            if (_Values.Count() == 2)
            {
                // Both type checks must pass, so a null variable name also ends in null.
                if (_Values[0] is PartVariableRulesBase && _Values[1] is string)
                {
                    PartVariableRulesBase rules = (PartVariableRulesBase)_Values[0];
                    string partVariableName = (string)_Values[1];

                    // The rule is looked up by variable name alone. Whatever the rules object
                    // returns, null included, goes straight to the binding.
                    return rules.GetPartVariableValidationRule(partVariableName);
                }
            }

            // Null for a wrong value count or wrong types, so no validation rule is applied.
            return null;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Value">The binding target value.</param>
        /// <param name="_TargetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
