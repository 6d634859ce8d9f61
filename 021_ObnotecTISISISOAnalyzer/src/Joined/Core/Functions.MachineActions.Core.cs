using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public abstract partial class SimpleFunction
    {
        /// <summary>Sets the function up from its code element (<see cref="InitFunction"/>).</summary>
        public void RawSetupThis(CodeElement _CodeElement)
        {
            this.InitFunction(_CodeElement);
        }

        /// <summary>Sets the function up from its code element (<see cref="InitFunction"/>).</summary>
        public void ConfigureCodeElement(CodeElement _CodeElement)
        {
            this.InitFunction(_CodeElement);
        }

        /// <summary>Sets the function up from its code element (<see cref="InitFunction"/>).</summary>
        public void SetTokenData(CodeElement _CodeElement)
        {
            this.InitFunction(_CodeElement);
        }

        /// <summary>Sets the function up from its code element (<see cref="InitFunction"/>).</summary>
        public void SetSource(CodeElement _CodeElement)
        {
            this.InitFunction(_CodeElement);
        }
    }

    /// <summary>Names the function classes use on machine actions.</summary>
    public static class MachineActionNames
    {
        extension(ActionBlock _Block)
        {
            /// <summary>Pauses of the block.</summary>
            public List<MachinePause> MachinePauses
            {
                get { return _Block.MachineActions.OfType<MachinePause>().ToList(); }
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Position of the action in the order of execution (<see cref="MachineAction.Position"/>).</summary>
            public int ActionIndex
            {
                get { return _Action.Position; }
                set { _Action.Position = value; }
            }
        }

        extension(MachinePause _Pause)
        {
            /// <summary>Sets the duration of the pause (<see cref="MachineAction.Duration"/>).</summary>
            public void SetDurationPause(double _Duration)
            {
                _Pause.Duration = _Duration;
            }

            /// <summary>Sets the position of the pause in the order of execution (<see cref="MachineAction.Position"/>).</summary>
            public void SetRowIndex(int _Index)
            {
                _Pause.Position = _Index;
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    public abstract partial class ToolCompensationFunctionBase
    {
        /// <summary>Setting: a non-zero value adapts the feed while radius compensation is on.</summary>
        public static int ToolCompensationFeedrateAdaptation { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    public abstract partial class SetSpindleRotationSpeed
    {
        /// <summary>Speed parameter of the function (<see cref="Speed"/>).</summary>
        public FunctionParameter<double> RotationSpeedParameter
        {
            get { return this.Speed; }
        }
    }
}
