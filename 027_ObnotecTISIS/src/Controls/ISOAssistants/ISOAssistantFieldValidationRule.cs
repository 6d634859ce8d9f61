/*
 * Accepts or rejects a bound WPF field value using an evaluation delegate supplied through
 * AssistantFieldValidationProperty. Validate calls that delegate only when the property, its
 * converter, its target element and the delegate are all set; otherwise the value passes. The
 * delegate receives the configured source value and the entered value.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    /// <summary>
    /// Validacija
    /// </summary>
    public class ISOAssistantFieldValidationRule : ValidationRule
    {
        /// <summary>
        /// Svojstva polja
        /// </summary>
        public AssistantFieldValidationProperty AssistantFieldValidationProperty { get; set; }

        /// <summary>
        /// Validira se vrednost
        /// </summary>
        /// <param name="value">Vrednost koja se validira</param>
        /// <param name="cultureInfo">Kultura</param>
        /// <returns>Validacioni rezultat</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A missing property, converter or target element skips all checks and falls through
            // to the final valid result.
            if (AssistantFieldValidationProperty != null)
            {
                if (AssistantFieldValidationProperty.ValidationConverter != null)
                {
                    if (AssistantFieldValidationProperty.ValidationTargetElement != null)
                    {
                        
                            Func<object, object, bool> isValid = AssistantFieldValidationProperty.ValidationTargetElementEvaluation;
                            // Without a delegate there is no comparison to run, so the value
                            // passes.
                            if (isValid != null)
                            {
                                try
                                {
                                    // Blank or whitespace input, including null, passes without
                                    // calling the delegate. A non-string value makes the cast
                                    // throw, and the catch below turns that into a failure.
                                    if (string.IsNullOrWhiteSpace((string)value) ||
                                        isValid(AssistantFieldValidationProperty.ValidationSourceValue, value))
                                    {
                                        return new ValidationResult(true, null);
                                    }
                                    else
                                    {
                                        // A rejection uses the shared message from the assistant's
                                        // language resources.
                                        return new ValidationResult(false,
                                          String.Format(ISOAssistantLanguage.ApplicationResources.AssistantValidatonMsg));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions from the cast or the delegate yield the same
                                    // message as a rejection.
                                    return new ValidationResult(false,
                                            String.Format(ISOAssistantLanguage.ApplicationResources.AssistantValidatonMsg));
                                }

                            }
                           
                    }
                }
            }
            // This is the default for any configuration that is incomplete.
            return new ValidationResult(true, null);
        }

    }
}
