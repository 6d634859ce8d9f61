 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
 {
    /// <summary>
    /// Carries only the base timing data; the type itself marks a pause.
    /// </summary>
    public partial class MachinePause : MachineAction
    {
       /// <summary>
       /// Constructor of the class
       /// </summary>
       public MachinePause()
          : base()
       {
       }
    }
 }
