using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the macros read the general interpretation state.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        /// <summary><see cref="ActiveChannel"/> under the name the macros use.</summary>
        public int CurrentChannelNumber
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the macros use.</summary>
        public int DefaultChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the macros use.</summary>
        public Dictionary<int, InterpretationDataChannel> channelData
        {
            get { return this.InterpretionDataChannels; }
        }

        /// <summary>The state itself, under the name the drilling cycles pass it to their results.</summary>
        public InterpretationDataGeneral AdditionalData
        {
            get { return this; }
        }

        /// <summary>Snapshot of the current state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral WorkPoint
        {
            get { return this.GenerateSnapshotState(); }
        }

        /// <summary>Snapshot of the current state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral CurrentPositions
        {
            get { return this.GenerateSnapshotState(); }
        }

        /// <summary>Snapshot of the current state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral AxisConfiguration
        {
            get { return this.GenerateSnapshotState(); }
        }

        /// <summary>Snapshot of the current state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral FunctionState
        {
            get { return this.GenerateSnapshotState(); }
        }

        /// <summary>Settings that give the feed unit (<see cref="Config"/>).</summary>
        public IsoAnalyzerConfig FeedData
        {
            get { return this.Config; }
        }

        /// <summary>State of the given channel of the machine being interpreted.</summary>
        public InterpretationDataChannel GetChannelData(MachineDefinition _Machine, int _Channel)
        {
            return this.InterpretionDataChannels[_Channel];
        }
    

        /// <summary><see cref="GetVariableValue(int, double, bool, bool)"/> under the name the macros use.</summary>
        public double GetValueInBounds(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }
    }
}
