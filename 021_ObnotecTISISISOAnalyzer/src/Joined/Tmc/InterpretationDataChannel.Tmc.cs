using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Names under which the TMC functions read the state of a channel, joined to what InterpretationDataChannel declares.</summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>Modal data of the active functions, by type (<see cref="FunctionData"/>).</summary>
        public Dictionary<Type, FunctionData> ActiveFunctions
        {
            get { return this.FunctionData; }
        }

        /// <summary>Whether the U axis moves in transversal mode.</summary>
        public bool ModerUTransversal { get; set; }

        /// <summary>Function the part identification engraving is replaced by on the channel.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction PartIdentificationGravingEquivalenceFunction { get; set; }

        /// <summary>Whether the coordinates are given in an external (not the program) coordinate system.</summary>
        public bool ExternalCoordinates { get; set; }

        /// <summary>Whether the calculator runs (the reverse of <see cref="IsCalculatorDisabled"/>).</summary>
        public bool CalculatorActive
        {
            get { return !this.IsCalculatorDisabled; }
            set { this.IsCalculatorDisabled = !value; }
        }

        /// <summary>Channel the channel state belongs to (<see cref="Channel"/>).</summary>
        public int MainSubChannel
        {
            get { return this.Channel; }
        }

        /// <summary>State of the channel of the machine.</summary>
        public static InterpretationDataChannel Create(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _Machine, int _Channel)
        {
            InterpretationDataChannel l_Channel = new InterpretationDataChannel();
            l_Channel.Channel = _Channel;
            return l_Channel;
        }

        /// <summary>Sets the feed mode of the channel (<see cref="FeedMode"/>).</summary>
        public void SetFeedMode(Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
        {
            this.FeedMode = _FeedMode;
        }

        /// <summary>Tool active on the channel (<see cref="ActiveTool"/>).</summary>
        public ActiveToolValue CurrentTool
        {
            get { return this.ActiveTool; }
        }

        /// <summary>Working plane the B axis is set to (null: none).</summary>
        public BAxisWorkingPlaneState BAxisWorkingPlane { get; set; }

        /// <summary>Registers of the axes assigned to the channel (<see cref="AxisRegisters"/>).</summary>
        public IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister> AssignedAxis
        {
            get { return this.AxisRegisters; }
        }

        /// <summary>Axes of the channel by direction, with their channel (<see cref="AxisDirectionDictionary"/>).</summary>
        public IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis>> ToolHolder
        {
            get { return this.AxisDirectionDictionary; }
        }

        /// <summary>Whether the B-axis working plane is active on the channel.</summary>
        public bool WorkingPlaneActive { get; set; }

        /// <summary>Registers of the axes of the channel (<see cref="AxisRegisters"/>).</summary>
        public IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister> AxisRegister
        {
            get { return this.AxisRegisters; }
        }

        /// <summary>Tool active on the channel (<see cref="ActiveTool"/>).</summary>
        public ActiveToolValue ActiveTransformedTool
        {
            get { return this.ActiveTool; }
        }

        /// <summary>Interpolation the B-axis settings selected on the channel (null: none).</summary>
        public BAxisInterpolationState BAxisInterpolationData { get; set; }

        /// <summary>Whether the position of the B axis is valid.</summary>
        public bool AxisBPositionValid { get; set; }

        /// <summary>Whether the machine is rotated by the B axis.</summary>
        public bool MachineRotated { get; set; }

        /// <summary>Linear axes of the channel by direction, with their channel (<see cref="AxisDirectionDictionary"/>).</summary>
        public IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis>> LinearToolPositions
        {
            get { return this.AxisDirectionDictionary; }
        }

        /// <summary>Tool active on the channel (<see cref="ActiveTool"/>).</summary>
        public ActiveToolValue ActualToolIdentification
        {
            get { return this.ActiveTool; }
        }

        /// <summary>Feed mode of the channel (<see cref="FeedMode"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode ActualFeedMode
        {
            get { return this.FeedMode; }
            set { this.FeedMode = value; }
        }

        /// <summary>Whether the IFS mode is active on the channel.</summary>
        public bool ActualActiveIFS { get; set; }

        /// <summary>Whether the RPL mode is active on the channel.</summary>
        public bool ActualActiveRPL { get; set; }

        /// <summary>ISO plane of the channel (<see cref="ISOPlane"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.EnumISOPlane ActualISOPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary>Whether each tool spindle of the channel rotates, by spindle name.</summary>
        public Dictionary<string, bool> RotatingSpindles { get; } = new Dictionary<string, bool>();

        /// <summary>Tool active on the channel (<see cref="ActiveTool"/>).</summary>
        public ActiveToolValue ActiveToolGroup
        {
            get { return this.ActiveTool; }
        }
        /// <summary>Feed mode of the channel (<see cref="FeedMode"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode GetFeedMode()
        {
            return this.FeedMode;
        }

        /// <summary>Sets whether the channel machines with the C axis (<see cref="IsCAxisInterpolationActive"/>).</summary>
        public void SetMachiningCMode(bool _Active)
        {
            this.IsCAxisInterpolationActive = _Active;
        }

        /// <summary>Whether the channel machines with the C axis (<see cref="IsCAxisInterpolationActive"/>).</summary>
        public bool GetMachiningCMode()
        {
            return this.IsCAxisInterpolationActive;
        }
    }
}
