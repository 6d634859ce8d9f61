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
      // States the CAM documents (027) and the compare program (008) map one to one onto the
      // editor's read-only zone states.
      NONE = 4,
      ENABLED = 5,
      DISABLED = 6,
      OPEN = 7,
      CLOSED = 8,
      NEEDS_VALIDATION = 9,
   }
}
