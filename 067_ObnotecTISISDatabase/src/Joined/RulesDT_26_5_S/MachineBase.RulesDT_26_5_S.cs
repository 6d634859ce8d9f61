// Throwing members (target not determined): MachineBase.IRNumber
using System;

namespace Obnotec.TISIS.Database
{
    public abstract partial class MachineBase
    {
        /// <summary>
        /// The machine's IR number, with which DT_26_5_SArticleRules asks Helper.CGetIRName for an
        /// article's IR name. Nothing in the source holds it.
        /// </summary>
        public int IRNumber => throw new NotSupportedException("IRNumber: target not determined");
    }
}
