using System;

namespace TISIS.ExtendedOption
{
    /// <summary>
    /// Stand-in for the packed key and initialisation vector of the option files, which are not
    /// in the source: reading either throws, so no option file can be read or written here.
    /// </summary>
    internal static class Constants
    {
        public static string CEncryptionKey => throw new NotSupportedException("The option file key is held in packed data that is not in the source.");

        public static string CInitializationVector => throw new NotSupportedException("The option file initialisation vector is held in packed data that is not in the source.");
    }
}
