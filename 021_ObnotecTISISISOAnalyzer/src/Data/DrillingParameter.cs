namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Settings of a drilling cycle that a channel keeps from one cycle call to the next.
    /// </summary>
    public partial class DrillingParameter : FunctionData
    {
        public override object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
