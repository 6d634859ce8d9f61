/*
 * Checks that the validated value names a directory that exists on disk. On failure it returns a
 * localized message tied to the validated member's name.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.IO;
using Settings = ArticleEditor.Properties.Settings;
using Obnotec.TISIS.Localization;

namespace ArticleEditor.Validation
{
    public class ExistingDirectoryAttribute : ValidationAttribute
    {
        public ExistingDirectoryAttribute(string _ErrorMessage = "") : base(_ErrorMessage)
        {
        }

        protected override ValidationResult IsValid(object _Value, ValidationContext _ValidationContext)
        {
            // The value is cast to string, so a non-string value throws InvalidCastException. A
            // null value casts fine, and Directory.Exists returns false for it, so it fails
            // validation.
            if (Directory.Exists((string)_Value))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(
                LocalizationManager.GetLocalizedString(Translations.Instance.ValidationDirectoryDoesNotExist, true), new List<string>
                {
                    _ValidationContext.MemberName
                });
        }
    }
}
