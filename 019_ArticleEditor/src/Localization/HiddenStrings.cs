// Stand-in for the packed string table read through A.ce35e6a4b5bcf76a4b820524837158b3c
// (obfuscated string reader), whose data is not part of the source: every read throws
// NotSupportedException.
using System;

internal static class A
{
    internal static class ce35e6a4b5bcf76a4b820524837158b3c
    {
        internal static string c206a2f177652b83c49486a7cc10e8f46(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }
    }
}
