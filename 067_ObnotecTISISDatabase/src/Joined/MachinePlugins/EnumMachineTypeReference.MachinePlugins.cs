namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Reference numbers of the machine models, as a machine casts them to the DNC machine type,
    /// the machine template and the SolroTro machine type: each member holds the number those
    /// enumerations declare for the model.
    /// </summary>
    public enum EnumMachineTypeReference
    {
        _SWISSDECO_36_9 = Obnotec.DNCLib.EnumMachineType.SwissDECO36_9,
        _SWISSDECO_36_9G = global::TISIS.MachineBackend.Common.Enums.EnumMachineTemplates.SWISSDECO36_G
    }
}
