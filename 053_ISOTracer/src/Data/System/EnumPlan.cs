/*
 * Lists all six ordered pairings of two distinct axes among X, Y and Z.
 */
namespace ISOTracer.Data.System
{
    public enum EnumPlan
    {
        XY,
        XZ,
        YX,
        YZ,
        ZX,
        ZY
    }
}
