using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    /// <summary>
    /// Base of the mirror and rocker lock/unlock functions (MirrorLocking, MirrorUnlocking, RockerLocking, RockerUnlocking).
    /// The language fills the two axes of the pair (FirstParameter = leading axis, SecondParameter = following axis, each
    /// written as address and index, e.g. "X1"); interpreting it adds the lock to the channel's LockElements (locking) or
    /// takes it out again (unlocking) and lets the subclass emit the machine actions for the pair.
    /// </summary>
    public abstract partial class LockingFunctionBase : SimpleFunction
    {
        /// <summary>Message key of the error raised when one of the two axes is not an axis of the channel.</summary>
        public const string LockingAxisNotFound = nameof(LockingAxisNotFound);

        /// <summary>Name of the leading axis of the pair.</summary>
        public string FirstParameter { get; set; }

        /// <summary>Name of the following axis of the pair.</summary>
        public string SecondParameter { get; set; }

        /// <summary>Whether the lock also produces the axis-group action (set by the subclasses from the settings).</summary>
        public bool IsGroupLocking { get; set; }

        /// <summary>The operation code of the function (its code element).</summary>
        public CodeElement OperationCode
        {
            get { return this.CodeElement; }
        }

        /// <summary>True for the locking functions, false for the unlocking ones.</summary>
        protected virtual bool IsLocking
        {
            get { return true; }
        }

        /// <summary>True when the following axis mirrors the leading one (mirror locking), false for a rocker.</summary>
        protected virtual bool IsMirror
        {
            get { return false; }
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult result = new InterpreterResult();
            result.Function = this;
            result.StartState = _InterpretationData.GenerateSnapshotState();

            InterpretationDataChannel channel = _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel];
            Tuple<int, Axis> leader = channel.SearchChannelAxis(LeadingAxisName);
            Tuple<int, Axis> follower = channel.SearchChannelAxis(FollowingAxisName);

            if (leader == null || follower == null)
            {
                result.Errors.Add(new InterpreterException(LockingAxisNotFound, new object[] { LeadingAxisName, FollowingAxisName }) { CodeElement = this.CodeElement });
            }
            else
            {
                LockElement lockElement = channel.LockElements.FirstOrDefault(l => l.LeaderAxis == leader.Item2 && l.FollowerAxis == follower.Item2);
                if (IsLocking)
                {
                    if (lockElement == null)
                    {
                        lockElement = new LockElement();
                        lockElement.LeaderAxis = leader.Item2;
                        lockElement.FollowerAxis = follower.Item2;
                        lockElement.MirrorMode = IsMirror;
                        AxisRegister leaderRegister = channel.AxisRegisters[leader.Item2];
                        AxisRegister followerRegister = channel.AxisRegisters[follower.Item2];
                        lockElement.LeaderStartPosition = leaderRegister.Value.MachineCoordinate;
                        lockElement.FollowerStartMachinePosition = followerRegister.Value.MachineCoordinate;
                        lockElement.FollowerStartProgramPosition = followerRegister.Value.ProgramCoordinate;
                        if (this.CodeElement != null && this.CodeElement.Block != null)
                            lockElement.FunctionLine = this.CodeElement.Block.Line;
                        channel.LockElements.Add(lockElement);
                    }
                }
                else
                {
                    if (lockElement == null)
                    {
                        lockElement = new LockElement();
                        lockElement.LeaderAxis = leader.Item2;
                        lockElement.FollowerAxis = follower.Item2;
                        lockElement.MirrorMode = IsMirror;
                    }
                    channel.LockElements.Remove(lockElement);
                }

                GenerateMachineAction(_InterpretationData, result, lockElement);
            }

            result.EndState = _InterpretationData.GenerateSnapshotState();
            List<InterpreterResult> results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>Adds the machine actions of the lock or unlock to the result.</summary>
        protected abstract void GenerateMachineAction(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, LockElement _LockElement);

        /// <summary>Adds the lock/unlock action of the two axes.</summary>
        protected void GenerateMachineActionAxes(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, LockElement _LockElement)
        {
            AxesLocking action = new AxesLocking();
            action.Function = this;
            action.LockElement = _LockElement;
            action.Locking = IsLocking;
            action.SynchronizedCode = false;
            action.ChannelNumber = _InterpretationData.ActiveChannel;
            _Result.ActionBlocks.Add(new ActionBlock(action));
        }

        /// <summary>Adds the lock/unlock action for the axis group (the pair moved as one synchronized group), when group locking is on.</summary>
        protected void GenerateMachineActionAxesGroup(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, LockElement _LockElement)
        {
            if (!IsGroupLocking)
                return;
            AxesLocking action = new AxesLocking();
            action.Function = this;
            action.LockElement = _LockElement;
            action.Locking = IsLocking;
            action.SynchronizedCode = true;
            action.ChannelNumber = _InterpretationData.ActiveChannel;
            _Result.ActionBlocks.Add(new ActionBlock(action));
        }
    }
}
