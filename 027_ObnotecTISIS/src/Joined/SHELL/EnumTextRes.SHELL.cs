// Texts by number as the replace-file dialog reads them (EnumTextRes.GetText(34)): packed texts,
// not part of the source; every read throws.
using System;

namespace Obnotec.TISIS.Controls.PopupWindow
{
    internal static class EnumTextRes
    {
        public static string GetText(int _Id)
        {
            throw new NotSupportedException("Packed text " + _Id + " is not available.");
        }
    }
}
