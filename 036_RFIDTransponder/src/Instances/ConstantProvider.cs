using System;

namespace App.Instances
{
    /// <summary>
    /// Stand-in for the reader of the product's packed numeric constants, which are not in the
    /// source: every read throws.
    /// </summary>
    public static class ConstantProvider
    {
        public static int ReadInt32(int _Id)
        {
            throw new NotSupportedException("Packed constant " + _Id + " is not available.");
        }
    }

    /// <summary>
    /// Stand-in for the reader of the product's packed strings, which are not in the source:
    /// every read throws.
    /// </summary>
    public static class ResourceStrings
    {
        public static string ReadString(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }
    }
}
