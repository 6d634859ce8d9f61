// Stand-in for the argument names of the assistants' XML descriptions (IntelliXml.EnumArgument.X) that the
// 5-axes management assistant looks its parameters up with. The texts are not part of the source, so every
// read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal static class IntelliXml
    {
        internal static class EnumArgument
        {
            internal static string AA5 { get { throw new NotSupportedException("Argument name AA5 is not available."); } }
            internal static string AB5 { get { throw new NotSupportedException("Argument name AB5 is not available."); } }
            internal static string AC5 { get { throw new NotSupportedException("Argument name AC5 is not available."); } }
            internal static string CE { get { throw new NotSupportedException("Argument name CE is not available."); } }
            internal static string DC { get { throw new NotSupportedException("Argument name DC is not available."); } }
            internal static string DistanceErrorValue { get { throw new NotSupportedException("Argument name DistanceErrorValue is not available."); } }
            internal static string FiveAxesMode { get { throw new NotSupportedException("Argument name FiveAxesMode is not available."); } }
            internal static string LimitationTorqueValue { get { throw new NotSupportedException("Argument name LimitationTorqueValue is not available."); } }
            internal static string OUI { get { throw new NotSupportedException("Argument name OUI is not available."); } }
            internal static string XA5 { get { throw new NotSupportedException("Argument name XA5 is not available."); } }
            internal static string YA5 { get { throw new NotSupportedException("Argument name YA5 is not available."); } }
            internal static string ZA5 { get { throw new NotSupportedException("Argument name ZA5 is not available."); } }
        }
    }
}
