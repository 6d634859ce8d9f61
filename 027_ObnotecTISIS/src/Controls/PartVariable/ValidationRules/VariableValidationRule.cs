/*
 * Validates a part variable's text in the program view. Empty text fails for non-zero types, and
 * other text is evaluated through PartVariables.GetPartVariableNumericalValue. The numeric result
 * is then checked by the optional PartVariableValidationRule against the variable's sub value and
 * sub-index. Every result returned has IsValid equal to PartVariableType != 2, so only type 2
 * variables are ever reported invalid; for other types the message rides on a valid result.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.Controls.PartVariable.ValidationRules
{
    public class VariableValidationRule : ValidationRule
    {
        public VariableValidationRule()
        {
        }

        public ValidationRuleProperties ValidationRuleProperties { get; set; }

        public override ValidationResult Validate(object _Value, CultureInfo _CultureInfo)
        {
            if (!(_Value is String))
            {
                // Non-string values skip every check.
                return new ValidationResult((int) ValidationRuleProperties.PartVariable.PartVariableType != 2, "");
            }

            String value = (String)_Value;
            // Starts at 0 so that only empty text leaves it null.
            double? result = 0;

            if (value == null || value == "")
            {
                result = null;
            }

            if (!result.HasValue)
            {
                // With type 0, empty text is not rejected here and goes on to the evaluation
                // below.
                if (ValidationRuleProperties.PartVariable.PartVariableType != 0)
                {
                    return new ValidationResult((int) ValidationRuleProperties.PartVariable.PartVariableType != 2, Obnotec.TISIS.Localization.LocalizationExtensions.GetLocalizedString("ValidationRule_InvalidConstant", "TISIS Program View", null));
                }
            }

            try
            {
                // Names and expressions are resolved to a number for this index and sub-index. An
                // InterpreterException becomes the localized invalid-constant message, preferring
                // the inner exception's text.
                result = Convert.ToDouble(ValidationRuleProperties.PartVariables.GetPartVariableNumericalValue(value, ValidationRuleProperties.PartVariable.PartVariableIndex, ValidationRuleProperties.PartVariable.PartVariableSubIndex));
            }
            catch (InterpreterException iex)
            {
                if (iex.InnerException != null)
                {
                    return new ValidationResult((int) ValidationRuleProperties.PartVariable.PartVariableType != 2, String.Format(Obnotec.TISIS.Localization.LocalizationExtensions.GetLocalizedString("ValidationRule_InvalidConstant", "TISIS Program View", null), iex.InnerException.Message));
                }
                return new ValidationResult((int) ValidationRuleProperties.PartVariable.PartVariableType != 2, String.Format(Obnotec.TISIS.Localization.LocalizationExtensions.GetLocalizedString("ValidationRule_InvalidConstant", "TISIS Program View", null), iex.Message));
            }
            
            if (ValidationRuleProperties.ValidationRule != null)
            {
                // The extra rule receives the variable's current sub value, the evaluated number
                // and the sub-index. A null answer yields an empty message; any other string
                // becomes the message.
                String res = ValidationRuleProperties.ValidationRule.GetValidationRule(ValidationRuleProperties.PartVariables.GetPartVariableSubValue(ValidationRuleProperties.PartVariable.PartVariableIndex, ValidationRuleProperties.PartVariable.PartVariableSubIndex),
                    Convert.ToDouble(result), ValidationRuleProperties.PartVariable.PartVariableSubIndex);
                if (res == null)
                {
                    return new ValidationResult((int)ValidationRuleProperties.PartVariable.PartVariableType != 2, "");
                }
                return new ValidationResult((int) ValidationRuleProperties.PartVariable.PartVariableType != 2, res);
            }
            return new ValidationResult((int)ValidationRuleProperties.PartVariable.PartVariableType != 2, "");
        }
    }
}
