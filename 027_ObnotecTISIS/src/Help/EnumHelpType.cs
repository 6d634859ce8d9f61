namespace Obnotec.TISIS.Help
{
    /// <summary>
    /// USER is zero, so it is the default help type.
    /// </summary>
    public enum EnumHelpType
    {
        USER = 0,
        ISOLIGHT = 1,
        ISOFULL = 2,
        ALARMS = 3,
    }
}
