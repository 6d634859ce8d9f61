// Stand-in for the reader of the packed modal defaults (one value per ISO address). The packed
// data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    internal static class BaseWordReader
    {
        public static int TranslateAddress(int _Address)
        {
            throw new NotSupportedException("Packed value " + _Address + " is not available.");
        }

        public static string TranslateAddressString(int _Address)
        {
            throw new NotSupportedException("Packed value " + _Address + " is not available.");
        }
    }
}
