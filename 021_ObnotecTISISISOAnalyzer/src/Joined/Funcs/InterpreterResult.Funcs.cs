using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) write the result declared in
    /// InterpreterResult.cs, and the few values they keep on it that it does not declare.
    /// </summary>
    public partial class InterpreterResult
    {
        /// <summary>Sets the function that produced the result (<see cref="Function"/>).</summary>
        public void SetCurrentFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Function that produced the result (<see cref="Function"/>).</summary>
        public IFunction Result
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Function that produced the result (<see cref="Function"/>).</summary>
        public IFunction Code
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Sets the state before the function (<see cref="StartState"/>).</summary>
        public void SetCurrentAxisPositions(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Sets the state after the function (<see cref="EndState"/>).</summary>
        public void SetAxisPositions(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>State before the function (<see cref="StartState"/>).</summary>
        public InterpretationDataGeneral StartLocation
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary>State after the function (<see cref="EndState"/>).</summary>
        public InterpretationDataGeneral EndLocation
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary>Action blocks of the result (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> Operations
        {
            get { return this.ActionBlocks; }
        }

        /// <summary>Action blocks of the result (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> ArrangedResult
        {
            get { return this.ActionBlocks; }
        }

        /// <summary>Tokens of the function that produced the result.</summary>
        public List<Token> Tokens { get; set; }

        /// <summary>Takes the state before the function (<see cref="StartState"/>).</summary>
        public void CopyFromParameters(InterpretationDataGeneral _InterpretationData)
        {
            this.StartState = _InterpretationData.GenerateSnapshotState();
        }

        /// <summary>Takes the state after the function (<see cref="EndState"/>).</summary>
        public void UpdateParameters(InterpretationDataGeneral _InterpretationData)
        {
            this.EndState = _InterpretationData.GenerateSnapshotState();
        }

        /// <summary>Sets the state before the function (<see cref="StartState"/>).</summary>
        public void SetInitialMachineState(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Sets the state after the function (<see cref="EndState"/>).</summary>
        public void SetFinalMachineState(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>Queue onto which the functions put the result's action blocks (<see cref="ActionBlocks"/>).</summary>
        public ActionBlockQueue ActionQueue
        {
            get { return new ActionBlockQueue(this.ActionBlocks); }
        }

        /// <summary>Interpretation phase the result was produced in.</summary>
        public int InterpretationPhase { get; set; }

        /// <summary>Text of the action blocks produced so far.</summary>
        public string ResultsText { get; set; }

        /// <summary>Sets <see cref="ResultsText"/>.</summary>
        public void SetResults(string _Results)
        {
            this.ResultsText = _Results;
        }

        /// <summary>Interpreted values of the function's variable identifiers, by identifier.</summary>
        public Dictionary<string, string> InterpretedResults { get; } = new Dictionary<string, string>();

        /// <summary>Interpreted value of a variable identifier, or null.</summary>
        public string GetInterpretedResultByIndex(string _Identifier)
        {
            string value;
            return this.InterpretedResults.TryGetValue(_Identifier, out value) ? value : null;
        }

        /// <summary>Sets the program line where the function starts (<see cref="StartLine"/>).</summary>
        public void SetLine(int _Line)
        {
            this.StartLine = _Line;
        }

        /// <summary>Sets the program line where the function's configuration was recorded (<see cref="EndLine"/>).</summary>
        public void ActiveMachineConfiguration(int _Line)
        {
            this.EndLine = _Line;
        }

        /// <summary>Sets the program position before the function.</summary>
        public void WriteStartPosition(int _Position)
        {
            this.StartPosition = _Position;
        }

        /// <summary>Sets the program position after the function.</summary>
        public void WritePosition(int _Position)
        {
            this.EndPosition = _Position;
        }

        /// <summary>Axis registers of the channel before the function.</summary>
        public IDictionary<Axis, AxisRegister> ChannelAxisRegisters { get; set; }

        /// <summary>Axis registers of the channel after the function.</summary>
        public IDictionary<Axis, AxisRegister> EndChannelAxisRegisters { get; set; }

        /// <summary>Sets the state before the function (<see cref="StartState"/>).</summary>
        public void InterpreterInformation(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Sets the state after the function (<see cref="EndState"/>).</summary>
        public void InterpreterInformationAfter(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>State before the function (<see cref="StartState"/>).</summary>
        public InterpretationDataGeneral GeometryInterpretationData
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary>State after the function (<see cref="EndState"/>).</summary>
        public InterpretationDataGeneral FinalGeometryInterpretationData
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary>Sets the function that produced the result (<see cref="Function"/>).</summary>
        public void AddReferenceFunctionAndCodeElement(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Action blocks of the interpreted block when the function started.</summary>
        public IList<ActionBlock> InitialActionBlocks { get; set; }

        /// <summary>Keeps the action blocks of the interpreted block when the function starts (<see cref="InitialActionBlocks"/>).</summary>
        public void FillData(IList<ActionBlock> _ActionBlocks)
        {
            this.InitialActionBlocks = _ActionBlocks;
        }

        /// <summary>Adds the result's action blocks to the given list.</summary>
        public void TransferDataTo(IList<ActionBlock> _ActionBlocks)
        {
            foreach (ActionBlock actionBlock in this.ActionBlocks)
            {
                _ActionBlocks.Add(actionBlock);
            }
        }

        /// <summary>Number under which the function's slice starts.</summary>
        public int SliceFunction { get; set; }

        /// <summary>Number under which the function's slice ends.</summary>
        public int EndSliceFunction { get; set; }

        /// <summary>Sets <see cref="SliceFunction"/>.</summary>
        public void AddSliceFunction(int _Number)
        {
            this.SliceFunction = _Number;
        }

        /// <summary>Sets <see cref="EndSliceFunction"/>.</summary>
        public void AddEndSliceFunction(int _Number)
        {
            this.EndSliceFunction = _Number;
        }

        /// <summary>Channels with open expressions when the function was interpreted.</summary>
        public List<int> ChannelsWithOpenExpressions { get; } = new List<int>();

        /// <summary>Adds channels with open expressions.</summary>
        public void AddChannelsWithOpenExpressions(IEnumerable<int> _Channels)
        {
            this.ChannelsWithOpenExpressions.AddRange(_Channels);
        }

        /// <summary>Adds the channels with open expressions not yet listed.</summary>
        public void MergePartialInterpretationData(IEnumerable<int> _Channels)
        {
            foreach (int channel in _Channels)
            {
                if (!this.ChannelsWithOpenExpressions.Contains(channel))
                {
                    this.ChannelsWithOpenExpressions.Add(channel);
                }
            }
        }

        /// <summary>Program line where the function starts (<see cref="StartLine"/>).</summary>
        public int StartLineNumber
        {
            get { return this.StartLine; }
            set { this.StartLine = value; }
        }

        /// <summary>Program line where the function ends (<see cref="EndLine"/>).</summary>
        public int EndLineNumber
        {
            get { return this.EndLine; }
            set { this.EndLine = value; }
        }

        /// <summary>Code elements not interpreted when the function ran.</summary>
        public List<CodeElement> NotInterpreted { get; set; }

        /// <summary>Sets <see cref="NotInterpreted"/>.</summary>
        public void AddNotInterpreted(List<CodeElement> _Codes)
        {
            this.NotInterpreted = _Codes;
        }

        /// <summary>Sets <see cref="NotInterpreted"/>.</summary>
        public void UpdateNotInterpreted(List<CodeElement> _Codes)
        {
            this.NotInterpreted = _Codes;
        }

        /// <summary>Sets the channel of the result (<see cref="ChannelIndex"/>).</summary>
        public void SetChannelNumber(int _Channel)
        {
            this.ChannelIndex = _Channel;
        }

        /// <summary>Sets the channel of the result (<see cref="ChannelIndex"/>).</summary>
        public void SetInterpretationDataChannelNumber(int _Channel)
        {
            this.ChannelIndex = _Channel;
        }

        /// <summary>Takes the state before the function (<see cref="StartState"/>).</summary>
        public void InitializeBasicParameters(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Takes the state after the function (<see cref="EndState"/>).</summary>
        public void InitializingFinalParameters(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>Function interpreted next when the function started.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction InitialFunction { get; set; }

        /// <summary>Function interpreted next when the function ended.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction FinalFunction { get; set; }

        /// <summary>Channel states when the function started.</summary>
        public Dictionary<int, InterpretationDataChannel> BeginDataGetter { get; set; }

        /// <summary>Channel states when the function ended.</summary>
        public Dictionary<int, InterpretationDataChannel> EndDataGetter { get; set; }

        /// <summary>Warnings raised when the function started (<see cref="Warnings"/>).</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException> BeginExceptions
        {
            get { return this.Warnings; }
        }

        /// <summary>Token being interpreted when the function started.</summary>
        public Token OriginalToken { get; set; }

        /// <summary>Token being interpreted when the function ended.</summary>
        public Token FinalToken { get; set; }

        /// <summary>Function that produced the result (<see cref="Function"/>).</summary>
        public IFunction CallingFunction
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Sets the state before the function (<see cref="StartState"/>).</summary>
        public void Add(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>
        /// Merges other results into this one: their action blocks and exceptions, and the start and end states they hold.
        /// </summary>
        public void AddRange(IEnumerable<InterpreterResult> _Results)
        {
            foreach (InterpreterResult result in _Results)
            {
                foreach (ActionBlock actionBlock in result.ActionBlocks)
                {
                    this.ActionBlocks.Add(actionBlock);
                }

                this.Errors.AddRange(result.Errors);
                this.Warnings.AddRange(result.Warnings);
                if (result.StartState != null)
                {
                    this.StartState = result.StartState;
                }

                if (result.EndState != null)
                {
                    this.EndState = result.EndState;
                }
            }
        }
    }
}
