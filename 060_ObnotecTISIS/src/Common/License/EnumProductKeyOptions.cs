/*
 * Product key options as combinable single bits, so Machine with Evaluation gives 0x0012 and
 * HasFlag tests each bit.
 */
using System;

namespace Obnotec.TISIS.Common.License
{
    [Flags]
    public enum EnumProductKeyOptions : int
    {
        None = 0,
        Machine = 0x0002,
        Corporate = 0x0008, 
        Evaluation = 0x0010,
        ONLY_FLEX = 0x0020,
        ONLY_CONTINGENCY = 0x0040,
        OTHERS = 0x0080,
        OptionFull = 0x0100,
        EN_PRODUCTKEY_IMPORTANDACTIVATION = 0x0200,
        AllExceptMastercamSwiss = 0x0400
    }
}
