namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    // The main program's synchronization errors (027 AxisError) compare the speed
    // of the axis that hands over with that of the axis that receives (Speed.Value).
    public partial class AxisRegister
    {
        /// <summary>Speed of the axis (its <see cref="Velocity"/>).</summary>
        public double? Speed
        {
            get { return this.Velocity; }
        }
    }
}
