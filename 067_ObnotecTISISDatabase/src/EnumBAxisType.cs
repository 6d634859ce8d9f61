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
    Enum180,
    // The B-axis type of the SwissDECO 36 10TB, as it names it.
    Swiss
   }

}
