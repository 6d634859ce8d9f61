namespace Obnotec.TISIS.Common.Model
{
    /// <summary>
    /// Machine families; None is 0 and so is the default for an unset field.
    /// </summary>
    public enum EnumMachineFamily
    {
        None,
        CT,
        EvoDECO,
        SwissDT,
        SwissGT,
        SwissST,
        SwissNano,
        SwissDECO,
        MultiSwiss,
        ISOStandard,
        DECO
    }
}
