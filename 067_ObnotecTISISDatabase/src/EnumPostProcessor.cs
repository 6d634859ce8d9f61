namespace Obnotec.TISIS.Database
{
   public enum EnumPostProcessor
   {
    /// <summary>
    /// No explicit values are given, so the order here fixes the stored numbers.
    /// </summary>
    IsoOutput,
    PtoOutput,
    /// <summary>
    /// Other name of IsoOutput (the catalogue asks whether a template is an ISO machine).
    /// </summary>
    ISO = IsoOutput,
    /// <summary>
    /// The post-processor the machine backend writes the RX/RZ lengths for (088's MachineInfos).
    /// </summary>
    STAR = 2,
    // Post-processors the DECO and EvoDECO ISO machine plug-ins name.
    WinNC_9,
    None,
    Standard,
    Mastercam,
    ObnotecLanguage,
    TISIS,
    Vms,
    TOPWORK,
    LATHE,
    NG5,
    ICE,
    // Post-processor of the main program's default machine (InitMachines).
    VBMManager = 14
   }

}
