namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>
    /// How the analyzer's functions put a machine action into an action block.
    /// </summary>
    public partial class MachineAction
    {
        /// <summary>Sets the function that made the action (<see cref="Function"/>).</summary>
        public void AddSource(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Action block holding this action.</summary>
        public ActionBlock GetActionBlock()
        {
            return new ActionBlock(this);
        }

        /// <summary>Action block holding this action.</summary>
        public ActionBlock ToActionBlock()
        {
            return new ActionBlock(this);
        }
    }
}
