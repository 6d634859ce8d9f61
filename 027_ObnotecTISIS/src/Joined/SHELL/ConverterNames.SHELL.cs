// What the converters of the shell read and nothing in the program gives:
// whether a tool is shown in its single-usage template (HelperCommon.AllowSingleUsage) and the two
// fields of an operation that its localized title is built from (ongtpSP / ongttSP, names whose
// meaning is hidden). They stay throwing stand-ins.
using System;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Converters
{
    internal static class HelperCommon
    {
        /// <summary>Whether the tools are shown in their single-usage template (value not given by the program).</summary>
        public static bool AllowSingleUsage()
        {
            throw new NotSupportedException("HelperCommon.AllowSingleUsage: the value is not given by the program.");
        }
    }

    internal static class OperationTitleNames
    {
        extension(Operation _Operation)
        {
            /// <summary>First field of the operation's localized title ({0}); its meaning is hidden.</summary>
            public object ongtpSP
            {
                get { throw new NotSupportedException("Operation.ongtpSP: hidden value."); }
            }

            /// <summary>Second field of the operation's localized title ({1}); its meaning is hidden.</summary>
            public object ongttSP
            {
                get { throw new NotSupportedException("Operation.ongttSP: hidden value."); }
            }
        }
    }
}
