/*
 * Validates the text of a user part constant. Empty text passes, and text that parses as a double
 * passes. Any other text is evaluated as an expression through
 * PartVariables.GetPartVariableNumericalValue for the variable's index and sub-index. Non-string
 * input and interpreter errors yield a result whose validity is PartVariableType != 0, carrying a
 * localized ValidationRule_InvalidConstant message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.Controls.PartVariable.ValidationRules
{
    public class UserPartVariableValidationRule : ValidationRule
    {
        public UserPartVariableValidationRule()
        {
        }

        /// <summary>
        /// Any input other than empty or plain-number text dereferences this and its PartVariable,
        /// so it must be set before Validate runs.
        /// </summary>
        public ValidationRuleProperties ValidationRuleProperties { get; set; }

        public override ValidationResult Validate(object _Value, CultureInfo _CultureInfo)
        {
            string value = _Value as string;

            if (value == "")
            {
                return ValidationResult.ValidResult;
            }

            // If text value is null, it's a MinMaxPartVariableControl
            if (value == null)
            {
                return new ValidationResult(ValidationRuleProperties.PartVariable.PartVariableType != 0, "Unable to convert value for UserPartConstantControl");
            }


            double result;

            // This TryParse overload uses the current culture, so whether "1,5" or "1.5" passes
            // depends on the decimal separator.
            if (double.TryParse(value, out result))
                return ValidationResult.ValidResult;

            try
            {
                double newValue = Convert.ToDouble(ValidationRuleProperties.PartVariables.GetPartVariableNumericalValue(value, ValidationRuleProperties.PartVariable.PartVariableIndex, ValidationRuleProperties.PartVariable.PartVariableSubIndex));
            }
            catch (InterpreterException iex)
            {
                // The inner exception's message is preferred when present, since that text is
                // formatted into the localized message.
                if (iex.InnerException != null)
                {
                    return new ValidationResult(ValidationRuleProperties.PartVariable.PartVariableType != 0, String.Format(Obnotec.TISIS.Localization.LocalizationExtensions.GetLocalizedString("ValidationRule_InvalidConstant"), iex.InnerException.Message));
                }
                return new ValidationResult(ValidationRuleProperties.PartVariable.PartVariableType != 0, String.Format(Obnotec.TISIS.Localization.LocalizationExtensions.GetLocalizedString("ValidationRule_InvalidConstant"), iex.Message));
            }

            return ValidationResult.ValidResult;
        }
    }
}
