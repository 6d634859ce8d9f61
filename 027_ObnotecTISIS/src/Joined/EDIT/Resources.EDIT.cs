// The string resources (Properties.Resources, a resx designer class
// whose .resx is not in the sources) the edition, sub-program and ISO plot views read. The texts
// are not available in this build: every reader throws.
using System;

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string AtOffVariantMissing { get { throw new NotSupportedException(); } }

        internal static string Dir { get { throw new NotSupportedException(); } }

        internal static string Direction { get { throw new NotSupportedException(); } }

        internal static string DirectionAbbreviation { get { throw new NotSupportedException(); } }

        internal static string DirectionVariantMissing { get { throw new NotSupportedException(); } }

        internal static string ID { get { throw new NotSupportedException(); } }

        internal static string Language { get { throw new NotSupportedException(); } }

        internal static string Off { get { throw new NotSupportedException(); } }

        internal static string OffAbbreviation { get { throw new NotSupportedException(); } }

        internal static string OffHolder { get { throw new NotSupportedException(); } }

        internal static string OffHolderAbbreviation { get { throw new NotSupportedException(); } }

        internal static string OffHolderVariantMissing { get { throw new NotSupportedException(); } }

        internal static string QUESTION_DELETE_SUB_PROGRAM { get { throw new NotSupportedException(); } }

        internal static string QUESTION_NEW_SUBPROGRAM { get { throw new NotSupportedException(); } }

        internal static string RPM { get { throw new NotSupportedException(); } }

        internal static string RPMVariantMissing { get { throw new NotSupportedException(); } }

        internal static string SpindleAbbreviation { get { throw new NotSupportedException(); } }

        internal static string TITLE_DELETE_SUBPROGRAM { get { throw new NotSupportedException(); } }

        internal static string TITLE_NEW_SUBPROGRAM { get { throw new NotSupportedException(); } }

        internal static string TspkMaster { get { throw new NotSupportedException(); } }

        internal static string TspkMasterAbbreviation { get { throw new NotSupportedException(); } }

        internal static string TspkSlave { get { throw new NotSupportedException(); } }

        internal static string TspkSlaveAbbreviation { get { throw new NotSupportedException(); } }

        internal static string Variant { get { throw new NotSupportedException(); } }
    }
}
