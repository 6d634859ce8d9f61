namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataChannel
    {
        /// <summary><see cref="Feed"/> under the name G700_PP reads as the default of its F word.</summary>
        public double Feedrate
        {
            get { return this.Feed; }
        }
    }
}
