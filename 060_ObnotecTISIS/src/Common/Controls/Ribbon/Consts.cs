// Stand-in for the product's shared UI constants: their values are not in the source, so a read
// throws instead of returning a number.
using System;

namespace Obnotec.TISIS.Common.Controls.Ribbon
{
    internal static class Consts
    {
        public static double RIBBON_ICON_SIZE
        {
            get { throw new NotSupportedException("Consts.RIBBON_ICON_SIZE: the value is not part of the source."); }
        }
    }
}
