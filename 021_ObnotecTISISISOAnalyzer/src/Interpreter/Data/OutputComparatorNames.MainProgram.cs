// Names the main program's output comparator (027 MultiProgram/OutputComparator) reads the
// interpretation states under: each forwards to the declared member that holds the value.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataGeneral
    {
        /// <summary>The spindle registers (SpindleRegisters).</summary>
        public IDictionary<Spindle, SpindleRegister> SpindlesHash
        {
            get { return this.SpindleRegisters; }
        }

        /// <summary>The global variables (GlobalVariables).</summary>
        public IDictionary<int, double> VariablesHash
        {
            get { return this.GlobalVariables; }
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>The axis registers of the channel (AxisRegisters).</summary>
        public IDictionary<Axis, AxisRegister> AxesHash
        {
            get { return this.AxisRegisters; }
        }
    }

    public partial class SpindleRegister
    {
        /// <summary>The spindle's speed value (Value).</summary>
        public double SpindleValue
        {
            get { return this.Value; }
        }

        /// <summary>The type of the register's spindle.</summary>
        public EnumSpindleType SpindleType
        {
            get { return this.Spindle == null ? default(EnumSpindleType) : this.Spindle.SpindleType; }
        }
    }

    public partial class ActiveToolValue
    {
        /// <summary>The active tool (ActiveToolNumber).</summary>
        public int Order
        {
            get { return this.ActiveToolNumber; }
        }

        /// <summary>The active corrector memory (ActiveGeometry).</summary>
        public int Memory
        {
            get { return this.ActiveGeometry; }
        }
    }
}
