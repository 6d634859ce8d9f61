/*
 * Bar loader model, loading mode and speed mode enums; members take implicit values from zero.
 */
namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    public enum EnumBarLoaderModel
    {
        /// <summary>
        /// None, being zero, is an unset field's default.
        /// </summary>
        None,
        Sbf216,
        Sbf532,
        Standard
    }

    public enum EnumBarLoaderLoadingMode
    {
        Speed,
        Position,
        Stop
    }

    public enum EnumBarLoaderLoadingSpeedMode
    {
        Alternate,
        Continuous
    }
}
