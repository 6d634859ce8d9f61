/*
 * Checks that a value parses as a number within the bounds held by the Min and Max wrappers. A
 * missing bound or a null value lets the value pass. Unparseable text fails with a no-number
 * message, and a number outside the range fails with a message naming both bounds.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace Obnotec.TISIS.ValidationRules
{
    public class MinMaxValidationRule : ValidationRule
    {
        private DoubleDependency _Min;
        private DoubleDependency _Max;

        public MinMaxValidationRule()
            : base()
        {

        }

        public DoubleDependency Min
        {
            get
            {
                return this._Min;
            }
            set
            {
                this._Min = value;
            }
        }

        public DoubleDependency Max
        {
            get
            {
                return this._Max;
            }
            set
            {
                this._Max = value;
            }
        }

        public override ValidationResult Validate(object _Value, CultureInfo _CultureInfo)
        {
            // If either bound or the value is absent, the result is still valid, although it
            // carries a message text.
            if(this.Min == null || this.Max == null || _Value == null)
            {
                return new ValidationResult(true, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleMinValueMaxValueEmpty);
            }
            Double DoubleValue;
            // Parsing uses the application's own number style and display format, not the culture
            // that is passed in.
            if(Double.TryParse(_Value.ToString(), Obnotec.TISIS.Constant.NumberStyleFloat, Obnotec.TISIS.Constant.NumberFormatInfoDisplay, out DoubleValue))
            {
                // The value is clamped to the range, and any difference from the original means it
                // was out of range. With Min 0 and Max 10, the value 12 clamps to 10, a difference
                // of 2, so it fails; the value 5 clamps to 5 and passes. Double.Epsilon is the
                // smallest positive double, so this is close to an exact comparison.
                if(Math.Abs(Math.Min(Math.Max(DoubleValue, this.Min.Value), this.Max.Value) - DoubleValue) > Double.Epsilon)
                {
                    String ErrorString = Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorPrecision;
                    ErrorString = String.Format(ErrorString, this.Min.Value, this.Max.Value);
                    return new ValidationResult(false, ErrorString);
                }
                return ValidationResult.ValidResult;
            }
            return new ValidationResult(false, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorNoNumber);
        }
    }
}
