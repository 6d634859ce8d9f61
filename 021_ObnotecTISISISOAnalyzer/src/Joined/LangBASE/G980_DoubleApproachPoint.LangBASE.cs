namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>The number of the program block the cycle stands in (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction.Block"/>), which the PTO G980 decoder (PtoLanguageBase.DecodeG980PTOFunction.cs) links the decoded elements to.</summary>
    public partial class G980_DoubleApproachPoint
    {
        public int BlockNumber
        {
            get { return this.Block != null ? this.Block.Line : 0; }
        }
    }
}
