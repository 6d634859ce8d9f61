 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
 {
    /// <summary>
    /// Marker subclass; its type alone tells the timer stop apart from the start.
    /// </summary>
    public class StopTimerAction : GenericMCodeAction
    {
       /// <summary>
       /// Constructor of the class
       /// </summary>
       public StopTimerAction()
          : base()
       {
       }
    }
 }
