// Stand-in for the packed constants the assistants translate (EnumConstants.X.Tr()).
// The packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant
{
    internal static class EnumConstants
    {
        internal static PackedConstant CST_ICONSTANT { get { throw new NotSupportedException("Packed constant EnumConstants.CST_ICONSTANT is not available."); } }
        internal static PackedConstant CST_S { get { throw new NotSupportedException("Packed constant EnumConstants.CST_S is not available."); } }
        internal static PackedConstant CST_ST { get { throw new NotSupportedException("Packed constant EnumConstants.CST_ST is not available."); } }
        internal static PackedConstant C_BUSH_LOC_L { get { throw new NotSupportedException("Packed constant EnumConstants.C_BUSH_LOC_L is not available."); } }
        internal static PackedConstant C_BUSH_LOC_R { get { throw new NotSupportedException("Packed constant EnumConstants.C_BUSH_LOC_R is not available."); } }
        internal static PackedConstant C_ICONSTANT { get { throw new NotSupportedException("Packed constant EnumConstants.C_ICONSTANT is not available."); } }
        internal static PackedConstant C_SWITCH { get { throw new NotSupportedException("Packed constant EnumConstants.C_SWITCH is not available."); } }
        internal static PackedConstant C_SWITCH_NO_COUNTER { get { throw new NotSupportedException("Packed constant EnumConstants.C_SWITCH_NO_COUNTER is not available."); } }
    }

    /// <summary>A packed constant; Tr gives its translated text.</summary>
    internal sealed class PackedConstant
    {
        internal string Tr()
        {
            throw new NotSupportedException("Packed texts are not available.");
        }
    }
}
