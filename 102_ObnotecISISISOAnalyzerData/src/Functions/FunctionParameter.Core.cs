namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    /// <summary>Flags the analyzer's function classes set on a parameter.</summary>
    public partial class FunctionParameter<T>
    {
        /// <summary>The parameter was not programmed but implied (an axis the block does not name).</summary>
        public bool Implicit { get; set; }

        /// <summary>The parameter holds a default, not a programmed value.</summary>
        public bool IsDefault { get; set; }
    }
}
