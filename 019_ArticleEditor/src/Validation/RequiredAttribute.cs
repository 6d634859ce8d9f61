/*
 * Wraps the standard required-value check. When TranslateErrorMessage is set, it swaps a failing
 * result's message for the localized form of ErrorMessage.
 */
using System.ComponentModel.DataAnnotations;
using Obnotec.TISIS.Localization;

namespace ArticleEditor.Validation
{
    public class RequiredAttribute : System.ComponentModel.DataAnnotations.RequiredAttribute
    {
        private bool m_TranslateErrorMessage;
        public RequiredAttribute()
        {
        }

        protected override ValidationResult IsValid(object _Value, ValidationContext _ValidationContext)
        {
            ValidationResult validationResult = base.IsValid(_Value, _ValidationContext);
            if (TranslateErrorMessage)
            {
                // Success comes back as null, so only a real failure has its message replaced.
                if (validationResult != null)
                {
                    // Unlike the range variant, nothing is formatted into the localized text.
                    validationResult.ErrorMessage = LocalizationManager.GetLocalizedString(ErrorMessage, false);
                }
            }
            return validationResult;
        }
        public bool TranslateErrorMessage
        {
            get { return m_TranslateErrorMessage; }
            set { m_TranslateErrorMessage = value; }
        }

    }
}
