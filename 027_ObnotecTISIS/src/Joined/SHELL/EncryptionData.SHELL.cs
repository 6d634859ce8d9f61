// Stand-in for the reader of the program's hidden words (EncryptionData.GetWord, the template
// manager's folder and file names). The hidden data is not part of the source: every read throws.
using System;

namespace Obnotec.TISIS
{
    internal static class EncryptionData
    {
        internal static string GetWord(int _Id)
        {
            throw new NotSupportedException("Hidden word " + _Id + " is not available.");
        }
    }
}
