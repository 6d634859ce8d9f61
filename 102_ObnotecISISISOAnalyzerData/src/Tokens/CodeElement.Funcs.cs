using System.Globalization;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    /// <summary>
    /// Code element built by the analyzer's functions for a function they call themselves (address and value).
    /// </summary>
    public partial class CodeElement
    {
        /// <summary>
        /// Code element with the given address (key) and value, in the given block.
        /// </summary>
        public CodeElement(string _Key, double _Value, Block _Block)
            : this()
        {
            this.Key.Value = _Key;
            this.Value.Value = _Value.ToString(CultureInfo.InvariantCulture);
            this.Block = _Block;
        }
    }
}
