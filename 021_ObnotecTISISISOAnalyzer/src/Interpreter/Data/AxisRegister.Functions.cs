using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the interpreter and the function classes read the register declared in AxisRegister.cs.
    /// </summary>
    public partial class AxisRegister
    {
        /// <summary><see cref="Value"/> under the name the functions use.</summary>
        public IAxisCoordinateValue Position
        {
            get { return this.Value; }
        }

        /// <summary><see cref="Value"/> under the name the functions use.</summary>
        public IAxisCoordinateValue AxisCurrentPosition
        {
            get { return this.Value; }
        }

        /// <summary><see cref="ToolCompensationValue"/> under the name the functions use.</summary>
        public double ToolCompensationOffset
        {
            get { return this.ToolCompensationValue; }
            set { this.ToolCompensationValue = value; }
        }

        /// <summary><see cref="GeometryValue"/> under the name the functions use.</summary>
        public double ToolOffset
        {
            get { return this.GeometryValue; }
            set { this.GeometryValue = value; }
        }

        /// <summary><see cref="OriginShifting"/> under the name the functions use.</summary>
        public double WorkOffset
        {
            get { return this.OriginShifting; }
            set { this.OriginShifting = value; }
        }
    }
}
