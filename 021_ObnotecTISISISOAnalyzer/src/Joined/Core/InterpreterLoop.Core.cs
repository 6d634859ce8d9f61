using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>Flags the interpreter's loop (Interpreter.Interprete.cs) reads on a result.</summary>
    public partial class InterpreterResult
    {
        /// <summary>The function applied synchronisation actions.</summary>
        public bool SynchroActionsApplied { get; set; }

        /// <summary>Number of the equivalent channel task the result belongs to; -1 when none.</summary>
        public int NumberOfEquivalentChannelTask { get; set; } = -1;

        /// <summary>Segment of blocks the result belongs to, when it is part of one.</summary>
        public object BlocksSegment { get; set; }

        /// <summary>A subprogram ended without the machine's M17.</summary>
        public bool ProgramNotEndedByMachineM17 { get; set; }

        /// <summary>The function ends the program.</summary>
        public bool EndOfTheProgramDetected { get; set; }

        /// <summary>The function stops the machine.</summary>
        public bool MachineStopDetected { get; set; }

        /// <summary>Action blocks of the result (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> Actions
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary>Program line of the result's function.</summary>
        public int Line
        {
            get { return this.Function != null && this.Function.Block != null ? this.Function.Block.Line : 0; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Synchronisation state of a channel that the interpreter's loop (Interpreter.Interprete.cs) reads.</summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>Clock of the channel, in seconds (aligned with the interpreter's virtual time at the end of a synchronisation).</summary>
        public double CurrentTime { get; set; }

        /// <summary>Number of the IDevice action the channel waits on, if any.</summary>
        public int? IDeviceActionNumber { get; set; }

        /// <summary>Forward-execution flag for the channel's synchronised movements.</summary>
        public bool ExecutionForward { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>Context of a program run as an IDevice call.</summary>
        public static readonly ProgramContext IDevice = new ProgramContext();

        /// <summary>The program is a subprogram (called), not the principal program.</summary>
        public bool IsSubProgram { get; set; }

        /// <summary>True for the principal program, false for a subprogram.</summary>
        public bool IsThePrincipalProgram()
        {
            return !this.IsSubProgram;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Function that ends the program (M30/M02); the interpreter checks a program for one.</summary>
    public abstract class EndProgramFunction : SimpleFunction
    {
    }

    /// <summary>Function that jumps to the last block of the program.</summary>
    public abstract class GotoLastBlockFunction : SimpleFunction
    {
    }

    /// <summary>Block transfer to position with RGO.</summary>
    public abstract class BlockTransferPositionRGO : SimpleFunction
    {
        /// <summary>The same transfer written with a label.</summary>
        public abstract class LabeledSyntax : SimpleFunction
        {
        }
    }

    /// <summary>Block transfer to position with RGRQ.</summary>
    public abstract class BlockTransferPositionRGRQ : SimpleFunction
    {
        /// <summary>The same transfer written with a label.</summary>
        public abstract class LabeledSyntax : SimpleFunction
        {
        }
    }

    /// <summary>Channels of the program by letter.</summary>
    public enum ChannelIdentifier
    {
        /// <summary>The S (synchronisation) channel.</summary>
        S = 0,
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval
{
    /// <summary>Machine action produced by transforming a chip-removal cycle.</summary>
    public class ChipRemovalTransformedAction : MachineAction
    {
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall
{
    /// <summary>How a subprogram is called.</summary>
    public enum SubProgramCallTypes
    {
        /// <summary>Call with M98.</summary>
        M98,
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall
{
    public partial class SubProgramCall
    {
        /// <summary>How the subprogram is called.</summary>
        public SubProgramCallTypes SubProgramCallType { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB
{
    public abstract partial class JumpFunctionBase
    {
        /// <summary>Program line the jump leads to (line of <see cref="NextFunction"/>; 0 while unresolved).</summary>
        public int LineNumber
        {
            get { return this.NextFunction != null && this.NextFunction.Block != null ? this.NextFunction.Block.Line : 0; }
        }
    }
}
