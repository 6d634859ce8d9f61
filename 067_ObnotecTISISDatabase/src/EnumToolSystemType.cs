namespace Obnotec.TISIS.Database
{
   public enum EnumToolSystemType
   {
    XYZ,
    /// <summary>
    /// The trailing comma after XYZB is allowed by C# and adds no member.
    /// </summary>
    XYZB,
   }
}
