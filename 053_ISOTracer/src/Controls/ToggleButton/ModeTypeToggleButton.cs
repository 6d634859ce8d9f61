/*
 * A RadioToggleButton that also carries a mode type and a function name.
 */
using ISOTracer.Data.Modes;

namespace ISOTracer.Controls.ToggleButton
{
   public class ModeTypeToggleButton : RadioToggleButton
   {
      public EnumModeType Mode
      {
         get;
         set;
      }

      public string Function
      {
         get;
         set;
      }
   }
}
