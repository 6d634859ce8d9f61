// Stand-ins for the readers of the program's packed strings and numbers as callers in namespace Singletons name
// them (Singletons.StringResources.ReadInternedString, Singletons.ResourceReader.ReadInt32/ReadDouble). The
// packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Singletons
{
    internal static partial class StringResources
    {
        internal static string ReadInternedString(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }
    }

    internal static partial class ResourceReader
    {
        internal static int ReadInt32(int _Id)
        {
            throw new NotSupportedException("Packed number " + _Id + " is not available.");
        }

        internal static double ReadDouble(int _Id)
        {
            throw new NotSupportedException("Packed number " + _Id + " is not available.");
        }
    }
}

namespace Obnotec.TISIS
{
    internal static partial class StringResources
    {
        internal static string GetPropertyName(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }
    }
}
