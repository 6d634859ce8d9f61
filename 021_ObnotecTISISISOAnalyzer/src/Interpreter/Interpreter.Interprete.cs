/*
 * Interprete runs the given functions one at a time against this interpreter and collects their
 * InterpreterResults into one list, which it returns. Inside the loop it also adjusts chip-removal
 * alarm flags, stops at a forward jump, and can rewind the loop when a synchronized channel asks
 * for removal. After the loop it attaches end-of-program and machine-stop messages and lets each
 * function post-process its own result. It then groups the results, numbers every action block in
 * order from 50000, and copies all exceptions into Result and EstimatedTime.
 */
#region Using Directives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB;
using Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall;
using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Data;
#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    public partial class Interpreter
    {
        #region Public Methods.

        public IEnumerable<InterpreterResult> Interprete(IEnumerable<IInterpretableFunction> _Functions, ProgramContext _ProgramContext, VariableSettings _Variables)
        {
            // Set on every call from the context passed in, so the value from an earlier run does
            // not carry over.
            IsIDevice = _ProgramContext == ProgramContext.IDevice;

            // If no channel passes IsInterpreterChannel, FirstOrDefault yields a default pair and
            // this reference is null, so every later use of it is guarded.
            InterpretationDataChannel _ReferenceInterpretationDataChannel = this.m_InterpretationDataChannels.FirstOrDefault(IsInterpreterChannel).Value;
            List<InterpreterResult> _arrList = new List<InterpreterResult>();

            IInterpretableFunction _LastExecutedStatement = null;

            List<IInterpretableFunction> _ListOfFunctions = _Functions.ToList();
            // The reordering changes the list in place before the index-based loop runs, so the
            // loop, the line-number search and the IndexOf checks all work on the reordered
            // sequence.
            ReorderCompensationFunctions(_ListOfFunctions);

            // Starts empty and is only handed to ProcessResultGroups after all results are
            // collected.
            Dictionary<int, List<InterpreterResult>> _EquivalentTasksPerChannelInterpreterResult = new Dictionary<int, List<InterpreterResult>>();

            // This sum, 898888, is passed unchanged to every InsertAction call below.
            int _iActivationNumber_GroupedByChanel = 10000 + 888888;

            for (int _Index = 0; _Index < _ListOfFunctions.Count; _Index++)
            {
                IInterpretableFunction _ActiveStatement = _ListOfFunctions[_Index];

                // Time is added for every statement, including those later rejected or reported as
                // not identified.
                this.AddTime(_ActiveStatement.State.Statement);
                
                _LastExecutedStatement = _ActiveStatement;

                bool _Sync = false;

                // The reference channel's time is aligned with the virtual time when the
                // end-synchro function is reached; _Sync then triggers one extra AddTime after
                // interpretation.
                if (_ReferenceInterpretationDataChannel != null && _ActiveStatement == _ReferenceInterpretationDataChannel.EndSynchronoSFunction)
                {
                    _ReferenceInterpretationDataChannel.CurrentTime = this.VirtualTime;
                    _Sync = true;
                }

                // A removal function still set at the start of an iteration sends the statement to
                // the else branch. That happens when the field was left set by an earlier call, or
                // when a function set it and its interpretation then threw.
                if (this.m_SynchronizedChannelRemovalFunction == null)
                {
                    List<InterpreterResult> _lstInterpreterResult = null;

                    try
                    {
                        if (IsFunctionAllowed(_ReferenceInterpretationDataChannel, _ActiveStatement))
                        {
                            // The current state's statement may be chip-removal parameters. When
                            // it is, its alarm flag is prepared before the active statement runs.
                            if (this.State.StatementIs<ChipsRemovalParameters>())
                            {
                                ChipsRemovalParameters _ChipRemovalParameters = this.State.StatementAs<ChipsRemovalParameters>();

                                // Only statements that are not chip-removal functions and that run
                                // on the current chip-removal channel affect the alarms.
                                if (_ChipRemovalParameters != null && !(_ActiveStatement is ChipsRemovalBase) && _ActiveStatement.Channels.Any((int _Channel) => _Channel == this._ExecutionContext.CurrentChipsRemovalChannel))
                                {
                                    _ChipRemovalParameters.DoNotShowAlarms = (this._ExecutionContext.CurrentChipRemovalChannelWasActivated > 0);
                                }
                            }
                            // The state is read again after this call because interpreting the
                            // statement can change it.
                            _lstInterpreterResult = _ActiveStatement.Interprete(this).ToList();

                            if (this.State.StatementIs<ChipsRemovalParameters>())
                            {
                                ChipsRemovalParameters _ChipRemovalParameters = this.State.StatementAs<ChipsRemovalParameters>();

                                if (_ChipRemovalParameters != null && !(_ActiveStatement is ChipsRemovalBase) && _ActiveStatement.Channels.Any((int _Channel) => _Channel == this._ExecutionContext.CurrentChipsRemovalChannel))
                                {
                                    // After interpretation, alarms are also suppressed when this
                                    // is the last function in the list.
                                    _ChipRemovalParameters.DoNotShowAlarms = (this._ExecutionContext.CurrentChipRemovalChannelWasActivated > 0 || _ActiveStatement == _ListOfFunctions.Last());

                                    // Every result of this statement is passed to InsertAction
                                    // with the parameters and the fixed grouping number.
                                    foreach (var _Lesult in _lstInterpreterResult)
                                    {
                                        InsertAction(_ChipRemovalParameters, _Lesult, _iActivationNumber_GroupedByChanel);
                                    }
                                }
                            }


                            // _LastExecutedStatement is the active statement here. A jump whose
                            // target lies beyond RefTimeLineNumber records one
                            // JumpStatementIdentified result and stops the loop.
                            if (_LastExecutedStatement is JumpFunctionBase _JumpFunction && _JumpFunction.LineNumber > this._ExecutionContext.RefTimeLineNumber)
                            {
                                {
                                    var _InterpreterResult_Jump = new InterpreterResult();
                                    _InterpreterResult_Jump.Function = _ActiveStatement;
                                    _InterpreterResult_Jump.Exceptions.Add(new InterpreterException(MsgResources.JumpStatementIdentified, _ActiveStatement.ToBlock()));
                                    _arrList.Add(_InterpreterResult_Jump);
                                    this.m_SynchronizedChannelRemovalFunction = null;

                                    // The break leaves the loop before _lstInterpreterResult is
                                    // added, so the jump's own results are not kept, and no later
                                    // function is interpreted.
                                    break;
                                }


                            }

                            // If the synchronized channel has reached the end, stop removal
                            if (this.m_SynchronizedChannelRemovalFunction != null)
                            {
                                // When the removal function is an end-synchro function, the loop
                                // ends. As with the jump, this statement's results are not added.
                                if (m_SynchronizedChannelRemovalFunction is EndSynchroFunction)
                                {
                                    this.m_SynchronizedChannelRemovalFunction = null;

                                    break;
                                }
                                else
                                {
                                    // Line number of the function that requested the removal, used
                                    // as the position where interpretation resumes.
                                    int _LineNumber = this.m_SynchronizedChannelRemovalFunction.State.Statement.LineNumberAsInt.Get(0);

                                    int _StoppingPosition = _LineNumber;

                                    int _StartingPosition = 0;

                                    foreach (IInterpretableFunction _CurrentFunction in _ListOfFunctions)
                                    {
                                        if (_StoppingPosition <= _CurrentFunction.State.Statement.LineNumberAsInt.Get(0)) break;

                                        _StartingPosition++;
                                    }

                                    // If no function reaches the stopping line, the count equals
                                    // the list size and is clamped to the last index. The loop is
                                    // inside, so the list is never empty here.
                                    if (_StartingPosition >= _ListOfFunctions.Count())
                                    {
                                        _StartingPosition = _ListOfFunctions.Count() - 1;
                                    }

                                    _Index = _StartingPosition - 1;

                                    var _SubProgramCall = this.m_SynchronizedChannelRemovalFunction as SubProgramCall;

                                    // For an M98 subprogram call, the index moves one further, so
                                    // interpretation resumes after the function on the stopping
                                    // line instead of at it.
                                    if (_SubProgramCall != null && _SubProgramCall.SubProgramCallType == SubProgramCallTypes.M98)
                                    {
                                        _Index++;
                                    }

                                    this.m_SynchronizedChannelRemovalFunction = null;
                                }
                            }
                        }
                        else
                        {
                            // A statement that is not allowed is not interpreted. Its only result
                            // is a NoChannelIdentifiedForFunction exception.
                            var _Result = new InterpreterResult();
                            _Result.Function = _ActiveStatement;
                            _Result.Exceptions.Add(new InterpreterException(MsgResources.NoChannelIdentifiedForFunction, _ActiveStatement.ToBlock()));

                            List<InterpreterResult> _List = new List<InterpreterResult>();
                            _List.Add(_Result);

                            _lstInterpreterResult = _List;
                        }
                    }
                    catch (InterpreterException _InterpreterException)
                    {
                        // Only InterpreterException is caught; other exception types leave the
                        // method. A caught exception also skips the jump and removal checks for
                        // this statement.
                        var _Result = new InterpreterResult();
                        _Result.Function = _ActiveStatement;
                        _Result.Exceptions.Add(_InterpreterException);

                        List<InterpreterResult> _List = new List<InterpreterResult>();
                        _List.Add(_Result);

                        _lstInterpreterResult = _List;
                    }

                    // _Sync is only true when the reference channel is non-null, so this
                    // dereference follows that guarantee.
                    if (_Sync && _ReferenceInterpretationDataChannel.IDeviceActionNumber == null)
                    {
                        this.AddTime(this.Context.CurrentIntroducedAction);
                    }

                    if (_lstInterpreterResult != null)
                    {
                        // When any result applied synchro actions, the last earlier
                        // equivalent-task result that has a block segment gets its last Movement
                        // marked with the reference channel's execution direction.
                        if (_lstInterpreterResult.Any((_InterpreterResult) => _InterpreterResult.SynchroActionsApplied))
                        {
                            var _InterpreterResult_LastEquivalentTaskIsHt = _arrList.LastOrDefault(_EquivalentTask => _EquivalentTask.NumberOfEquivalentChannelTask != -1 && _EquivalentTask.BlocksSegment != null);
                            if (_InterpreterResult_LastEquivalentTaskIsHt != null)
                            {
                                var _ActionBlock_LastAction = _InterpreterResult_LastEquivalentTaskIsHt.Actions.LastOrDefault();

                                if (_ActionBlock_LastAction != null)
                                {
                                    var _Action_OperatingTime_LastAction = _ActionBlock_LastAction.Actions.LastOrDefault(_ActionItem => _ActionItem is Movement);

                                    if (_Action_OperatingTime_LastAction != null)
                                    {
                                        (_Action_OperatingTime_LastAction as Movement).IsIdeviceExecutionInfoForward = _ReferenceInterpretationDataChannel.ExecutionForward;
                                    }
                                }

                            }
                        }

                        // Results are appended in interpretation order; a rewind can append
                        // results for the same functions more than once.
                        _arrList.AddRange(_lstInterpreterResult);
                    }
                }

                else
                {
                    var _Result = new InterpreterResult();
                    _Result.Function = _ActiveStatement;
                    _Result.Exceptions.Add(new InterpreterException(MsgResources.StatementNotIdentifiedAsIDeviceCallFunction, _ActiveStatement.ToBlock()));
                    _arrList.Add(_Result);

                    var _KeyValuePair = this.m_InterpretationDataChannels.FirstOrDefault(_Channel => _Channel.Value.IsReferenceChannel);

                    InterpretationDataChannel _Interpretation = _KeyValuePair.Value;
                    _Interpretation.IsReferenceChannel = true;
                    _Interpretation.SynchroSFunction = null;
                }
            }

            // A missing-end warning is added for subprograms only. It applies when no end function
            // exists or the end's position lies beyond the first unterminated result. Both
            // positions are taken from the list of functions.
            var _InterpreterResult_NotEndedByM17 = _arrList.FirstOrDefault(_InterpreterResult_NotEndedavec_M17 => _InterpreterResult_NotEndedavec_M17.ProgramNotEndedByMachineM17);

            // In a subprogram, the warning is only added when an end function is missing or comes
            // after the unterminated result's function. The message carries that function's line
            // number as text.
            if (!_ProgramContext.IsThePrincipalProgram() && _InterpreterResult_NotEndedByM17 != null)
            {
                var _Function_ProgramEnd = _ListOfFunctions.FirstOrDefault(_Functions_ => _Functions_ is EndProgramFunction);

                if (_Function_ProgramEnd == null || _ListOfFunctions.IndexOf(_Function_ProgramEnd) > _ListOfFunctions.IndexOf(_InterpreterResult_NotEndedByM17.Function as IInterpretableFunction))
                {
                    InterpreterException _InterpreterException;

                    _InterpreterException = new InterpreterException(MsgResources.NoProgramEnd01, _InterpreterResult_NotEndedByM17.Function.LineNumberAsInt.Get(0).ToString(), null);

                    _InterpreterResult_NotEndedByM17.Function.AddMessage(_InterpreterException);
                }
            }

            var _InterpreterResult_ProgramEnd = _arrList.FirstOrDefault(_InterpreterResult => _InterpreterResult.EndOfTheProgramDetected);

            IInterpretableFunction _InterpreterResult_ProgramEnd_Function;
            // For the principal program with a non-empty list and no detected end, a missing-end
            // message goes on the last function.
            if (_ProgramContext.IsThePrincipalProgram() && _InterpreterResult_ProgramEnd == null && _ListOfFunctions.Count > 0)
            {
                _InterpreterResult_ProgramEnd_Function = _ListOfFunctions.FirstOrDefault(_Functions_ => _Functions_ is EndProgramFunction);

                if (_InterpreterResult_ProgramEnd_Function == null || _ListOfFunctions.Count() > _arrList.IndexOf(_InterpreterResult_ProgramEnd))
                {
                    InterpreterException _InterpreterException;

                    // NoProgramEnd03 is used when the program finishes with a
                    // GotoLastBlockFunction; otherwise NoProgramEnd02 is used.
                    if (_ListOfFunctions[_ListOfFunctions.Count() - 1] is GotoLastBlockFunction)
                    {
                        _InterpreterException = new InterpreterException(MsgResources.NoProgramEnd03, null);
                    }
                    else
                    {
                        _InterpreterException = new InterpreterException(MsgResources.NoProgramEnd02, null);
                    }

                    _ListOfFunctions.Last().AddMessage(_InterpreterException);
                }
            }

            var _InterpreterResult_ChipsRemoval = _arrList.FirstOrDefault(
                _InterpreterResult => _InterpreterResult.Actions.Any(
                    _Actions => _Actions.Actions.Any(_ActionBlock => _ActionBlock is ChipRemovalTransformedAction)));

            // In a subprogram, the first result that contains a chip-removal transformed action
            // has its last Movement marked with m_ForwardExecutionPriority.
            if (!_ProgramContext.IsThePrincipalProgram() && _InterpreterResult_ChipsRemoval != null)
            {
                // The movement is taken from the last action tree that contains a Movement, then
                // from that tree's last Movement; either step can yield null.
                var _Movement = _InterpreterResult_ChipsRemoval.Actions.LastOrDefault(_Actions => _Actions.Actions.Any(_ActionBlock => _ActionBlock is Movement))?.Actions.LastOrDefault(_ActionBlock_ => _ActionBlock_ is Movement) as Movement;

                if (_Movement != null)
                {
                    _Movement.IsExecutionInfoForward = this.m_ForwardExecutionPriority;
                }
            }

            // The end-of-program result is moved to the end of the list and becomes the last executed
            // statement. The reference channel is reset so that synchronisation does not carry
            // past the end.
            if (_InterpreterResult_ProgramEnd != null)
            {
                // Because the end result is moved to the end, the numbering loop below gives its
                // action blocks the highest numbers.
                _InterpreterResult_ProgramEnd.Function.AddMessage(new InterpreterException(MsgResources.ProgramInstructionEND, _InterpreterResult_ProgramEnd.Function.ToBlock()));
                _arrList.Remove(_InterpreterResult_ProgramEnd);
                _arrList.Add(_InterpreterResult_ProgramEnd);
                _LastExecutedStatement = (IInterpretableFunction)_InterpreterResult_ProgramEnd.Function;
                var _KeyValuePair = this.m_InterpretationDataChannels.FirstOrDefault(_Channel => _Channel.Value.IsReferenceChannel);

                InterpretationDataChannel _Interpretation = _KeyValuePair.Value;
                _Interpretation.IsReferenceChannel = true;
                _Interpretation.SynchroSFunction = null;
            }

            var _InterpreterResult_MachineStop = _arrList.FirstOrDefault(_Machine => _Machine.MachineStopDetected);

            // For a subprogram with a machine stop, the first RGO or RGRQ block-transfer functions
            // are found, one on channel S and one on any other channel.
            if (!_ProgramContext.IsThePrincipalProgram() && _InterpreterResult_MachineStop != null)
            {
                var _IInterpretableFunction_Stop_InReferenceChannel = _ListOfFunctions.FirstOrDefault(_Function => (_Function is BlockTransferPositionRGO || _Function is BlockTransferPositionRGO.LabeledSyntax || _Function is BlockTransferPositionRGRQ || _Function is BlockTransferPositionRGRQ.LabeledSyntax) && _Function.Channels.Any(_Channel => _Channel == (int)ChannelIdentifier.S));

                var _IInterpretableFunction_Stop_InSynchronizedChannel = _ListOfFunctions.FirstOrDefault(_Function => (_Function is BlockTransferPositionRGO || _Function is BlockTransferPositionRGO.LabeledSyntax || _Function is BlockTransferPositionRGRQ || _Function is BlockTransferPositionRGRQ.LabeledSyntax) && _Function.Channels.Any(_Channel => _Channel != (int)ChannelIdentifier.S));

                if (_IInterpretableFunction_Stop_InReferenceChannel != null || _IInterpretableFunction_Stop_InSynchronizedChannel != null)
                {
                    // At most one MachineStopCalled message is added. The synchronized-channel
                    // transfer is checked first, and the S-channel transfer only if that check
                    // fails; either must come after the stop in the list.
                    if (_IInterpretableFunction_Stop_InSynchronizedChannel != null && _ListOfFunctions.IndexOf(_IInterpretableFunction_Stop_InSynchronizedChannel) > _ListOfFunctions.IndexOf(_InterpreterResult_MachineStop.Function as IInterpretableFunction))
                    {
                        InterpreterException _InterpreterException = new InterpreterException(MsgResources.MachineStopCalled, _InterpreterResult_MachineStop.Function.ToShortBlock(), null);

                        _InterpreterResult_MachineStop.Function.AddMessage(_InterpreterException);
                    }
                    else
                    {
                        if (_IInterpretableFunction_Stop_InReferenceChannel != null && _ListOfFunctions.IndexOf(_IInterpretableFunction_Stop_InReferenceChannel) > _ListOfFunctions.IndexOf(_InterpreterResult_MachineStop.Function as IInterpretableFunction))
                        {
                            InterpreterException _InterpreterException = new InterpreterException(MsgResources.MachineStopCalled, _InterpreterResult_MachineStop.Function.ToShortBlock(), null);

                            _InterpreterResult_MachineStop.Function.AddMessage(_InterpreterException);
                        }
                    }
                }

            }

            // The loop walks a copy because the live list is handed to AddResult, so the walk
            // stays valid if AddResult changes that list.
            foreach (InterpreterResult _InterpreterResult in _arrList.ToList())
            {
                IInterpretableFunction _Function = _InterpreterResult.Function as IInterpretableFunction;

                try
                {
                    if (_Function != null)
                    {
                        _Function.AddResult(_InterpreterResult, _arrList);
                    }
                }
                catch (InterpreterException _InterpreterException)
                {
                    // A failure in AddResult is recorded on that result, and the remaining results
                    // are still processed.
                    _InterpreterResult.Exceptions.Add(_InterpreterException);
                }
            }

            // Grouping runs after every AddResult call, so it sees the post-processed results in
            // their final order.
            ProcessResultGroups(_arrList, _EquivalentTasksPerChannelInterpreterResult);

            // Action numbers are assigned in one sequence over all results, trees and blocks in
            // list order, starting at 50000.
            int _activation = 50000;

            foreach (InterpreterResult _InterpreterResult in _arrList)
            {
                foreach (var _InterpreterResult_Tree in _InterpreterResult.Actions)
                {
                    foreach (var _InterpreterResult_ActionBlock in _InterpreterResult_Tree.Actions)
                    {
                        // A threading block's referenced-channel movements are numbered before the
                        // block itself. For example, with two movements they get 50000 and 50001,
                        // the block gets 50002, and the next block gets 50003.
                        if (_InterpreterResult_ActionBlock is ThreadingBlockAction _ThreadingBlockAction)
                        {
                            foreach (Movement _Movement in _ThreadingBlockAction.ReferencedChannelMovements)
                            {
                                _Movement.ActionNumber = _activation;

                                _activation = _activation + 1;
                            }
                        }

                        _InterpreterResult_ActionBlock.ActionNumber = _activation;

                        _activation = _activation + 1;
                    }
                }
            }

            // All result exceptions, including the jump, channel and not-identified ones added
            // above, go to both Result and EstimatedTime.
            this.Result.AddRange(_arrList.SelectMany(_InterpreterResult => _InterpreterResult.Exceptions));

            this.EstimatedTime.AddRange(_arrList.SelectMany(_InterpreterResult => _InterpreterResult.Exceptions));

            // The same list that was numbered and grouped is returned, in its final order.
            return _arrList;
        }

        #endregion
    }
}
