namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// None comes last and is therefore not the default value of this enum.
    /// </summary>
    public enum EnumAxisRepresentationType
    {
        Linear,
        Spindle,
        Turret,
        BAxis,
        None,
        // Axis representations the DECO ISO machine plug-ins give their axes (group B).
        RotaryAxis,
        DirectAxis,
        Normal,
        C,
        // Representation types as the SwissDECO PTO machines name them.
        Draw,
        Service,
        Standard,
        Polar,
        X,
        Z,
        Classic1,
        Classic2,
        // Representations as the EvoDECO PTO machines name them (035 linear axes, 091 and 084 rotary axes).
        Client,
        Circular,
        SimpleRotation
    }
}
