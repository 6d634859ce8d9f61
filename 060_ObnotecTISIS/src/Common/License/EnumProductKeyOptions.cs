using System;

namespace Obnotec.TISIS.Common.License
{
    /// <summary>
    /// Flags enum: bits combine, e.g. Machine with Evaluation gives 0x0012.
    /// </summary>
    [Flags]
    public enum EnumProductKeyOptions : int
    {
        None = 0,
        Machine = 0x0002,
        Corporate = 0x0008, 
        Evaluation = 0x0010
    }
}
