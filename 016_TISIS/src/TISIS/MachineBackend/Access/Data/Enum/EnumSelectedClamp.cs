/*
 * Codes clamp choices: ClampChange 0, StandardClamp 1, BiconicClamp 8.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{
    public enum EnumSelectedClamp
    {
        ClampChange = 0,
        StandardClamp,
        BiconicClamp = 8
    }
}
