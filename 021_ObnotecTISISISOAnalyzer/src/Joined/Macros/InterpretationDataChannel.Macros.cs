using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the macros read and write the state of a channel.
    /// </summary>
    public partial class InterpretationDataChannel
    {
        /// <summary><see cref="LastModalFunction"/> under the name the macros use.</summary>
        public IInterpretableFunction CurrentCycle
        {
            get { return this.LastModalFunction; }
            set { this.LastModalFunction = value; }
        }

        /// <summary><see cref="LastModalFunction"/> under the name the macros use.</summary>
        public IInterpretableFunction Function
        {
            get { return this.LastModalFunction; }
            set { this.LastModalFunction = value; }
        }

        /// <summary>Records the function just interpreted as the channel's modal function (<see cref="LastModalFunction"/>).</summary>
        public void AfterFunctionChanged(IInterpretableFunction _Function)
        {
            this.LastModalFunction = _Function;
        }

        /// <summary><see cref="Feed"/> under the name the macros use.</summary>
        public double CurrentFeed
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary><see cref="RelativeMoveEnabled"/> under the name the macros use.</summary>
        public bool RelativeCoordinates
        {
            get { return this.RelativeMoveEnabled; }
            set { this.RelativeMoveEnabled = value; }
        }

        /// <summary><see cref="RelativeMoveEnabled"/> under the name the macros use.</summary>
        public bool IsIncremental
        {
            get { return this.RelativeMoveEnabled; }
            set { this.RelativeMoveEnabled = value; }
        }

        /// <summary><see cref="GrooveDrillingCycleReturnValue"/> under the name the face groove cycle uses.</summary>
        public double GrooveRetractValue
        {
            get { return this.GrooveDrillingCycleReturnValue; }
            set { this.GrooveDrillingCycleReturnValue = value; }
        }

        /// <summary><see cref="DiameterDrillingCycleReturnValue"/> under the name the diameter groove cycle uses.</summary>
        public double CycleReturnValue
        {
            get { return this.DiameterDrillingCycleReturnValue; }
            set { this.DiameterDrillingCycleReturnValue = value; }
        }

        /// <summary><see cref="ActiveOscillationChipsBreaker"/> under the name the macros use.</summary>
        public bool IsOscillationChipsBreakerActive
        {
            get { return this.ActiveOscillationChipsBreaker; }
            set { this.ActiveOscillationChipsBreaker = value; }
        }

        /// <summary>Names of the axes written in the block being interpreted that no function parameter took.</summary>
        public List<string> UnknownAxes { get; set; } = new List<string>();

        /// <summary>The channel itself, under the name the macros use to reach its function data.</summary>
        public InterpretationDataChannel Data
        {
            get { return this; }
        }

        /// <summary>True when function data of the given type is stored (<see cref="FunctionData"/>).</summary>
        public bool HaveFunctionDataType(Type _Type)
        {
            return this.FunctionData.ContainsKey(_Type);
        }

        /// <summary>Stores function data of the given type (<see cref="FunctionData"/>).</summary>
        public void AddFunctionDataType(Type _Type, FunctionData _Data)
        {
            this.FunctionData.Add(_Type, _Data);
        }

        /// <summary>Replaces the stored function data of the given type (<see cref="FunctionData"/>).</summary>
        public void BackUpFunctionDataType(Type _Type, FunctionData _Data)
        {
            this.FunctionData[_Type] = _Data;
        }

        /// <summary>Usable axis of the given direction (<see cref="SearchChannelAxis(EnumAxisDirection)"/>).</summary>
        public Tuple<int, Axis> GetAxis(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Register of the usable axis of the given direction, or null when the channel has none.</summary>
        public AxisRegister GetChannelAxis(EnumAxisDirection _Direction)
        {
            Tuple<int, Axis> axis = this.SearchChannelAxis(_Direction);
            AxisRegister register;
            if (axis == null || !this.AxisRegisters.TryGetValue(axis.Item2, out register))
            {
                return null;
            }
            return register;
        }

        /// <summary><see cref="GetChannelAxis"/> under the name the drilling cycles use.</summary>
        public AxisRegister GetAxisInformation(EnumAxisDirection _Direction)
        {
            return this.GetChannelAxis(_Direction);
        }

        /// <summary>Work offset (<see cref="AxisRegister.OriginShifting"/>) of the channel's Z axis, 0 when it has none.</summary>
        public double GetWorkingZeroOffset()
        {
            AxisRegister register = this.GetChannelAxis(EnumAxisDirection.Z);
            return register != null ? register.OriginShifting : 0;
        }
    }
}
