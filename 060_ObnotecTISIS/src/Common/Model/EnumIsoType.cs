namespace Obnotec.TISIS.Common.Model
{
    /// <summary>
    /// Names the ISO program dialect types A, B and C.
    /// </summary>
    public enum EnumIsoType
    {
        IsoTypeA,
        IsoTypeB,
        IsoTypeC,
        Fanuc,
        // ISO type as the Swiss ST26 NCE machine (plug-in 046) names it.
        ISO6222,
        // Names of the new-part window: ISO (type C) programs and programs from MasterCAM.
        IsoType = IsoTypeC,
        MasterCam = 100
    }
}
