// Resource texts the parts of the macro base read as Resources.X (their own resx, Properties/Resources.resx of
// the macros); the texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        private static partial class Resources
        {
            internal static string F
            {
                get { throw new NotSupportedException("Resource F is not available."); }
            }

            internal static string IPMExtTeachRelatedAt
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedAt is not available."); }
            }

            internal static string IPMExtTeachRelatedB
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedB is not available."); }
            }

            internal static string IPMExtTeachRelatedC
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedC is not available."); }
            }

            internal static string IPMExtTeachRelatedF
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedF is not available."); }
            }

            internal static string IPMExtTeachRelatedH
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedH is not available."); }
            }

            internal static string IPMExtTeachRelatedI
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedI is not available."); }
            }

            internal static string IPMExtTeachRelatedJ
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedJ is not available."); }
            }

            internal static string IPMExtTeachRelatedK
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedK is not available."); }
            }

            internal static string IPMExtTeachRelatedR
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedR is not available."); }
            }

            internal static string IPMExtTeachRelatedU
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedU is not available."); }
            }

            internal static string IPMExtTeachRelatedV
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedV is not available."); }
            }

            internal static string IPMExtTeachRelatedW
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedW is not available."); }
            }

            internal static string IPMExtTeachRelatedX
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedX is not available."); }
            }

            internal static string IPMExtTeachRelatedY
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedY is not available."); }
            }

            internal static string IPMExtTeachRelatedZ
            {
                get { throw new NotSupportedException("Resource IPMExtTeachRelatedZ is not available."); }
            }

            internal static string U
            {
                get { throw new NotSupportedException("Resource U is not available."); }
            }

            internal static string V
            {
                get { throw new NotSupportedException("Resource V is not available."); }
            }

            internal static string W
            {
                get { throw new NotSupportedException("Resource W is not available."); }
            }

            internal static string X
            {
                get { throw new NotSupportedException("Resource X is not available."); }
            }

            internal static string Y
            {
                get { throw new NotSupportedException("Resource Y is not available."); }
            }

            internal static string Z
            {
                get { throw new NotSupportedException("Resource Z is not available."); }
            }
        }
    }
}
