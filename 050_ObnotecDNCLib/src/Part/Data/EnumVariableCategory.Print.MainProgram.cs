// The name under which the main program's print helper reads a category's text.
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public static partial class EnumVariableCategoryConverter
    {
        /// <summary>The category's localised name (<see cref="GetCategoryLocalisedName"/>).</summary>
        public static String EnumToString(EnumVariableCategory _Category)
        {
            return GetCategoryLocalisedName(_Category);
        }
    }
}
