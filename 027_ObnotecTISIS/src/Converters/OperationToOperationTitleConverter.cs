/*
 * Produces a title for an operation. The title is its Description when one is set, otherwise a
 * localized pattern filled from ongtpSP and ongttSP; a non-Operation value gives empty text.
 */
using System;
using System.Windows.Data;

using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Converters
{
    public class OperationToOperationTitleConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            Operation op = _Value as Operation;

            if (op == null)
            {
                return "";
            }

            if (!String.IsNullOrEmpty(op.Description))
            {
                return op.Description;
            }
            else
            {
                // The localized pattern receives ongtpSP's text as {0} and ongttSP as {1}.
                return String.Format(Local.Instance.GetLocalizedTextEx("Loc_OperationString"), op.ongtpSP.ToString(), op.ongttSP);
            }
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Unlike the other converters, converting back returns null instead of throwing.
            return null;
        }
    }
}
