namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>Spindle word the analyzer's spindle functions attach to the action.</summary>
    public partial class SpindleFunction
    {
        /// <summary>Spindle word of the action (letter, speed and value).</summary>
        public object Parameter { get; set; }
    }

    /// <summary>Spindle word the analyzer's spindle functions attach to the action.</summary>
    public partial class GenericMCodeAction
    {
        /// <summary>Spindle word of the action (letter, speed and value).</summary>
        public object Parameter { get; set; }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>Values the PTO spindle-axis activation keeps on its spindle action.</summary>
    public partial class SpindleFunction
    {
        /// <summary>Index of the first spindle object of the action.</summary>
        public int SpindleObjectIndex { get; set; }

        /// <summary>State the spindle goes to.</summary>
        public object NextSpindleState { get; set; }

        /// <summary>Speed the spindle goes to.</summary>
        public double NextRpm { get; set; }

        /// <summary>Records the function that made the action (<see cref="MachineAction.Function"/>).</summary>
        public void SetFunctionSender(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Block holding the action alone (<see cref="MachineAction.GetActionBlock"/>).</summary>
        public ActionBlock CreateActionBlockWithSpindleFunctionXmlObjects()
        {
            return this.GetActionBlock();
        }
    }
}
