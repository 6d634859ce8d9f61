namespace Obnotec.TISIS.Database
{
   public enum EnumPostProcessor
   {
    /// <summary>
    /// No explicit values are given, so the order here fixes the stored numbers.
    /// </summary>
    IsoOutput,
    PtoOutput
   }

}
