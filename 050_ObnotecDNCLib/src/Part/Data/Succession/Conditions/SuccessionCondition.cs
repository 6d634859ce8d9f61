using System;

namespace Obnotec.DNCLib.Part.Data.Succession.Conditions
{
    /// <summary>
    /// Missing base of the conditions a succession link holds (ProgramSuccessionLink.Conditions):
    /// each condition is cloned with the link and written as ISO text; the concrete conditions
    /// are not in the code.
    /// </summary>
    public abstract partial class SuccessionCondition : ICloneable
    {
        public abstract object Clone();

        /// <summary>
        /// ISO text of the condition; the index is left out when <paramref name="hide_index"/> is set.
        /// </summary>
        public abstract string ToISO(bool hide_index);
    }
}
