/*
 * Codes guide bush choices 0 to 8 by order, then DrivableAutoAdjustGuideBush explicitly at 261,
 * leaving a gap.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{
    public enum EnumSelectedGuideBush
    {
        GuideBushChange = 0,
        WithoutGuideBush,
        FixedGuideBush,
        TurningGuideBush,
        DirectDriveGuideBush,
        AutoAdjustGuideBush,
        HabbegerGuideBush,
        ConfigurableGuideBush,
        WithoutGuideBushWithBiconicClamp,
        DrivableAutoAdjustGuideBush = 261
    }
}
