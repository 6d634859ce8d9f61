// Stand-in for the reader of the packed texts the assistants read as Properties.TISISResources.X.
// The packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Properties
{
    internal static partial class TISISResources
    {
        internal static string S66006 { get { throw new NotSupportedException("Packed text TISISResources.S66006 is not available."); } }
        internal static string S68743 { get { throw new NotSupportedException("Packed text TISISResources.S68743 is not available."); } }
        internal static string S68746 { get { throw new NotSupportedException("Packed text TISISResources.S68746 is not available."); } }
        internal static string S68951 { get { throw new NotSupportedException("Packed text TISISResources.S68951 is not available."); } }
        internal static string S69000 { get { throw new NotSupportedException("Packed text TISISResources.S69000 is not available."); } }
        internal static string S69377 { get { throw new NotSupportedException("Packed text TISISResources.S69377 is not available."); } }
        internal static string S70799 { get { throw new NotSupportedException("Packed text TISISResources.S70799 is not available."); } }
        internal static string S70806 { get { throw new NotSupportedException("Packed text TISISResources.S70806 is not available."); } }
        internal static string S70819 { get { throw new NotSupportedException("Packed text TISISResources.S70819 is not available."); } }
        internal static string S70939 { get { throw new NotSupportedException("Packed text TISISResources.S70939 is not available."); } }
        internal static string S70948 { get { throw new NotSupportedException("Packed text TISISResources.S70948 is not available."); } }
        internal static string S70965 { get { throw new NotSupportedException("Packed text TISISResources.S70965 is not available."); } }
        internal static string S70968 { get { throw new NotSupportedException("Packed text TISISResources.S70968 is not available."); } }
        internal static string S70979 { get { throw new NotSupportedException("Packed text TISISResources.S70979 is not available."); } }
        internal static string S70992 { get { throw new NotSupportedException("Packed text TISISResources.S70992 is not available."); } }
        internal static string S71005 { get { throw new NotSupportedException("Packed text TISISResources.S71005 is not available."); } }
        internal static string S71022 { get { throw new NotSupportedException("Packed text TISISResources.S71022 is not available."); } }
        internal static string S71027 { get { throw new NotSupportedException("Packed text TISISResources.S71027 is not available."); } }
        internal static string S71042 { get { throw new NotSupportedException("Packed text TISISResources.S71042 is not available."); } }
        internal static string S71053 { get { throw new NotSupportedException("Packed text TISISResources.S71053 is not available."); } }
    }
}
