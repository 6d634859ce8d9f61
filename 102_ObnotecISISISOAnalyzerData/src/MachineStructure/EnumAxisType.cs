namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// The first member, Linear, is the default value of a field of this type.
    /// </summary>
    public enum EnumAxisType
    {
        Linear,
        SpindleAxis,
        RotaryAxis,
        // Axis types the DECO and EvoDECO ISO machine plug-ins give their axes (group B).
        Swivel,
        ToolHolder,
        RotaryUpperAxisTool,
        // The resource graph's names: an axis that follows another one, and the rotary axis.
        Synchronized,
        Rotary = RotaryAxis
    }
}
