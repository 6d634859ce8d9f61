namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    // The main program's document analyzer tells this error apart:
    // the calculation was stopped at the machine definition's stopper (StopCalculationData).
    /// <summary>The calculation was stopped by the virtual stopper of the machine definition.</summary>
    public class StopCalculationException : InterpreterException
    {
        public StopCalculationException(string _Message, object[] _Values = null)
            : base(_Message, _Values)
        {
        }
    }
}
