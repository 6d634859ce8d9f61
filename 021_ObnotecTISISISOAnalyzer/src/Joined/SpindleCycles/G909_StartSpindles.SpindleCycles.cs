// Members G909_StartSpindles calls that exist nowhere. The machine view, the reference channel, the spindles of
// its structure with the mode their registers hold, the spindle numbers, the CSS mode flag and the mill machine
// switch are written from the interpretation data they name.
// GetSpindleCode reads a variable as the sibling G913 does with the same arguments (number, default, two flags).
// Members no caller or sibling explains: SetSpindleSpeed (both forms), CheckChangeToolLevelingPlane,
// EmitMachineInstruction (the speed call and the instruction both use _WorkPieceToolInclination, which no M code
// helper reads).
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using MachineSpindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G909_StartSpindles
    {
        /// <summary>Inclination between work piece and tool the speed call and the emitted instruction use.</summary>
        private double? _WorkPieceToolInclination;

        /// <summary>Spindle code operation mode the speed call uses.</summary>
        private int _iSpindleCodeOpMode;

        /// <summary>True on a milling machine (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.IsMillingMachine"/>).</summary>
        private bool IsMillMachine
        {
            get { return InterpretationDataGeneral.Machine.IsMillingMachine; }
        }

        /// <summary>The machine as the spindle start sees it.</summary>
        private StartSpindlesMachine Machine
        {
            get { return new StartSpindlesMachine(this); }
        }

        /// <summary>Value of the variable that holds the code, or the default (the variable read G913 makes with the same
        /// arguments, <see cref="InterpretationDataGeneral.GetVariableValue"/>).</summary>
        private double GetSpindleCode(StartSpindlesMachine _Machine, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return _Machine.Data.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        private void SetSpindleSpeed(int _SpindleNumber, int _SpindleCode)
        {
            throw new NotSupportedException("SetSpindleSpeed: target not determined");
        }

        private void SetSpindleSpeed(int _SpindleNumber, int _SpindleCode, int _Value, double? _Speed)
        {
            throw new NotSupportedException("SetSpindleSpeed: target not determined");
        }

        private void CheckChangeToolLevelingPlane()
        {
            throw new NotSupportedException("CheckChangeToolLevelingPlane: target not determined");
        }

        /// <summary>Kinds of machine structure elements and the modes of its spindles.</summary>
        private static class MachineStructure
        {
            internal enum Element
            {
                Spindle
            }

            internal static class SpindleMode
            {
                /// <summary>Turning continuously: speed mode (<see cref="EnumSpindleMode.Speed"/>).</summary>
                internal static EnumSpindleMode Rotating
                {
                    get { return EnumSpindleMode.Speed; }
                }
            }
        }

        /// <summary>A spindle of the machine structure with the mode its register asks for.</summary>
        private sealed class Spindle
        {
            internal Spindle(string _Name, EnumSpindleMode _DesiredModeOfOperation)
            {
                this.Name = _Name;
                this.DesiredModeOfOperation = _DesiredModeOfOperation;
            }

            internal string Name { get; private set; }

            /// <summary>Mode of the spindle's register; a spindle with no register is in position mode.</summary>
            internal EnumSpindleMode DesiredModeOfOperation { get; private set; }
        }

        /// <summary>Flags kept on a channel.</summary>
        private static class OMachine
        {
            internal enum ObjectFlags
            {
                CSSMode
            }
        }

        /// <summary>A channel of the interpretation with the structure elements of its machine channel.</summary>
        private sealed class StartSpindlesChannel
        {
            internal StartSpindlesChannel(InterpretationDataChannel _Channel, IDictionary<string, MachineSpindle> _Spindles)
            {
                this.Channel = _Channel;
                this.RefStructureElements = _Spindles;
            }

            internal InterpretationDataChannel Channel { get; private set; }

            /// <summary>Spindles of the machine channel, by name.</summary>
            internal IDictionary<string, MachineSpindle> RefStructureElements { get; private set; }
        }

        private sealed class StartSpindlesMachine
        {
            private readonly G909_StartSpindles m_Function;

            internal StartSpindlesMachine(G909_StartSpindles _Function)
            {
                this.m_Function = _Function;
            }

            internal InterpretationDataGeneral Data
            {
                get { return this.m_Function.InterpretationDataGeneral; }
            }

            /// <summary>The machine structure.</summary>
            internal StartSpindlesMachine Machine
            {
                get { return this; }
            }

            /// <summary>The channel marked as reference channel, else the active channel.</summary>
            internal StartSpindlesChannel ReferenceChannel
            {
                get
                {
                    InterpretationDataChannel l_Channel = this.Data.InterpretionDataChannels.Values.FirstOrDefault(_Channel => _Channel.IsReferenceChannel) ?? this.Data.InterpretionDataChannels[this.Data.ActiveChannel];
                    return new StartSpindlesChannel(l_Channel, this.Data.Machine.Channels[l_Channel.Channel].Spindles);
                }
            }

            /// <summary>State of the structure's spindles: their registers.</summary>
            internal Dictionary<MachineSpindle, SpindleRegister> StructurePositions
            {
                get { return this.Data.SpindleRegisters; }
            }

            /// <summary>The elements of the given type, each with the mode its register holds.</summary>
            internal IEnumerable<KeyValuePair<string, Spindle>> GetStructureElementsByType(IDictionary<string, MachineSpindle> _Elements, Dictionary<MachineSpindle, SpindleRegister> _Positions, MachineStructure.Element _Type)
            {
                foreach (KeyValuePair<string, MachineSpindle> l_Element in _Elements)
                {
                    SpindleRegister l_Register;
                    EnumSpindleMode l_Mode = _Positions.TryGetValue(l_Element.Value, out l_Register) ? l_Register.SpindleMode : EnumSpindleMode.Position;
                    yield return new KeyValuePair<string, Spindle>(l_Element.Key, new Spindle(l_Element.Key, l_Mode));
                }
            }

            /// <summary>Number of the machine spindle of the given name.</summary>
            internal int GetSpindleNumberByName(string _Name)
            {
                return this.Data.Machine.Channels.Values.SelectMany(_Channel => _Channel.Spindles).First(_Spindle => _Spindle.Key == _Name).Value.Number;
            }

            /// <summary>Clears a flag of the channel: CSSMode ends constant surface speed mode there.</summary>
            internal void EraseObjectFlag(StartSpindlesChannel _Channel, OMachine.ObjectFlags _Flag, object _Value)
            {
                // The channel keeps the CSS state as function data once a G96/G97 has run; a channel without it has no
                // flag to erase.
                FunctionData l_Data;
                if (_Channel.Channel.FunctionData.TryGetValue(typeof(ConstantSurfaceSpeedParameter), out l_Data))
                {
                    ((ConstantSurfaceSpeedParameter)l_Data).ConstantSurfaceSpeedMode = false;
                }
            }

            internal void EmitMachineInstruction(int _Instruction, double _Value)
            {
                throw new NotSupportedException("EmitMachineInstruction: target not determined");
            }
        }
    }
}
