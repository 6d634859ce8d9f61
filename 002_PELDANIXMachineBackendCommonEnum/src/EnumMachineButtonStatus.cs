/*
 * An unset field defaults to LedOff (0), not to Unknown (4).
 */
namespace TISIS.MachineBackend.Common.Enums
{
    public enum EnumMachineButtonStatus
    {
        LedOff = 0,
        LedFix = 1,
        LedQuickFlash = 2,
        LedSlowFlash = 3,
        Unknown = 4,
        Disabled = 5,
        Pressed = 6
    }
}
