using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>Names under which the analyzer's functions fill an action block.</summary>
    public partial class ActionBlock
    {
        /// <summary>Actions of the block (<see cref="MachineActions"/>).</summary>
        public IList<MachineAction> BlockActions
        {
            get { return this.MachineActions; }
            set { this.MachineActions = value; }
        }

        /// <summary>Adds actions to the block (<see cref="MachineActions"/>).</summary>
        public void AddMachineActions(IEnumerable<MachineAction> _Actions)
        {
            foreach (MachineAction l_Action in _Actions)
            {
                this.MachineActions.Add(l_Action);
            }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>Channel blocks the analyzer's threading end closes into the action block.</summary>
    public partial class ActionBlock
    {
        /// <summary>Channel blocks closed into the action block.</summary>
        public List<object> Blocks { get; } = new List<object>();
    }

    /// <summary>Origin of a machine action: the code element and function it is attributed to.</summary>
    public class MachineActionOrigin
    {
        /// <summary>Code element the action is attributed to.</summary>
        public Tokens.CodeElement CodeElement { get; set; }

        /// <summary>Name of the function the action is attributed to.</summary>
        public string Function { get; set; }
    }

    public partial class MachineAction
    {
        /// <summary>Origin the action is attributed to.</summary>
        public MachineActionOrigin Origin { get; } = new MachineActionOrigin();
    }
}
