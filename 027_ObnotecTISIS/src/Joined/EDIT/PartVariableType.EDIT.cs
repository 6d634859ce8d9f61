// The variable id from which the input dialog's part variables are optional ones
// (their texts are not translated). Its value is not in the source: a throwing stand-in.
using System;

namespace Obnotec.TISIS.Controls.PartVariable.InputDialog
{
    internal static class PartVariableType
    {
        /// <summary>First id of the optional part variables (value not in the source).</summary>
        internal static short Optional
        {
            get { throw new NotSupportedException("PartVariableType.Optional: the first optional variable id is not in the source."); }
        }
    }
}
