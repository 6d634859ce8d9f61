namespace Obnotec.TISIS.CAM.Project
{
   /// <summary>
   /// Marks what happens to a project operation.
   /// </summary>
   public enum EnumOperationStatus
   {
      /// <summary>
      /// Zero is the default value of this enum.
      /// </summary>
      Active = 0,
      ToRemove = 1,
      ToEdit = 2,
      /// <summary>
      /// A new operation that has not been generated yet.
      /// </summary>
      NotGenerated = 3,
   }
}
