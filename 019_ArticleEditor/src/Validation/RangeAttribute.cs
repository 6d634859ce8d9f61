/*
 * Wraps the standard range check. When TranslateErrorMessage is set, a failing result's text is
 * replaced by the localized form of ErrorMessage, with Minimum and Maximum formatted in as {0} and
 * {1}.
 */
using System.ComponentModel.DataAnnotations;
using Obnotec.TISIS.Localization;
using System;

namespace ArticleEditor.Validation
{
    public class RangeAttribute : System.ComponentModel.DataAnnotations.RangeAttribute
    {
        private bool m_TranslateErrorMessage;
        public RangeAttribute(double _Minimum, double _Maximum) : base(_Minimum, _Maximum)
        {
        }

        public RangeAttribute(int _Minimum, int _Maximum) : base(_Minimum, _Maximum)
        {
        }

        public RangeAttribute(Type _Type, string _Minimum, string _Maximum) : base(_Type, _Minimum, _Maximum)
        {
        }

        protected override ValidationResult IsValid(object _Value, ValidationContext _ValidationContext)
        {
            ValidationResult validationResult = base.IsValid(_Value, _ValidationContext);
            if (TranslateErrorMessage)
            {
                // The base check returns ValidationResult.Success, which is null, when the value
                // is in range, so only failures are rewritten.
                if (validationResult != null)
                {
                    // ErrorMessage serves as the lookup text. For example, bounds 1 and 10 with
                    // localized text "between {0} and {1}" give "between 1 and 10".
                    validationResult.ErrorMessage = string.Format(LocalizationManager.GetLocalizedString(ErrorMessage, false), Minimum, Maximum);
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
