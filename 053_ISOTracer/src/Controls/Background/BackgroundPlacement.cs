/*
 * Holds a background type and a file path as two settable properties, with no checks on either.
 */
using ISOTracer.Data.Background;

namespace ISOTracer.Controls.Background
{
   public class BackgroundPlacement
   {
      #region Public attributes

      public EnumBackgroundType BackgroundType
      {
         get;
         set;
      }

      public string FilePath
      {
         get;
         set;
      }

      #endregion

   }
}
