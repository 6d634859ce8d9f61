using System;
using System.Diagnostics;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Area of the machine memory a value is read from.</summary>
    public enum MachineMemoryArea
    {
        /// <summary>The data (#) variables.</summary>
        DataVariables,
    }

    /// <summary>Memory of the machine as the functions read it: the variables of the interpretation.</summary>
    public class MachineMemory
    {
        private readonly InterpretationDataGeneral m_Data;

        public MachineMemory(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>
        /// Value of a variable. A variable that is not set throws an <see cref="InterpreterException"/> unless
        /// <paramref name="_SuppressException"/> is set; then its value is 0.
        /// </summary>
        public double GetMemoryValue(int _Number, MachineMemoryArea _Area, bool _AllowUnAssigned, bool _SuppressException)
        {
            if (!this.m_Data.VariableExists(_Number) && !_SuppressException)
            {
                throw new InterpreterException(InterpreterException.VariableNotExists, new object[] { _Number });
            }

            return this.m_Data.GetVariableValue(_Number, 0, _AllowUnAssigned);
        }
    }

    /// <summary>Machine memories of the interpretation, one per memory source (channel); all read the variables of the interpretation.</summary>
    public class MachineMemories
    {
        private readonly InterpretationDataGeneral m_Data;

        public MachineMemories(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        public MachineMemory this[int _Source]
        {
            get { return new MachineMemory(this.m_Data); }
        }
    }

    /// <summary>The interpreter as the functions reach it from the interpretation data: its memories and its evaluation of operations.</summary>
    public class InterpreterProcessInterpreter
    {
        private readonly InterpretationDataGeneral m_Data;

        public InterpreterProcessInterpreter(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        public MachineMemories MachinesMemories
        {
            get { return new MachineMemories(this.m_Data); }
        }

        /// <summary>Value of an operation (<see cref="InterpretationDataGeneral.EvaluateExpression"/>).</summary>
        public double ExecuteOperation(InterpretationDataGeneral _InterpretationData, string _Operation)
        {
            return _InterpretationData.EvaluateExpression(_Operation);
        }
    }

    /// <summary>Process running the interpretation.</summary>
    public class InterpreterProcess
    {
        public InterpreterProcess(InterpretationDataGeneral _Data)
        {
            this.Interpreter = new InterpreterProcessInterpreter(_Data);
        }

        public InterpreterProcessInterpreter Interpreter { get; private set; }
    }

    /// <summary>Kind of piece a channel works on (piece 6 alone or mounted on piece 5).</summary>
    public enum EnumInterpretationIsPiece
    {
        /// <summary>No particular piece.</summary>
        None,
        PIECE_IS6,
        PIECE_IS6ON5,
    }

    /// <summary>Axes of the piece set-up of a channel.</summary>
    public class MachineSetup
    {
        /// <summary>Axis that positions the piece.</summary>
        public Axis PiecePositionSystemAxis { get; set; }

        /// <summary>Axis that rotates the piece.</summary>
        public Axis PieceRotationSystemAxis { get; set; }
    }

    public partial class InterpretationDataGeneral
    {
        /// <summary>Process running the interpretation.</summary>
        public InterpreterProcess InterpreterProcess
        {
            get { return new InterpreterProcess(this); }
        }

        /// <summary>Memory the variables are read from: the channel being interpreted.</summary>
        public int MemorySource
        {
            get { return this.ActiveChannel; }
        }

        /// <summary>Code element being processed.</summary>
        public CodeElement CurrentProcessingCodeElement { get; set; }

        /// <summary>Records the state reached when a function is done on its result (<see cref="GenerateSnapshotState"/>).</summary>
        public void ApplyCoordinateSystemOnInterpretationFunctionDone(InterpreterResult _Result)
        {
            _Result.EndState = this.GenerateSnapshotState();
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Kind of piece the channel works on.</summary>
        public EnumInterpretationIsPiece IsPiece { get; set; }

        /// <summary>Piece set-up of the channel.</summary>
        public MachineSetup MachineSetup { get; set; } = new MachineSetup();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>Channel whose coordinate system applies when the interpretation resumes.</summary>
        public int ResumeCoordinateSystemChannel { get; set; }

        /// <summary>Records the channel whose coordinate system applies when the interpretation resumes.</summary>
        public void ApplyCoordinateSystemOnResumeInterpretationData(int _Channel)
        {
            this.ResumeCoordinateSystemChannel = _Channel;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>Error raised when an item (a variable) the function needs is not found.</summary>
    public class InterpreterItemNotFoundException : InterpreterException
    {
        public InterpreterItemNotFoundException(string _FunctionName, Block _Block, object[] _Values)
            : base(_FunctionName, _Block, _Values)
        {
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.EventLogger
{
    /// <summary>Event log of the analyzer: writes the exceptions it is given to the trace listeners.</summary>
    public static class ISOAnalyzerEventLogger
    {
        public static void Save(Exception _Exception)
        {
            Trace.WriteLine(string.Format("[{0}] {1}", _Exception.GetType().Name, _Exception));
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Names the functions use on the data model's values.</summary>
    public static class DataModelNames
    {
        extension(Tuple<int, Axis> _ChannelAxis)
        {
            /// <summary>Axis of a (channel, axis) pair.</summary>
            public Axis ToAxis()
            {
                return _ChannelAxis.Item2;
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation)
        {
            /// <summary>No tool compensation (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation.None"/>).</summary>
            public static Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation NONE
            {
                get { return Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation.None; }
            }
        }
    }
}
