// Stand-in for the names read from the PELDANIX localization library (PELDANIX.Localization),
// which is not part of the source: every read refuses.
using System;

namespace PELDANIX.Localization
{
    internal static class GlobalWords
    {
        internal static string Group => throw new NotSupportedException("PELDANIX.Localization is not available.");
    }

    internal static class Directories
    {
        internal static string PELDANIX => throw new NotSupportedException("PELDANIX.Localization is not available.");
        internal static string UserProfiles => throw new NotSupportedException("PELDANIX.Localization is not available.");
        internal static string AccountPictures => throw new NotSupportedException("PELDANIX.Localization is not available.");
        internal static string UserPictures => throw new NotSupportedException("PELDANIX.Localization is not available.");
    }

    internal static class Extensions
    {
        internal static string BMP => throw new NotSupportedException("PELDANIX.Localization is not available.");
    }
}
