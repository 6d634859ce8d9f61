using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the interpreter, the analyzer and the functions read the channel state
    /// declared in InterpretationDataChannel.cs, and the few values they keep on the channel that
    /// it does not declare.
    /// </summary>
    public partial class InterpretationDataChannel
    {
        #region Variable stores

        /// <summary>Common variables of the channel (<see cref="ChannelVariables"/>).</summary>
        public IDictionary<int, VariableValue> CounterVariables
        {
            get { return this.ChannelVariables; }
            set { this.ChannelVariables = value; }
        }

        /// <summary>Variables 1 to 33 of the channel (<see cref="ChannelVariables1To33"/>).</summary>
        public IDictionary<int, VariableValue> TmgVariables
        {
            get { return this.ChannelVariables1To33; }
            set { this.ChannelVariables1To33 = value; }
        }

        /// <summary>
        /// Indexed variables of the channel, by index and then by number, as the analyzer loads
        /// them from the part.
        /// </summary>
        public IDictionary<int, IDictionary<int, VariableValue>> ChannelIndexedVariables { get; set; }

        /// <summary>
        /// Variables shared by all channels, as the analyzer loads them at the start of a run.
        /// </summary>
        public IDictionary<int, VariableValue> CommonVariables { get; set; }

        /// <summary>Stores a user variable (<see cref="SetUserVariableValue"/>).</summary>
        public void SetUserVariable(VariableValue _VariableValue)
        {
            this.SetUserVariableValue(_VariableValue);
        }

        /// <summary>Stores a common variable of the channel (<see cref="SetGlobalOneChannelVariableValue"/>).</summary>
        public void SetCounterVariable(VariableValue _VariableValue)
        {
            this.SetGlobalOneChannelVariableValue(_VariableValue);
        }

        /// <summary>
        /// Stores a variable 1 to 33 of the channel under its number and, when set, its second
        /// number.
        /// </summary>
        public void SetTmgVariable(VariableValue _VariableValue)
        {
            this.ChannelVariables1To33[_VariableValue.Key] = _VariableValue;
            if (_VariableValue.GlobalNumber > 0)
            {
                this.ChannelVariables1To33[_VariableValue.GlobalNumber] = _VariableValue;
            }
            this.SetIsCommunable(_VariableValue.Key, _VariableValue);
            this.SetIsCommunable(_VariableValue.GlobalNumber, _VariableValue);
        }

        /// <summary>Reads a user variable through the snapshots (<see cref="GetRecursiveUserVariableValue"/>).</summary>
        public VariableValue GetUserVariable(int _Key, InterpretationDataChannel _Data = null)
        {
            return this.GetRecursiveUserVariableValue(_Key, _Data);
        }

        /// <summary>Reads a common variable of the channel through the snapshots (<see cref="GetRecursiveChannelVariableValue"/>).</summary>
        public VariableValue GetCounterVariable(int _Key, InterpretationDataChannel _Data = null)
        {
            return this.GetRecursiveChannelVariableValue(_Key, _Data);
        }

        /// <summary>Reads a variable 1 to 33 through the snapshots (<see cref="GetRecursiveChannelVariableValue1To33"/>).</summary>
        public VariableValue GetTmgVariable(int _Key, InterpretationDataChannel _Data = null)
        {
            return this.GetRecursiveChannelVariableValue1To33(_Key, _Data);
        }

        /// <summary>Reads a local variable through the snapshots (<see cref="GetRecursiveLocalVariableValue"/>).</summary>
        public VariableValue GetSequenceVariable(int _Key, InterpretationDataChannel _Data = null)
        {
            return this.GetRecursiveLocalVariableValue(_Key, _Data);
        }

        /// <summary>
        /// The channel's variables, read by number (<see cref="Get"/>).
        /// </summary>
        public InterpretationDataChannel GetDatabase()
        {
            return this;
        }

        /// <summary>
        /// Reads a common variable of the channel through the snapshots.
        /// </summary>
        public VariableValue Get(int _Number)
        {
            return this.GetRecursiveChannelVariableValue(_Number);
        }

        #endregion

        #region Usable axes

        /// <summary>Adds a usable axis (<see cref="AddOneUsableAxis"/>).</summary>
        public void AddUsableAxis(Axis _Axis)
        {
            this.AddOneUsableAxis(_Axis);
        }

        /// <summary>Adds a usable axis (<see cref="AddOneUsableAxis"/>).</summary>
        public void AddAxis(Axis _Axis)
        {
            this.AddOneUsableAxis(_Axis);
        }

        /// <summary>Removes the usable axis of the given name, if there is one.</summary>
        public void RemoveAxis(string _Name)
        {
            Tuple<int, Axis> l_Axis = this.GetAxis(_Name);
            if (l_Axis != null)
            {
                this.RemoveOneUsableAxis(l_Axis.Item2.Direction);
            }
        }

        /// <summary>Usable axis of the given name (<see cref="SearchChannelAxis(string)"/>).</summary>
        public Tuple<int, Axis> GetUsableAxis(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Usable axis of the given direction (<see cref="SearchChannelAxis(EnumAxisDirection)"/>).</summary>
        public Tuple<int, Axis> GetUsableAxis(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Usable axis of the given direction (<see cref="SearchChannelAxis(EnumAxisDirection)"/>).</summary>
        public Tuple<int, Axis> GetAxisByDirection(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Usable axis whose name or usual name is the given one, or null.</summary>
        public Tuple<int, Axis> GetAxis(string _Name)
        {
            Tuple<int, Axis> l_Axis = this.UsableAxes.Select(_Kvp => _Kvp.Value).FirstOrDefault(_Value => _Value.Item2.Name == _Name);
            return l_Axis ?? this.SearchChannelAxis(_Name);
        }

        /// <summary>Usable axis whose machine name (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineElementBase.Name"/>) is the given one, or null.</summary>
        public Tuple<int, Axis> GetAxisByMachineName(string _MachineName)
        {
            return this.UsableAxes.Select(_Kvp => _Kvp.Value).FirstOrDefault(_Value => _Value.Item2.Name == _MachineName);
        }

        #endregion

        #region Modes

        /// <summary>Interpretation of the channel is suspended (<see cref="IsInterpretationSuspended"/>).</summary>
        public bool IsSuspended
        {
            get { return this.IsInterpretationSuspended; }
            set { this.IsInterpretationSuspended = value; }
        }

        /// <summary>Active tool radius compensation (<see cref="ToolCompensation"/>).</summary>
        public EnumToolCompensation ToolCompensationType
        {
            get { return this.ToolCompensation; }
            set { this.ToolCompensation = value; }
        }

        /// <summary>
        /// Tool radius compensation is applied to the moves being interpreted; functions switch it
        /// off while they generate moves of their own.
        /// </summary>
        public bool IsToolCompensationActive { get; set; }

        /// <summary>Active tool of the channel (<see cref="ActiveToolNumber"/>).</summary>
        public ActiveToolValue ActiveTool
        {
            get { return this.ActiveToolNumber; }
            set { this.ActiveToolNumber = value; }
        }

        /// <summary>
        /// Mode of the program being interpreted on the channel.
        /// </summary>
        public int ProgramMode { get; set; }

        /// <summary>
        /// The paths of the program are not analysed on this channel.
        /// </summary>
        public bool IgnorePaths { get; set; }

        /// <summary>
        /// Sequence (N) number last reached on the channel.
        /// </summary>
        public int CurrentSequence { get; set; }

        /// <summary>
        /// A threading block is being built on the channel (<see cref="ThreadingActive"/>).
        /// </summary>
        public bool UseThreadingBlock
        {
            get { return this.ThreadingActive; }
            set { this.ThreadingActive = value; }
        }

        /// <summary>
        /// Tool radius compensation cancellations (G40) of the block being interpreted that no
        /// move has followed yet.
        /// </summary>
        public List<Functions.IInterpretableFunction> GeneratedCompensationRemovalFunctions { get; private set; } = new List<Functions.IInterpretableFunction>();

        /// <summary>
        /// Keeps the given cancellations as the channel's pending ones, replacing earlier ones.
        /// </summary>
        public void SetGeneratedCompensationRemovalFunctions(IEnumerable<Functions.IInterpretableFunction> _Functions)
        {
            this.GeneratedCompensationRemovalFunctions = new List<Functions.IInterpretableFunction>(_Functions);
        }

        /// <summary>
        /// Angle of the turret head in position on the channel, in degrees.
        /// </summary>
        public int TurretHeadIndex { get; set; }

        /// <summary>
        /// Interpreter running the channel, which keeps the functions that resume interpretation.
        /// </summary>
        public IInterpreter Interpreter { get; set; }

        #endregion
    }
}
