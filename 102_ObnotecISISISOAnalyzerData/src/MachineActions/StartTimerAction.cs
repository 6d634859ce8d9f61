 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
 {
    /// <summary>
    /// Marker subclass; its type alone tells the timer start apart from other M-code actions.
    /// </summary>
    public class StartTimerAction : GenericMCodeAction
    {
       /// <summary>
       /// Constructor of the class
       /// </summary>
       public StartTimerAction()
          : base()
       {
       }
    }
 }
