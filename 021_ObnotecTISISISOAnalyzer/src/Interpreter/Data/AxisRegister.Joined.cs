using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Range of positions an axis register may take.
    /// </summary>
    public class AxisRange
    {
        public AxisRange(double _Minimum, double _Maximum, double _Start)
        {
            this.Minimum = _Minimum;
            this.Maximum = _Maximum;
            this.Start = _Start;
        }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        /// <summary>
        /// Position the axis starts from (its minimum stroke).
        /// </summary>
        public double Start { get; set; }
    }

    /// <summary>
    /// Registers whose snapshots keep their full state (axis and spindle registers).
    /// </summary>
    public interface Register
    {
        object TakeLastFullState();
    }

    public partial class AxisRegister : Register
    {
        /// <summary>
        /// Factor of the register's unit (1 for the program unit).
        /// </summary>
        public double UnitValue { get; set; }

        /// <summary>
        /// Range of positions the axis may take.
        /// </summary>
        public AxisRange Range { get; set; }

        /// <summary>
        /// Stroke of the channel in the axis' direction (X, Y or Z).
        /// </summary>
        public double EndRange { get; set; }

        /// <summary>
        /// Current position of the axis (<see cref="Value"/>).
        /// </summary>
        public IAxisCoordinateValue ActualValue
        {
            get { return this.Value; }
        }

        /// <summary>
        /// Sets the program position of the axis (<see cref="SetAbsoluteCoordinate"/>).
        /// </summary>
        public void SetValue(double _Value, InterpretationDataChannel _InterpretationData = null)
        {
            this.SetAbsoluteCoordinate(_Value, _InterpretationData);
        }

        /// <summary>
        /// Program position of the axis.
        /// </summary>
        public double GetValue()
        {
            return this.Value.ProgramCoordinate;
        }

        /// <summary>
        /// Full copy of the register.
        /// </summary>
        public object TakeLastFullState()
        {
            return this.Clone();
        }
    }

    public partial class SpindleRegister : Register
    {
        /// <summary>
        /// Full copy of the register.
        /// </summary>
        public object TakeLastFullState()
        {
            return this.Clone();
        }
    }

    /// <summary>
    /// Physical association of the geometry correctors, used as the key of their number tables.
    /// </summary>
    public enum EnumGeometricCorrectorPhysicalAssociation
    {
        T0
    }

    /// <summary>
    /// Stand-in for the packed numbers of the interpreter's system variables. The packed data is
    /// not part of the source, so every read throws NotSupportedException.
    /// </summary>
    internal static class VAR_TYPE
    {
        internal static int UCS
        {
            get { throw new System.NotSupportedException("Packed value UCS is not available."); }
        }
    }
}
