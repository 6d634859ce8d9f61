namespace TISIS.Generator.Data
{
    /// <summary>
    /// Members the generator reads on a position under other names, written from their callers in
    /// SimulationGenerator.
    /// </summary>
    public abstract partial class PositionBase
    {
        /// <summary>
        /// Time of the position counted from the start of the program, by which the tables order
        /// the positions (the declared Time).
        /// </summary>
        public double AccumulatedTimeCam
        {
            get { return Time; }
            set { Time = value; }
        }
    }
}
