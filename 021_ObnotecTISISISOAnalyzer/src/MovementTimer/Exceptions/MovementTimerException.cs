/*
 * Exception for movement-timer errors; it passes its message to ISOAnalyzerException.
 */
namespace Obnotec.TISIS.ISOAnalyzer.MovementTimer.Exceptions
{
    public class MovementTimerException : Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException
    {
        public MovementTimerException(string _Message)
            : base(_Message)
        {
        }
    }
}
