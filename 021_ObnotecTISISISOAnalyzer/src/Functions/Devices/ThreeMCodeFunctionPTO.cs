/*
 * Interprets one PTO M-code call into a machine action for the current machine. Interprete
 * initializes the base with the PTO feature and reads optional indexed values. It then builds a
 * numeric key from Channel, Submachine and Order and looks it up in the activation block
 * dictionary, falling back to shorter keys whose stored block has Parameter nodes in the dropped
 * levels. A matched or built MCodeChannel is cloned, filled with this call's Submachine and Order,
 * wrapped in a GenericMCodeAction and appended to the shared ActionsCode list, advancing
 * SubBlockNumber. Problems are added to the result as exceptions rather than thrown.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    public partial class ThreeMCodeFunctionPTO : ThreeMCodeFunctionBase
    {
        public ThreeMCodeFunctionPTO() { }
        /// <summary>
        /// Always returns a list holding exactly one result. Every problem found along the way is
        /// added to that result's Exceptions and does not end the method.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Runs before anything else reads this instance's state, passing the PTO feature as an
            // int together with Machine, Phase and the activation flags.
            base.Init((int)eFeatureMachine.PTO, _InterpretationData, Machine, Phase, UseDynamicMCodeBlock, IsActivationCode);

            // The result is created and tagged with the interpretation phase first, because the
            // reads below query it by index.
            InterpreterResult interpreterResult = this.InitializeInterpreterResult();
            this.GetSetTagInterpretationPhase(interpreterResult);

            // Each optional identifier, when non-empty, names an index into the interpreted
            // result. The string found there is converted with ToInt and stored; an empty
            // identifier leaves the property unchanged.
            if (!string.IsNullOrEmpty(this.SubMachine_ID))
            {
                string strSubMachine = interpreterResult.GetInterpretedResultByIndex(this.SubMachine_ID);
                this.SubMachine = strSubMachine.ToInt();
            }

            if (!string.IsNullOrEmpty(this.Material_ID))
            {
                string strProfile_ID = interpreterResult.GetInterpretedResultByIndex(this.Material_ID);
                this.Material = strProfile_ID.ToInt();
            }

            if (!string.IsNullOrEmpty(this.Profile_ID))
            {
                string strProfile_ID = interpreterResult.GetInterpretedResultByIndex(this.Profile_ID);
                this.Profile = strProfile_ID.ToInt();
            }

            // The whole activation lookup is skipped when both Phase and Machine equal the dynamic
            // activation sequence values. In that case the result carries only its phase tag and
            // no action is added.
            if (!(Phase == this.ActivationSequenceDynamicPhase && Machine == this.ActivationSequenceDynamicMachine))
            {
                // Records the action list as it was before this call; the same call at the end
                // overwrites it with the list after any new action.
                interpreterResult.SetResults(_InterpretationData.MachinableData.ActionsCode.ToString());

                //Comprobamos si no es parámetro
                bool bIsValid = false;
                // bIsValid means the given values matched a key in an accepted way.
                // bMCodeChannelFound means that key holds a block for the current machine. The two
                // are combined after the lookup to choose between building a block, reporting a
                // missing block and emitting the action.
                bool bMCodeChannelFound = false;
                MCodeChannel MCodeChannelActivation = null;

                // Order 0 counts as given here. With Order 0 the exact key equals the
                // Channel+Submachine key, so the first lookup already covers it.
                if (this.Channel >= 1 && this.Submachine >= 1 && this.Order >= 0)
                {
                    // Key layout: Channel in units of 100000000, Submachine in units of 10000,
                    // Order in the low digits. For example, Channel 2, Submachine 3, Order 5 gives
                    // 200030005. The long casts matter from Channel 22 upward, where the product
                    // passes int's maximum.
                    long lValueBlockM = (long)this.Channel * 100000000 + (long)this.Submachine * 10000 + this.Order;
                    if (_InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines.ContainsKey(lValueBlockM))
                    {
                        MCodeChannelActivation =
                            _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine);

                        if (MCodeChannelActivation != null)
                        {
                            bMCodeChannelFound = true;
                        }

                        // An exact key is valid whether or not the current machine has a block
                        // under it; a missing block for this machine is reported later through
                        // bMCodeChannelFound.
                        bIsValid = true;
                    }
                    else
                    {
                        // With no exact key, the Order digits are dropped, so 200030005 becomes
                        // 200030000. This key is accepted only if the stored block's third node
                        // exists and is of Parameter type.
                        lValueBlockM = (long)this.Channel * 100000000 + (long)this.Submachine * 10000;
                        if (_InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines.ContainsKey(lValueBlockM))
                        {
                            MCodeChannelActivation =
                                _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                    .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine)
                                ?? _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM][0];
                            // The block for the current machine, or item [0] when there is none, is
                            // read to check the block shape. It is looked up again below to record
                            // whether the current machine has one.
                            if (MCodeChannelActivation.Channel.Next.Next != null)
                            {
                                if (MCodeChannelActivation.Channel.Next.Next.BlockType == eBlockMType.Parameter)
                                {
                                    bIsValid = true;
                                }
                            }

                            MCodeChannelActivation =
                                _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                    .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine);
                            if (MCodeChannelActivation != null)
                            {
                                bMCodeChannelFound = true;
                            }
                        }
                        else
                        {
                            // When neither longer key exists, the channel-only key is tried, for
                            // example 200000000. It is accepted only when both the second and
                            // third nodes of the stored block are Parameter, covering both dropped
                            // levels.
                            lValueBlockM = (long)this.Channel * 100000000;
                            if (_InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines.ContainsKey(lValueBlockM))
                            {
                                MCodeChannelActivation =
                                    _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                        .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine)
                                    ?? _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM][0];
                                if (MCodeChannelActivation.Channel.Next != null)
                                {
                                    if (MCodeChannelActivation.Channel.Next.BlockType == eBlockMType.Parameter)
                                    {
                                        if (MCodeChannelActivation.Channel.Next.Next != null)
                                        {
                                            if (MCodeChannelActivation.Channel.Next.Next.BlockType == eBlockMType.Parameter)
                                            {
                                                bIsValid = true;
                                            }
                                        }
                                    }
                                }

                                // As in the branch above, the shape check may have used another
                                // machine's block, so the lookup is repeated for the current
                                // machine alone.
                                MCodeChannelActivation =
                                    _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                        .FirstOrDefault(mCodeChannel =>
                                            mCodeChannel.Machine == _InterpretationData.CurrentMachine);
                                if (MCodeChannelActivation != null)
                                {
                                    bMCodeChannelFound = true;
                                }
                            }
                        }
                    }
                }
                else if (this.Channel >= 1 && this.Submachine >= 1)
                {
                    // Order is negative here, so only Channel and Submachine form the key, for
                    // example 200030000.
                    long lValueBlockM = (long)this.Channel * 100000000 + (long)this.Submachine * 10000;
                    if (_InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines.ContainsKey(lValueBlockM))
                    {
                        MCodeChannelActivation =
                            _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                .FirstOrDefault(mCodeChannel =>
                                    mCodeChannel.Machine == _InterpretationData.CurrentMachine);
                        if (MCodeChannelActivation != null)
                        {
                            // A block with a third node expects an Order this call lacks. The
                            // error is recorded, but the match still counts as valid and found, so
                            // the action is still emitted.
                            if (MCodeChannelActivation.Channel.Next.Next != null)
                            {
                                InterpreterException interpreterException =
                                    new InterpreterException(
                                        TISOAInterpreterSR.ERROR_PARAMETER_CHANNEL_SUBMACHINE_ORDER,
                                        null);
                                interpreterException.SetCodeElement(this.FunctionCodeElement);
                                interpreterResult.Exceptions.Add(interpreterException);
                            }
                            bMCodeChannelFound = true;
                        }
                        bIsValid = true;
                    }
                    else
                    {
                        // Channel-only fallback, accepted only when the stored block's second node
                        // is a Parameter.
                        lValueBlockM = (long)this.Channel * 100000000;
                        if (_InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines.ContainsKey(lValueBlockM))
                        {
                            MCodeChannelActivation =
                                _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                    .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine)
                                ?? _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM][0];
                            if (MCodeChannelActivation.Channel.Next != null)
                            {
                                if (MCodeChannelActivation.Channel.Next.BlockType == eBlockMType.Parameter)
                                {
                                    bIsValid = true;
                                }
                            }

                            MCodeChannelActivation =
                                _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                    .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine);
                            if (MCodeChannelActivation != null)
                            {
                                bMCodeChannelFound = true;
                            }
                        }
                    }
                }
                else if (this.Channel >= 1)
                {
                    // Submachine is below 1 here, so the key uses Channel alone and any Order is
                    // ignored.
                    long lValueBlockM = (long)this.Channel * 100000000;
                    if (_InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines.ContainsKey(lValueBlockM))
                    {
                        MCodeChannelActivation =
                            _InterpretationData.BlocksCodeControl.DictionaryOfActivationBlocksMachines[lValueBlockM]
                                .FirstOrDefault(mCodeChannel => mCodeChannel.Machine == _InterpretationData.CurrentMachine);
                        if (MCodeChannelActivation != null)
                        {
                            // A stored block with a second node expects more levels than this call
                            // gives. The error is recorded, and the action still proceeds.
                            if (MCodeChannelActivation.Channel.Next != null)
                            {
                                InterpreterException interpreterException =
                                    new InterpreterException(
                                        TISOAInterpreterSR.ERROR_PARAMETER_CHANNEL_SUBMACHINE_ORDER,
                                        null);
                                interpreterException.SetCodeElement(this.FunctionCodeElement);
                                interpreterResult.Exceptions.Add(interpreterException);
                            }
                            bMCodeChannelFound = true;
                        }
                        bIsValid = true;
                    }
                }

                // No key was accepted, which includes every Channel below 1. An error is recorded
                // and a block is built from this call's values for the current machine, so an
                // action is still emitted below.
                if (!bIsValid)
                {
                    InterpreterException interpreterException =
                        new InterpreterException(TISOAInterpreterSR.ERROR_PARAMETER_CHANNEL_SUBMACHINE_ORDER, null);
                    interpreterException.SetCodeElement(this.FunctionCodeElement);
                    interpreterResult.Exceptions.Add(interpreterException);

                    MCodeChannelActivation = new MCodeChannel();
                    MCodeChannelActivation.SetStateValue(_InterpretationData.CurrentMachine);
                    MCodeChannelActivation.SetMachineValue(_InterpretationData.CurrentMachine);
                    MCodeChannelActivation.Channel = new MCodeNode();
                    MCodeChannelActivation.Channel.Set(this.Channel);

                    if (this.Submachine >= 1)
                    {
                        MCodeChannelActivation.Channel.Next = new MCodeNode();
                        MCodeChannelActivation.Channel.Next.Set(this.Submachine);
                        // A third node is added only for Order 1 or more, unlike the key lookup,
                        // where Order 0 counts as given.
                        if (this.Order >= 1)
                        {
                            MCodeChannelActivation.Channel.Next.Next = new MCodeNode();
                            MCodeChannelActivation.Channel.Next.Next.Set(this.Order);
                        }
                    }
                }

                // A valid key with no block for the current machine yields only an error and no
                // action. Every other case reaches the else branch with a non-null block, either
                // matched or built.
                if (bIsValid && !bMCodeChannelFound)
                {
                    InterpreterException interpreterException =
                        new InterpreterException(
                            TISOAInterpreterSR.ERROR_ACTIVATION_BLOCKM_PARAM_BLOCK_SEQUENCE_NOT_FOUND,
                            null);
                    interpreterException.SetCodeElement(this.FunctionCodeElement);
                    interpreterResult.Exceptions.Add(interpreterException);
                }
                else
                {
                    // For a matched block, MCodeChannelActivation is the dictionary entry, so the
                    // activation flag is set there. The values for this call are then written
                    // through the clone.
                    MCodeChannelActivation.SetIsActivation(this.IsActivationCode);
                    MCodeChannel MCodeChannelTmp = (MCodeChannel)MCodeChannelActivation.Clone();
                    // This call's Submachine and Order are written into the clone's second and
                    // third nodes, so a block matched through a shorter key carries concrete
                    // values; Order 0 is not written.
                    if (this.Submachine >= 1)
                    {
                        MCodeChannelTmp.Channel.Next.Set(this.Submachine);
                        if (this.Order >= 1)
                        {
                            MCodeChannelTmp.Channel.Next.Next.Set(this.Order);
                        }
                    }

                    // The action is given this function, its Machine, the current SubBlockNumber
                    // and the prepared channel. Its ActionBlock is what gets stored.
                    GenericMCodeAction action = new GenericMCodeAction();
                    action.SetMachine(this.Machine);
                    action.SetFunc(this);
                    action.SetSubBlockNumber(this._InterpretationData.MachinableData.SubBlockNumber);
                    action.SetChannel(MCodeChannelTmp);

                    ActionBlock actionBlock = action.GetActionBlock();

                    // SubBlockNumber is incremented after being assigned to the action, so
                    // consecutive actions get consecutive numbers in the list shared through
                    // MachinableData.
                    _InterpretationData.MachinableData.SubBlockNumber++;
                    this._InterpretationData.MachinableData.ActionsCode.Add(actionBlock);
                }

                // Replaces the earlier snapshot with the list that now holds any new action.
                interpreterResult.SetResults(_InterpretationData.MachinableData.ActionsCode.ToString());
            }

            List<InterpreterResult> InterpreterResults = new List<InterpreterResult>();
            InterpreterResults.Add(interpreterResult);
            return InterpreterResults;
        }

        /// <summary>
        /// Returns a new object for each code element, initialized with that element through
        /// Inicializar before any Interprete call.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ThreeMCodeFunctionPTO threeMCodeFunctionPTO = new ThreeMCodeFunctionPTO();
            threeMCodeFunctionPTO.Inicializar(_FunctionCodeElement);
            return threeMCodeFunctionPTO;
        }
    }
}
