// The readers of the program's packed strings and numbers as callers name them with the namespace Singletons
// (Singletons.StringResources.ReadInternedString, Singletons.ResourceReader.ReadInt32/ReadDouble): they hand on
// to the program's own stand-ins (PackedResources.TOOLS.cs), which throw: the packed data is not in the source.
using System;

namespace Singletons
{
    internal static partial class StringResources
    {
        internal static string ReadInternedString(int _Id) => Obnotec.TISIS.StringResources.ReadInternedString(_Id);
    }

    internal static partial class ResourceReader
    {
        internal static int ReadInt32(int _Id) => Obnotec.TISIS.ResourceReader.ReadInt32(_Id);

        internal static double ReadDouble(int _Id) => Obnotec.TISIS.ResourceReader.ReadDouble(_Id);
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
