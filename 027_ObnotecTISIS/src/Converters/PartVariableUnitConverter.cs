using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.CommandManager;
using System.Linq;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertisseur d'une variable pièce en une unitée
    /// </summary>
    public class PartVariableUnitConverter : IMultiValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVariableUnitConverter"/> class.
        /// </summary>
        public PartVariableUnitConverter()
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
            // Fewer than three values gives an empty string, so the second branch below can index
            // slots 1 and 2 without a bounds check.
            if (_Values.Length < 3)
            {
                return "";
            }

            //Appel du convertisseur qui retourne l'unité
            if (_Values[0] is PartVariableRulesBase)
            {
                // The rule-based path needs a fourth slot holding the default unit. With exactly
                // three values it falls through to the direct unit-type check below.
                if (_Values.Length > 3 && _Values[1] is string && _Values[2] is ObservableTrackableCollection<PartVariableValue> && _Values[3] is EnumUnit)
                {
                    PartVariableRulesBase rules = (PartVariableRulesBase)_Values[0];
                    string partVariableName = (string)_Values[1];
                    ObservableTrackableCollection<PartVariableValue> partVariableValues = (ObservableTrackableCollection<PartVariableValue>)_Values[2];
                    EnumUnit defaultUnit = (EnumUnit)_Values[3];

                    // A null rule means the variable has no unit rule. Control then falls through
                    // to the second branch, which only matches if slots 1 and 2 hold an EnumUnit
                    // and an EnumUnitType.
                    PartVariableUnitRule partVariableUnitType = rules.GetPartVariableUnitRuleByName(partVariableName);
                    if (partVariableUnitType != null)
                    {
                        
                        // The targeted unit type can depend on the current values of other part
                        // variables, so the whole value collection is passed along.
                        return new UnitTypeToStringConverter().Convert(new object[] { partVariableUnitType.GetTargetedUnitType(partVariableValues), defaultUnit }
                            , _TargetType, _Parameter, _Culture);
                    }
                }
            }
            // Direct form: slot 1 is the default unit and slot 2 is an already-known unit type.
            // Slot 0 is not read here.
            if (_Values[1] is EnumUnit && _Values[2] is EnumUnitType)
            {
                EnumUnit defaultUnit = (EnumUnit)_Values[1];
                EnumUnitType targetedUnitType = (EnumUnitType)_Values[2];

                return new UnitTypeToStringConverter().Convert(new object[] { targetedUnitType, defaultUnit }
                    , _TargetType, _Parameter, _Culture);
            }

            // An empty string is the fallback for every unmatched shape, so the bound text shows
            // nothing instead of null.
            return "";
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
