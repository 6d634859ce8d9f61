/*
 * Names two external axis kinds, coded 0 and 1 by order.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{
    public enum EnumExternalAxisType
    {
        RexrothBarrel,
        BetaAxis
    }
}
