namespace Obnotec.TISIS.Database
{
   public enum EnumBAxisType 
   {
    /// <summary>
    /// None is explicitly zero, so it is the value of an unset or default B-axis type.
    /// </summary>
    None=0,
    Interpolate,
    Position,
    /// <summary>
    /// The B axis MachineBase reports unless a machine overrides BAxisType.
    /// </summary>
    Enum180
   }

}
