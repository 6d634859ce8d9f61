/*
 * Holds three plain settings for a position calculation (a number, a geometry-modification flag
 * and a rotary axis usual name), with no logic of its own.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {

   public class PositionCalculator {    
      private int pNumber;
      private bool pModifyGeometry;
      private string pRotaryAxisUsualName;

      public PositionCalculator() {
         this.pNumber = 0;
         this.pModifyGeometry = false;
         // Starts as an empty string rather than null, so RotaryAxisUsualName is non-null until a
         // caller assigns null.
         this.pRotaryAxisUsualName = "";
      }

      public int Number {
         get { return (pNumber); }
         set { this.pNumber = value; }
      }

      public bool ModifyGeometry {
         get { return (pModifyGeometry); }
         set { this.pModifyGeometry = value; }
      }
      
      public string RotaryAxisUsualName {
         get { return pRotaryAxisUsualName; }
         set { pRotaryAxisUsualName = value; }
      }
   }   
   
}
