namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Names under which the TMC functions read an axis register.</summary>
    public partial class AxisRegister
    {
        /// <summary>Total shift of the axis (<see cref="GetShiftValue"/>).</summary>
        public double? Shift
        {
            get { return this.GetShiftValue(); }
        }
    }
}
