// Stand-ins for the readers of the program's packed strings and numbers (StringResources.ReadInternedString,
// ResourceReader.ReadInt32/ReadDouble, called from every folder of the program). The packed data is not part of
// the source, so every read throws NotSupportedException. They sit in the program's root namespace, which every
// caller sees through its own namespace.
using System;

namespace Obnotec.TISIS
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
