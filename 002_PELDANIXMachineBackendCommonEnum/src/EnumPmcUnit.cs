/*
 * An unset or default field holds UnitNotSet (0), and UnitDcs stands apart at 9.
 */
namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// Pmc units
    /// </summary>
    public enum EnumPmcUnit
    {
        UnitNotSet = 0,
        Unit1 = 1,
        Unit2 = 2,
        Unit3 = 3,
        UnitDcs = 9
    }
}
