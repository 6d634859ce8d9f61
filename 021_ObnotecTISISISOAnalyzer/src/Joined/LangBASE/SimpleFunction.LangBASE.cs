using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>The disabled blocks the base language's M-code treatment (ISOLanguageBase.MCodeTreatment.cs) hands a function it builds.</summary>
    public abstract partial class SimpleFunction
    {
        private List<Block> m_DisabledBlocks;

        /// <summary>Blocks disabled for the function's block.</summary>
        public List<Block> DisabledBlocks
        {
            get
            {
                if (this.m_DisabledBlocks == null)
                {
                    this.m_DisabledBlocks = new List<Block>();
                }
                return this.m_DisabledBlocks;
            }
        }

        /// <summary>Adds the blocks to <see cref="DisabledBlocks"/>.</summary>
        public void AddDisabledBlocks(IEnumerable<Block> _Blocks)
        {
            this.DisabledBlocks.AddRange(_Blocks);
        }
    }
}
