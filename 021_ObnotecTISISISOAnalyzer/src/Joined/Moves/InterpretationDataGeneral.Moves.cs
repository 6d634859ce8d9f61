using Obnotec.TISIS.ISOAnalyzer.Functions.Locking;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Values of the interpretation that the locking, move and mode functions read and InterpretationDataGeneral.cs does
    /// not declare: the command being interpreted and the machine/driver it runs for.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        /// <summary>The command being interpreted.</summary>
        public CommandData Command { get; set; } = new CommandData();

        /// <summary>Axis the current command is given.</summary>
        public string CommandAxis { get; set; }

        /// <summary>Code number of the function being interpreted.</summary>
        public int FunctionCodeId { get; set; }

        /// <summary>Kind of unlocking function being interpreted.</summary>
        public KnownFunctionKind FunctionKind { get; set; }

        /// <summary>Beacon (marker) value of the command.</summary>
        public int Baliza { get; set; }

        /// <summary>DNC localisation of the command (a <see cref="LocalizationDNC"/> value).</summary>
        public int DncLocalization { get; set; }

        /// <summary>Action type of the command.</summary>
        public object ActionType { get; set; }

        /// <summary>Driver (control) of the machine.</summary>
        public DriverType Driver { get; set; }

        /// <summary>Machine type.</summary>
        public MachineTypes MachineType { get; set; }

        /// <summary>CNC type.</summary>
        public CNCTypesISO CNCType { get; set; }

        /// <summary>Kind of parsing run.</summary>
        public TypesOfParsingEnum CurrentTypeOfParsing { get; set; }

        /// <summary>Execution mode.</summary>
        public ExecutionModeEnum ActiveExecutionMode { get; set; }

        /// <summary>Whether a G98/G99 cycle is active.</summary>
        public bool G98_G99_IsCycleActive { get; set; }

        /// <summary>Verbosity of the messages.</summary>
        public int Verbosity { get; set; }

        /// <summary>Number of action blocks created so far.</summary>
        public int ActionBlocksCreated { get; set; }

        /// <summary>Number of constant surface speed commands interpreted so far.</summary>
        public int ConstantSurfaceSpeedCount { get; set; }

        /// <summary>Whether the function being interpreted is already interpreted.</summary>
        public bool IsFunctionInterpreted { get; set; }

        /// <summary>Register of the spindle that is the time slave.</summary>
        public SpindleRegister TimeSlaveRegister { get; set; }

        /// <summary>Tool state.</summary>
        public ToolState Tool { get; set; } = new ToolState();
    }
}
