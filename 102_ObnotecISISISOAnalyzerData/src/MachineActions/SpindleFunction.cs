 /*
  * Stores a spindle command as a machine action: the spindle, its state, its speed, the previous
  * speed and the polygoning settings, next to the timing and channel fields from MachineAction.
  * Each property only stores what its caller sets; nothing is checked or computed.
  */
 using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
   public partial class SpindleFunction : MachineAction
   {
      #region properties
      private Spindle mSpindle;
      public Spindle Spindle
      {
         get { return mSpindle; }
         set { mSpindle = value; }
      }
      private EnumSpindleState mSpindleState;
      public EnumSpindleState SpindleState
      {
         get { return mSpindleState; }
         set { mSpindleState = value; }
      }
      private double mSpeed;
      public double Speed
      {
         get { return mSpeed; }
         set { mSpeed = value; }
      }
      private double mLastSpeed;
      public double LastSpeed
      {
         get { return mLastSpeed; }
         set { mLastSpeed = value; }
      }
      private PolygoningParameters mPolygoningParameters;
      public PolygoningParameters PolygoningParameters
      {
         get { return mPolygoningParameters; }
         set { mPolygoningParameters = value; }
      }
     #endregion
      /// <summary>
      /// Sets nothing, so Spindle and PolygoningParameters start null and both speeds start at
      /// zero.
      /// </summary>
      public SpindleFunction()
      {
      }
   }
}
