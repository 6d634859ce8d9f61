using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    public partial class ParallelMachineActions
    {
        /// <summary>Code elements the parallel actions come from.</summary>
        public List<CodeElement> CodeElements { get; } = new List<CodeElement>();

        /// <summary>Block holding the parallel actions as its one action.</summary>
        public static implicit operator ActionBlock(ParallelMachineActions _Actions)
        {
            return new ActionBlock(_Actions);
        }
    }
}
