namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Continuous is zero and so is the default when no value is set.
    /// </summary>
    public enum EnumAxisValueType
    {
        Continuous,
        Discrete,
        // Axis value type a DECO ISO machine plug-in gives its axes (group B).
        AbsoluteValues,
        // An angular value, as a SwissDECO PTO machine names its C axis value type.
        Angular
    }
}
