/*
 * Validation rule that accepts text parsing to a number within the inclusive Min to Max range,
 * returning a failure message for parse errors or out-of-range values.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Obnotec.TISIS.Converters
{
    public class ValidationMinMaxRange : ValidationRule
    {
        public double Min { get; set; }
        public double Max { get; set; }

        public override ValidationResult Validate(object _Value, CultureInfo _CultureInfo)
        {
            // Empty text skips parsing and keeps 5, so it passes only when 5 lies within Min to
            // Max.
            double value = 5;
            try
            {
                // A null or non-string value throws here, and the catch reports it as illegal
                // characters; Double.Parse uses the current culture, not _CultureInfo.
                if (((string)_Value).Length > 0)
                    value = Double.Parse((String)_Value);
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "Illegal Characters" + (e.Message != null ? (":" + e.Message) : ""));
            }
            // The bounds are inclusive: with Min 0 and Max 10, "10" passes and "10.5" fails.
            if ((value < Min) || (value > Max))
            {
                return new ValidationResult(false, "Not in the range" + this.Min.ToString() + "- " + this.Max.ToString() + ".");
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }
    }
}
