using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The exporter and the function classes name the code elements of a block (Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block) by another name than it declares.
    /// </summary>
    internal static class BlockNames
    {
        extension(Block _Block)
        {
            /// <summary><see cref="CodeElements"/> under the name the functions use.</summary>
            internal List<CodeElement> Elements
            {
                get { return _Block.CodeElements; }
                set { _Block.CodeElements = value; }
            }
        }
    }
}
