 
 /*
  * Adds no members, so instances carry only AbsoluteTime and the MachineAction fields inherited
  * through ThreadingActionBase.
  */
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading
 {
    public partial class EnableThreadingBlockAction : ThreadingActionBase
    {
       public EnableThreadingBlockAction()
          : base()
       {
       }
    }
 }
