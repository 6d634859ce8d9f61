namespace Obnotec.TISIS.Database
{
   public enum EnumToolSystemType
   {
    XYZ,
    /// <summary>
    /// The trailing comma after XYZB is allowed by C# and adds no member.
    /// </summary>
    XYZB,
    /// <summary>
    /// Type of a new tool system until the machine sets one.
    /// </summary>
    Feed
   }
}
