using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace TISIS.Generator.Data
{
    public class Locking
    {
        private LockElement mvcLockElement;
        /// <summary>
        /// Channel has no sentinel and defaults to 0.
        /// </summary>
        private int mvcChannel;
        private double mvcStartTime;
        private double mvcEndTime;
        private AxesLocking mvcAxesLocking;
        private int mvcFirstLine;
        private int mvcLastLine;

        /// <summary>
        /// All times and lines start at -1, marking them as not yet set, so 0 stays a valid time or
        /// line.
        /// </summary>
        public Locking()
        {
            mvcStartTime = -1;
            mvcEndTime = -1;
            mvcFirstLine = -1;
            mvcLastLine = -1;
        }
        /// <summary>
        /// Infos sur le locking
        /// </summary>
        public LockElement LockElement
        {
            get { return mvcLockElement; }
            set { mvcLockElement = value; }
        }
        /// <summary>
        /// Canal
        /// </summary>
        public int Channel
        {
            get { return mvcChannel; }
            set { mvcChannel = value; }
        }
        /// <summary>
        /// Time when the lock has started
        /// </summary>
        public double StartTime
        {
            get { return mvcStartTime; }
            set { mvcStartTime = value; }
        }
        /// <summary>
        /// Time when the lock has ended
        /// </summary>
        public double EndTime
        {
            get { return mvcEndTime; }
            set { mvcEndTime = value; }
        }

        /// <summary>
        /// Axes locking element
        /// </summary>
        public AxesLocking AxesLocking
        {
            get { return mvcAxesLocking; }
            set { mvcAxesLocking = value; }
        }
        /// <summary>
        /// First CodeFragmentAction with references on a Locking element
        /// </summary>
        public int FirstLine
        {
            get { return mvcFirstLine; }
            set { mvcFirstLine = value; }
        }
        /// <summary>
        /// Last CodeFragmentAction with references on a Locking element
        /// </summary>
        public int LastLine
        {
            get { return mvcLastLine; }
            set { mvcLastLine = value; }
        }
    }
}
