using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Threading
{
    /// <summary>How the real feed of an axis is computed when a threading cycle is timed.</summary>
    public enum EnumRealFeedRate
    {
        /// <summary>The axis moves on its own.</summary>
        Simple,

        /// <summary>The axis moves composed with the others (path feed).</summary>
        Composed
    }

    /// <summary>End of a timed threading (G-code), under the names it is written against.</summary>
    public partial class DisableThreading
    {
        /// <summary>Constants of the threading cycle time estimate (packed values, not part of the source).</summary>
        private static class Constants
        {
            internal static double Epsilon { get { throw Packed("Epsilon"); } }
            internal static int ThousandOneHundredTwentyEight { get { throw Packed("ThousandOneHundredTwentyEight"); } }
            internal static int OneHundredTwentyFive { get { throw Packed("OneHundredTwentyFive"); } }
            internal static double OneThousand { get { throw Packed("OneThousand"); } }
            internal static double IntervalSecond { get { throw Packed("IntervalSecond"); } }
            internal static double IntervalOfTime { get { throw Packed("IntervalOfTime"); } }

            private static NotSupportedException Packed(string _Name)
            {
                return new NotSupportedException("Packed value Constants." + _Name + " is not available.");
            }
        }
    }

    /// <summary>Names the threading functions use for members of the shared data types.</summary>
    internal static class ThreadingNames
    {
        extension(Axis _Axis)
        {
            /// <summary>How the real feed of the axis is computed: machine data the axis does not carry.</summary>
            internal EnumRealFeedRate RealFeedRateMode
            {
                get { throw new NotSupportedException("The real feed rate mode of axis " + _Axis.Name + " is not available."); }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Text the parameter was given with (<see cref="FunctionParameter.ParameterName"/>).</summary>
            internal string Parameter { get { return _Parameter.ParameterName; } }
        }

        extension(IAxisCoordinateValue _Value)
        {
            /// <summary>Program coordinate of the position (<see cref="IAxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double Coordinate { get { return _Value.ProgramCoordinate; } }
        }

        extension(Movement _Movement)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    /// <summary>Stand-in for the analyzer's resource strings (ISOAnalyzerRes.resx), which are not part of the source: every read throws NotSupportedException.</summary>
    internal static partial class ISOAnalyzerRes
    {
        internal static string ThreadingAtMillingChannelError
        {
            get { throw new NotSupportedException("Resource ThreadingAtMillingChannelError is not available."); }
        }

        internal static string NoMoveBeforeThreadingError
        {
            get { throw new NotSupportedException("Resource NoMoveBeforeThreadingError is not available."); }
        }

        internal static string WrongSegment
        {
            get { throw new NotSupportedException("Resource WrongSegment is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Positions of the axes at the end of a block.</summary>
    public class ChannelBlockPosition
    {
        /// <summary>Position of each axis.</summary>
        public Dictionary<Axis, double> Positions { get; } = new Dictionary<Axis, double>();

        /// <summary>Position of the axis, or null when the block does not give it.</summary>
        public double? GetAxisPosition(Axis _Axis)
        {
            double l_Position;
            return this.Positions.TryGetValue(_Axis, out l_Position) ? l_Position : null;
        }
    }

    /// <summary>Block of movements a channel is building (closed by the end of a timed threading).</summary>
    public class ChannelBlock
    {
        /// <summary>Movements of the block.</summary>
        public List<Movement> Movements { get; } = new List<Movement>();

        /// <summary>Program lines of the block.</summary>
        public List<int> Lines { get; } = new List<int>();

        /// <summary>Positions of the axes at the end of the block.</summary>
        public ChannelBlockPosition EndPosition { get; } = new ChannelBlockPosition();

        /// <summary>Duration of the block.</summary>
        public double Duration { get; set; }

        /// <summary>Number of the block.</summary>
        public int Number { get; set; }

        /// <summary>Spindle the block is machined with.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle Spindle { get; set; }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Block of movements the channel is building, or null.</summary>
        public ChannelBlock CurrentBlock { get; set; }

        /// <summary>Usable axes of the channel by direction (<see cref="UsableAxes"/>).</summary>
        public IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> AxesPosition
        {
            get { return this.UsableAxes; }
        }
    }

    /// <summary>Variable table of the program: the program's language and the variables it was last set up with.</summary>
    public class ProgramVariableTable
    {
        private readonly ProgramDefinition m_Program;

        internal ProgramVariableTable(ProgramDefinition _Program)
        {
            this.m_Program = _Program;
        }

        /// <summary>Language of the program (<see cref="ProgramDefinition.Language"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage Language
        {
            get { return this.m_Program.Language; }
        }

        /// <summary>Variables the table was last set up with.</summary>
        public VariableSettings Settings { get; private set; }

        /// <summary>Options the table was last set up with.</summary>
        public IsoAnalyzerConfig Options { get; private set; }

        /// <summary>Sets the table up with the program and machine variables.</summary>
        public void Initialize(VariableSettings _Settings, IsoAnalyzerConfig _Options)
        {
            this.Settings = _Settings;
            this.Options = _Options;
        }
    }

    public partial class InterpretationDataGeneral
    {
        /// <summary>Program being interpreted (<see cref="ProgramDefinition"/>).</summary>
        public ProgramDefinition Header
        {
            get { return this.ProgramDefinition; }
        }

        /// <summary>Start/end entry of a subprogram call in the results: not determined.</summary>
        public object CEL
        {
            get { throw new NotSupportedException("The target of InterpretationDataGeneral.CEL is not determined."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>Records the function on the result (<see cref="AddFunction(SimpleFunction)"/>).</summary>
        public void InterpretationResultsAppend(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            this.AddFunction(_Function);
        }

        /// <summary>Appends a start entry to the result: not determined.</summary>
        public void InterpretationResultsAppend(object _Entry)
        {
            throw new NotSupportedException("The target of InterpreterResult.InterpretationResultsAppend is not determined.");
        }

        /// <summary>Appends an end entry to the result: not determined.</summary>
        public void InterpretationResultsExtend(object _Entry)
        {
            throw new NotSupportedException("The target of InterpreterResult.InterpretationResultsExtend is not determined.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramDefinition
    {
        /// <summary>The program is ISO code (<see cref="IsIso"/>).</summary>
        public bool InterpretingISOCode
        {
            get { return this.IsIso; }
            set { this.IsIso = value; }
        }

        /// <summary>Subprograms of the program by number: channel and code of each start (<see cref="SubPrograms"/>).</summary>
        public Dictionary<int, List<Tuple<int, string>>> SubProgramStarts
        {
            get { return this.SubPrograms; }
        }

        /// <summary>Variable table of the program.</summary>
        public ProgramVariableTable VariableTable
        {
            get { return this.m_VariableTable ?? (this.m_VariableTable = new ProgramVariableTable(this)); }
        }

        private ProgramVariableTable m_VariableTable;
    }

    public partial class ProgramContext
    {
        /// <summary>The program run is ISO code.</summary>
        public bool InterpretingISOCode { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer
{
    public partial class SyntaxAnalyzer
    {
        /// <summary>Analyzer of a program of the machine, in the language of its variable table (<see cref="ProgramVariableTable.Language"/>).</summary>
        public SyntaxAnalyzer(MachineDefinition _Machine, ProgramVariableTable _VariableTable, IsoAnalyzerConfig _Config)
            : this(_Config, _VariableTable.Language, _Config)
        {
        }

        /// <summary>Functions of the blocks (<see cref="ParseBlocks"/>).</summary>
        public IEnumerable<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> Analyze(IEnumerable<Block> _Blocks, ProgramContext _ProgramContext)
        {
            return this.ParseBlocks(_Blocks, _ProgramContext);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall
{
    public partial class SubProgramCall
    {
        /// <summary>Name of the function, as the subprogram's actions are attributed to it.</summary>
        public string FunctionName
        {
            get { return this.GetType().Name; }
        }
    }

    /// <summary>Names the subprogram call uses for members of the shared data types.</summary>
    internal static class SubProgramCallNames
    {
        extension(ISOAnalyzerException _Exception)
        {
            /// <summary>Code element of the error (<see cref="ISOAnalyzerException.CodeElement"/>).</summary>
            internal CodeElement SourceCodeElement { get { return _Exception.CodeElement; } }
        }

        extension(CodeElement _CodeElement)
        {
            /// <summary>Program line of the element (the line of its block; 0 without block).</summary>
            internal int LineNumber { get { return _CodeElement != null && _CodeElement.Block != null ? _CodeElement.Block.Line : 0; } }
        }
    }
}
