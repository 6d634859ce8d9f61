/*
 * Keeps one process-wide registry of validation functions, keyed first by target type and then by
 * parameter name; constructing an instance registers a rule, and the static lookup retrieves it.
 */
using System;
using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public class FunctionParameterValidationRule
    {
        #region Constructors...
        public FunctionParameterValidationRule(Type _TargetType, string _ParameterName, Func<object, object, bool> _ValidationRule) {
            // The inner dictionary for a type is created on the first registration for that type.
            if(!validationRules.ContainsKey(_TargetType)) {
                validationRules[_TargetType] = new Dictionary<string, Func<object, object, bool>>();
            }

            // Registering the same type and parameter name again replaces the earlier rule.
            validationRules[_TargetType][_ParameterName]	= _ValidationRule;
        }
        #endregion

        #region Private fields...
        /// <summary>
        /// Static, so rules registered through every instance share this one table.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, Func<object, object, bool>>>	validationRules	= new Dictionary<Type, Dictionary<string, Func<object, object, bool>>>();
        #endregion

        #region Public methods...
        /// <summary>
        /// Gets the rule for a given parameter of a given type.
        /// If no rule exists returns null
        /// </summary>
        public static Func<object, object, bool> GetValidationRule(Type _TargetType, string _ParameterName) {
            if(validationRules.ContainsKey(_TargetType)) {
                if(validationRules[_TargetType].ContainsKey(_ParameterName)) {
                    return validationRules[_TargetType][_ParameterName];
                }
            }

            return null;
        }
        #endregion
    }
}
