namespace Obnotec.TISIS.Database
{
   public enum EnumBAxisType 
   {
    /// <summary>
    /// None is explicitly zero, so it is the value of an unset or default B-axis type.
    /// </summary>
    None=0,
    Interpolate,
    Position
   }

}
