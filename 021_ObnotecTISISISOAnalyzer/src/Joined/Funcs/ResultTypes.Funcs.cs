using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>
    /// Adds action blocks to a result in order.
    /// </summary>
    public class ActionBlockQueue
    {
        private readonly IList<ActionBlock> m_ActionBlocks;

        public ActionBlockQueue(IList<ActionBlock> _ActionBlocks)
        {
            this.m_ActionBlocks = _ActionBlocks;
        }

        public void Enqueue(ActionBlock _ActionBlock)
        {
            this.m_ActionBlocks.Add(_ActionBlock);
        }
    }
}
