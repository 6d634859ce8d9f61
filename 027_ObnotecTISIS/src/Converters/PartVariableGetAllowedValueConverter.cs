using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Obnotec.DNCLib;
using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertisseur de la liste des valeurs autorisées pour une pièce
    /// </summary>
    public class PartVariableGetAllowedValueConverter : IMultiValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVariableGetAllowedValueConverter"/> class.
        /// </summary>
        public PartVariableGetAllowedValueConverter()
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
            //Appel du convertisseur qui retourne la liste des valeurs autorisées pour le type courant
            if (_Values.Count() == 2 && _Values[0] is PartVariableRulesBase)
            {
                // Exactly two values are required: the rules object first and the variable name
                // second. Any other count or order returns null.
                if (_Values[1] is string)
                {
                    PartVariableRulesBase rules = (PartVariableRulesBase)_Values[0];
                    string partVariableName = (string)_Values[1];
                    // The allowed values come straight from the rules object. This converter does
                    // not filter or copy them.
                    return rules.GetAllowedPartVariableValue(partVariableName);
                }
            }

            // Null tells the binding to use its own fallback, which leaves the list empty or
            // unset.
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
