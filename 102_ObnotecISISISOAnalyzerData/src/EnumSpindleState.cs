/*
 * Spindle states with non-contiguous hex values; None is zero, the default.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public enum EnumSpindleState
    {
        None = 0x0,
        Speed = 0xB,
        Polygoning = 0x16,
        Synchronize = 0x15,
        RotaryAxis = 0x1F
    }
}
