/*
 * Picks the comment text shown for a maintenance operation. The binding entry point unwraps the
 * bound value, and the static overload, which can also be called directly, chooses the text.
 */
using PreventiveMaintenance.Localization.Localizations;

using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Shows an operation's comments, with link markup rewritten for Obnotec operations.
    /// </summary>
    internal class CommentaryConverter : IValueConverter
    {
        public static string Convert(OperationBase _Operation)
        {
            if (_Operation is ObnotecOperation obnotecOperation)
            {
                // For Obnotec operations, each match of the Labels.HyperLink pattern is rewritten
                // to its second and third capture groups in the form "<$2|$3>.". A null commentary
                // is turned into an empty string first so the replace always gets a string.
                var text = Regex.Replace(obnotecOperation.Commentary ?? string.Empty, Labels.HyperLink, "<$2|$3>.");
                // An empty rewrite falls through to the general path below, which then returns
                // Labels.Prefix_Days.
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }

            if (string.IsNullOrEmpty(_Operation.Commentary))
            {
                return Labels.Prefix_Days;
            }

            return _Operation.Commentary;
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Null and any value that is not an operation both give an empty string.
            if (_Value is null)
            {
                return "";
            }

            if (_Value is OperationBase operation)
            {
                return Convert(operation);
            }

            return "";
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
            => throw new NotSupportedException();
    }
}
