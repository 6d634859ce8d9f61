using System;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// Each colour has separate fixed and blinking bits, so several lamps can be reported together.
    /// </summary>
    [Flags]
    public enum EnumLightStatus
    {
        None            = 0,
        FixedRed        = 1 << 0,
        BlinkingRed     = 1 << 1,
        FixedOrange     = 1 << 2,
        BlinkingOrange  = 1 << 3,
        FixedGreen      = 1 << 4,
        BlinkingGreen   = 1 << 5,
        FixedBlue       = 1 << 6,
        BlinkingBlue    = 1 << 7,
        FixedWhite      = 1 << 8,
        BlinkingWhite   = 1 << 9
    }
}
