using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
namespace TISIS.Generator.Data
{
    /// <summary>
    /// Position mère d'une position d'axe et d'une position de broche
    /// </summary>
    public abstract partial class PositionBase
    {
        private double mvcTime;
        private int mvcContinuousTrajectoryId;
        private ISOSynchroStep mvcIsoSynchroStep;

        /// <summary>
        /// Protected, so it can only be called from AxisPosition, SpindlePosition or another
        /// subclass.
        /// </summary>
        protected PositionBase()
        {
        }
        /// <summary>
        /// Temps du mouvement
        /// </summary>
        public double Time
        {
            get { return mvcTime; }
            set { mvcTime = value; }
        }
        /// <summary>
        /// Indice de la trajactoire continue
        /// </summary>
        public int ContinuousTrajectoryId
        {
            get { return mvcContinuousTrajectoryId; }
            set { mvcContinuousTrajectoryId = value; }
        }
        /// <summary>
        /// Etape synchronisée ISO
        /// </summary>
        public ISOSynchroStep IsoSynchroStep
        {
            get { return mvcIsoSynchroStep; }
            set { mvcIsoSynchroStep = value; }
        }
    }
}
