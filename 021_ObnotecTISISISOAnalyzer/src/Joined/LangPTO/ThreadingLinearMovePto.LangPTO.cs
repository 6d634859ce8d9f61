// Parameter the PTO threading decoder (PtoLanguageBase.GAuxFunctionsAndThreadingMove.cs) stores on the move: read from the block or set as a value.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public partial class ThreadingLinearMovePto
    {
        public DecodedValue<double> ThreadingPerUnit { get; set; }
    }
}
