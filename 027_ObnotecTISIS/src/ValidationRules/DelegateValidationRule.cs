/*
 * Hands validation to a caller-supplied predicate that receives the value's string form. A true
 * result makes the value valid, a false one makes it invalid, and neither result carries an error
 * message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Obnotec.TISIS.ValidationRules
{
    public class DelegateValidationRule : ValidationRule
    {
        private Predicate<string> _Validator;

        public DelegateValidationRule()
            : base()
        {

        }

        public Predicate<string> Validator
        {
            get
            {
                return this._Validator;
            }
            set
            {
                this._Validator = value;
            }
        }

        /// <summary>
        /// The value and Validator must both be non-null before this runs, since the value's
        /// ToString is called and Validator is invoked directly.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo ultureInfo)
        {
            if (!this.Validator(value.ToString()))
            {
                return new ValidationResult(false, null);
            }
            return new ValidationResult(true, null);
        }
    }
}
