using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the functions (axis switching, spindle, tool, macros) read and write the
    /// interpretation state, joined to what InterpretationDataGeneral declares.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        /// <summary>
        /// Whether the simulated machine takes the axis switch now: the partner channel has already recorded
        /// its half of the switch in this step (<see cref="SecondFunctionForAxisSwitching"/>).
        /// </summary>
        public bool IsEmbeddedSimulator(AxisSwitchAction _AxisSwitchAction)
        {
            return this.SecondFunctionForAxisSwitching(_AxisSwitchAction);
        }

        /// <summary>Origin shift of channel 1 after an axis switch (<see cref="CallAxisForSwitchingSynchronizedChannel1.CalculateShiftingValueChannel1"/>).</summary>
        public void SetAxisShiftingValueCh1(InterpreterResult _Result, FunctionParameter<int> _AxisZ)
        {
            CallAxisForSwitchingSynchronizedChannel1.CalculateShiftingValueChannel1(this, _Result, _AxisZ);
        }

        /// <summary>Origin shift of channel 2 after an axis switch (<see cref="CallAxisForSwitchingSynchronizedChannel2.CalculateShiftingValueChannel2"/>).</summary>
        public void SetAxisShiftingValueCh2(InterpreterResult _Result, FunctionParameter<int> _AxisZ, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block _Block)
        {
            CallAxisForSwitchingSynchronizedChannel2.CalculateShiftingValueChannel2(this, _Result, _AxisZ, _Block);
        }

        /// <summary>Origin shift of channel 3 after an axis switch (<see cref="CallAxisForSwitchingSynchronizedChannel3.CalculateShiftingValueChannel3"/>).</summary>
        public void SetAxisShiftingValueCh3(InterpreterResult _Result, FunctionParameter<int> _AxisZ)
        {
            CallAxisForSwitchingSynchronizedChannel3.CalculateShiftingValueChannel3(this, _Result, _AxisZ);
        }

        /// <summary>Dependences of the interpretation (axis names the switching functions depend on).</summary>
        public List<string> Dependances { get; } = new List<string>();

        /// <summary>Machine the interpretation runs for (<see cref="MachineDefinition"/>), as the messages report it.</summary>
        public MachineDefinition GetMachineData()
        {
            return this.MachineDefinition;
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Usable axis whose key (direction) is the given one (<see cref="SearchChannelAxis(EnumAxisDirection)"/>).</summary>
        public Tuple<int, Axis> GetAxisWithKey(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Removes the usable axis whose key (direction) is the given one (<see cref="RemoveOneUsableAxis"/>).</summary>
        public void RemoveAxisWithKey(EnumAxisDirection _Direction)
        {
            this.RemoveOneUsableAxis(_Direction);
        }
    }
}
