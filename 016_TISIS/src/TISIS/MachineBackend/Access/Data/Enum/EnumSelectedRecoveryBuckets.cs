/*
 * Codes recovery bucket choices 0 to 3 in declaration order.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{

    public enum EnumSelectedRecoveryBuckets
    {
        None = 0,
        TwoPositions,
        HeightPositions,
        Idd
    }
}
