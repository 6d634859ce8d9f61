namespace TISIS.Generator.Data
{
    /// <summary>
    /// Members the generator reads on a spindle position, written from their callers in
    /// SimulationGenerator.
    /// </summary>
    public partial class SpindlePosition
    {
        private bool signe;

        /// <summary>
        /// Sense of rotation of the spindle at this position; a change of it starts a new section of
        /// the simulation table.
        /// </summary>
        public bool Signe
        {
            get { return signe; }
            set { signe = value; }
        }
    }
}
