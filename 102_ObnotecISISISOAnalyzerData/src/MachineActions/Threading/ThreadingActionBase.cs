 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading
 {
    /// <summary>
    /// Shared base for threading actions, adding the absolute time when the enable threading block
    /// is called.
    /// </summary>
    public class ThreadingActionBase : MachineAction
    {
       /// <summary>
       /// Defines the absolute time when the enable threading block is called 
       /// </summary>
       private double mAbsoluteTime;
       /// <summary>
       /// Gets or sets the absolute time when the enable threading block is called 
       /// </summary>
       public double AbsoluteTime
       {
          get { return mAbsoluteTime; }
          set { mAbsoluteTime = value; }
       }

    }
 }
