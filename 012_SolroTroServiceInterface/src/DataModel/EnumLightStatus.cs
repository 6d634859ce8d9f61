/*
 * Encodes a light's state as bit flags: fixed and blinking colours, plain colours, button locks
 * and an error state, each on its own bit from 0 to 22.
 */
using System;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// [Flags] lets values combine: FixedRed | BlinkingGreen is 1 + 32 = 33, tested with HasFlag or
    /// a bitwise AND.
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
        BlinkingWhite   = 1 << 9,
        /// <summary>
        /// These aliases reuse the same bits, so RedFixed equals FixedRed and ToString may print
        /// either name.
        /// </summary>
        RedFixed        = FixedRed,
        RedBlink        = BlinkingRed,
        YellowFixed     = FixedOrange,
        YellowBlink     = BlinkingOrange,
        GreenFixed      = FixedGreen,
        GreenBlink      = BlinkingGreen,
        BlueFixed       = FixedBlue,
        BlueBlink       = BlinkingBlue,
        WhiteFixed      = FixedWhite,
        WhiteBlink      = BlinkingWhite,
        /// <summary>
        /// Plain colours use new bits, so Green (1024) does not match FixedGreen (16).
        /// </summary>
        Green           = 1 << 10,
        Fushia          = 1 << 11,
        Grey            = 1 << 12,
        Yellow          = 1 << 13,
        Red             = 1 << 14,
        Black           = 1 << 15,
        Blue            = 1 << 16,
        Orange          = 1 << 17,
        ButtonLockedSettingMasterSetupTool = 1 << 18,
        ButtonLockedSettingRookSetupTool = 1 << 19,
        ButtonLockedRookSetupTool = 1 << 20,
        ButtonStopLockedMachine = 1 << 21,
        // The state a light shows before any status was received from the machine.
        Error_CantSendData = 1 << 22
    }
}
