/*
 * Decides whether a marker is shown for a file. With exactly two bound values, a collection of
 * file names that have differences and a file name, it returns the text "Visible" if the name is
 * in the collection and "Collapsed" otherwise. The result is a string. ConvertBack returns null.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Tools.Offsets;
using Obnotec.DNCLib.Machine;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Converters
{
    public class DiffToBooleanConverter : IMultiValueConverter
    {     
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Values != null)
            {
                if (_Values.Count() == 2)
                {
                    ObservableTrackableCollection<string> diffs = _Values[0] as ObservableTrackableCollection<string>;
                    string filename = _Values[1] as string;
                    if (diffs != null && filename != null)
                    {
                        // string.Equals is an exact, case-sensitive ordinal match, so "a.txt" and
                        // "A.txt" count as different files.
                        if (diffs.Any(p => p.Equals(filename)))
                        {
                            return "Visible";
                        }
                    }
                }
            }
            return "Collapsed";
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            return null;
        }
    }
}
