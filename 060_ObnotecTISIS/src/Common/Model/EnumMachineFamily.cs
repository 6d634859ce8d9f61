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
        DECO,
        // Machine family an EvoDECO ISO machine plug-in names.
        SW,
        // Family as the Swiss DT13 S machine (plug-in 031) names it.
        Swiss,
        Modulable,
        SwissType
    }
}
