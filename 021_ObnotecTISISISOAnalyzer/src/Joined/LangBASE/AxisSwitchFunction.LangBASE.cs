// Targets not determined (throw NotSupportedException): EnumSynchronizationConstraint.ChannelAll, MachineDefinition.Id,
// AxisSwitchAction.EnumSwitchAction.Ready. Hidden constants (throw like the other constant readers): SwitchingAxesFunction.Resources.*.
namespace Singletons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    /// <summary>The result of the axis switch function (AxisSwitchFunction.cs), under the name the function gives it.</summary>
    internal class CNCShuttleAction : InterpreterResult
    {
    }

    /// <summary>
    /// Names under which the axis switch functions of the 2-channel Asia machine language (AxisSwitchFunction.cs,
    /// SwitchingAxesFunction.cs) reach the function, the channels, the switch action and its action block.
    /// </summary>
    internal static class AxisSwitchFunctionNames
    {
        extension(SimpleFunction _Function)
        {
            /// <summary>Binds the function to its code element (<see cref="SimpleFunction.SetFunctionCodeElement(CodeElement)"/>).</summary>
            internal void SetFunctionCodElement(CodeElement _CodeElement)
            {
                _Function.SetFunctionCodeElement(_CodeElement);
            }
        }

        extension(EnumSynchronizationConstraint)
        {
            /// <summary>Not synchronised with the other channels: <see cref="EnumSynchronizationConstraint.None"/>.</summary>
            internal static EnumSynchronizationConstraint Asynchronous { get { return EnumSynchronizationConstraint.None; } }

            internal static EnumSynchronizationConstraint ChannelAll { get { throw new NotSupportedException("EnumSynchronizationConstraint.ChannelAll: target not determined"); } }
        }

        extension(MachineDefinition _Machine)
        {
            internal int Id { get { throw new NotSupportedException("MachineDefinition.Id: target not determined"); } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Releases the channel's usable axis of the given axis index.</summary>
            internal void AwayAxis(int _AxisIndex)
            {
                foreach (EnumAxisDirection l_Direction in _Channel.UsableAxes.Where(a => a.Value.Item1 == _AxisIndex).Select(a => a.Key).ToList())
                {
                    _Channel.RemoveOneUsableAxis(l_Direction);
                }
            }
        }

        extension(InterpretationDataGeneral _InterpretationData)
        {
            /// <summary>Queues an axis switch (<see cref="InterpretationDataGeneral.AddAxisSwitchAction"/>).</summary>
            internal void PushActionBlock(AxisSwitchAction _AxisSwitchAction)
            {
                _InterpretationData.AddAxisSwitchAction(_AxisSwitchAction);
            }
        }

        extension(AxisSwitchAction _Action)
        {
            /// <summary>Sets the function that made the switch (<see cref="AxisSwitchAction.AddBlockInfo"/>).</summary>
            internal void SetFunctionCodeElement(IFunction _Function)
            {
                _Action.AddBlockInfo(_Function);
            }

            /// <summary>Sets the channel (path) of the switch (<see cref="AxisSwitchAction.AddChannel"/>).</summary>
            internal void SetInterpretationData(int _Channel)
            {
                _Action.AddChannel(_Channel);
            }

            /// <summary>Identifier of the data channel the switch belongs to.</summary>
            internal string SwitchDataChannelId
            {
                get { return AttachedValues.Get<string>(_Action, "SwitchDataChannelId"); }
                set { AttachedValues.Set(_Action, "SwitchDataChannelId", value); }
            }
        }

        extension(AxisSwitchAction.EnumSwitchAction)
        {
            internal static AxisSwitchAction.EnumSwitchAction Ready { get { throw new NotSupportedException("AxisSwitchAction.EnumSwitchAction.Ready: target not determined"); } }

            /// <summary>Switch turned off, the axes released: <see cref="AxisSwitchAction.EnumSwitchAction.Release"/>.</summary>
            internal static AxisSwitchAction.EnumSwitchAction SwitchOff { get { return AxisSwitchAction.EnumSwitchAction.Release; } }
        }

        extension(ActionBlock _Block)
        {
            /// <summary>Machine actions of the block (<see cref="ActionBlock.MachineActions"/>).</summary>
            internal IList<MachineAction> Actions
            {
                get { return _Block.MachineActions; }
                set { _Block.MachineActions = value; }
            }
        }
    }

    internal partial class SwitchingAxesFunction
    {
        /// <summary>
        /// The channels and axes the function switches (SwitchingAxesFunction.cs). They are hidden constants of the product,
        /// so like the other constant readers every read throws.
        /// </summary>
        private static class Resources
        {
            internal static int ChXZB { get { throw NotAvailable("ChXZB"); } }
            internal static int ChX { get { throw NotAvailable("ChX"); } }
            internal static string A_AXIS_NAME { get { throw NotAvailable("A_AXIS_NAME"); } }
            internal static string Z_AXIS_NAME { get { throw NotAvailable("Z_AXIS_NAME"); } }
            internal static int ChXZBAIndexAxis { get { throw NotAvailable("ChXZBAIndexAxis"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Constant Resources." + _Name + " is not available.");
            }
        }
    }
}
