// Stand-in for Jace's CalculationEngine (Jace), not served here. Expressions are evaluated by the
// served NCalc package: Jace's power operator ^ is NCalc's **, numbers are written with the
// engine's culture, and variable and function names are case-insensitive as in Jace.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NCalc;

namespace Jace
{
    /// <summary>Evaluates mathematical expressions with variables and added functions.</summary>
    public class CalculationEngine
    {
        private readonly CultureInfo m_CultureInfo;
        private readonly Dictionary<string, Func<double, double>> m_Functions =
            new Dictionary<string, Func<double, double>>(StringComparer.OrdinalIgnoreCase);

        public CalculationEngine() : this(CultureInfo.CurrentCulture)
        {
        }

        public CalculationEngine(CultureInfo cultureInfo)
        {
            m_CultureInfo = cultureInfo ?? CultureInfo.CurrentCulture;
        }

        /// <summary>Adds a function of one argument that expressions can call by name.</summary>
        public void AddFunction(string functionName, Func<double, double> function)
        {
            if (string.IsNullOrEmpty(functionName)) throw new ArgumentNullException(nameof(functionName));
            if (function == null) throw new ArgumentNullException(nameof(function));
            m_Functions[functionName] = function;
        }

        public double Calculate(string formulaText)
        {
            return Calculate(formulaText, new Dictionary<string, double>());
        }

        /// <summary>The value of the formula with the given variables (and the constants e and pi).</summary>
        public double Calculate(string formulaText, IDictionary<string, double> variables)
        {
            if (string.IsNullOrEmpty(formulaText)) throw new ArgumentNullException(nameof(formulaText));
            if (variables == null) throw new ArgumentNullException(nameof(variables));

            var values = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
            {
                { "e", Math.E },
                { "pi", Math.PI }
            };
            foreach (KeyValuePair<string, double> variable in variables) values[variable.Key] = variable.Value;

            var expression = new Expression(ToNCalc(formulaText), ExpressionOptions.IgnoreCaseAtBuiltInFunctions);
            expression.CultureInfo = CultureInfo.InvariantCulture;
            expression.EvaluateParameter += (name, args) =>
            {
                double value;
                if (values.TryGetValue(name, out value)) args.Result = value;
            };
            expression.EvaluateFunction += (name, args) =>
            {
                Func<double, double> function;
                if (m_Functions.TryGetValue(name, out function))
                    args.Result = function(Convert.ToDouble(args.Parameters.Evaluate(0), CultureInfo.InvariantCulture));
            };
            return Convert.ToDouble(expression.Evaluate(), CultureInfo.InvariantCulture);
        }

        // Jace writes numbers with the culture's decimal separator, separates arguments with the
        // culture's list separator and raises to a power with ^; NCalc reads invariant numbers,
        // commas and **.
        private string ToNCalc(string formulaText)
        {
            string decimalSeparator = m_CultureInfo.NumberFormat.NumberDecimalSeparator;
            string listSeparator = m_CultureInfo.TextInfo.ListSeparator;
            var result = new StringBuilder(formulaText.Length + 8);
            foreach (char c in formulaText)
            {
                string s = c.ToString();
                if (c == '^') result.Append("**");
                else if (s == decimalSeparator && decimalSeparator != ".") result.Append('.');
                else if (s == listSeparator && listSeparator != "," && decimalSeparator != listSeparator) result.Append(',');
                else result.Append(c);
            }
            return result.ToString();
        }
    }
}
