using System;

namespace App.Binding
{
    /// <summary>
    /// Stand-in for the product's reader of packed strings, whose data is not in the source: every
    /// read throws.
    /// </summary>
    internal static class EncodedStrings
    {
        public static string ReadString(int _Id)
        {
            throw new NotSupportedException("The packed string " + _Id + " is not in the source.");
        }
    }
}
