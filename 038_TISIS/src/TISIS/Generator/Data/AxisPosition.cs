using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System.Collections.Generic;

namespace TISIS.Generator.Data
{
    /// <summary>
    /// Position d'un axe
    /// </summary>
    public partial class AxisPosition : PositionBase
    {
        private Movement mvcMovement;
        private double mvcMachinePosition;
        private double mvcProgramPosition;
        /// <summary>
        /// Kept next to ProgramPosition so consumers can compare the position with and without axis
        /// locking applied.
        /// </summary>
        private double mvcProgramPositionWithLocking;
        private EnumInterpolatorPhase mvcPhase;
        private int mvcCorrectorNumber;
        private CorrectorInformation mvcCorrectorInformation;
        /// <summary>
        /// Stays null until assigned; the constructor never creates this dictionary, so readers
        /// must check for null.
        /// </summary>
        private Dictionary<Axis, AxisPosition> mvcNonOrthogonalAxes;
        private bool mvcLockingActive;

        /// <summary>
        /// The corrector number starts at -1, meaning no active corrector, and locking starts off.
        /// </summary>
        public AxisPosition()
        {
            mvcCorrectorNumber = -1;
            mvcLockingActive = false;
            // A fresh CorrectorInformation is always created, so readers can use it without a null
            // check unless a caller later assigns null.
            mvcCorrectorInformation = new CorrectorInformation();
        }

        /// <summary>
        /// Mouvement
        /// </summary>
        public Movement Movement
        {
            get { return mvcMovement; }
            set { mvcMovement = value; }
        }
        /// <summary>
        /// Position machine
        /// </summary>
        public double MachinePosition
        {
            get { return mvcMachinePosition; }
            set { mvcMachinePosition = value; }
        }
        /// <summary>
        /// Position programme
        /// </summary>
        public double ProgramPosition
        {
            get { return mvcProgramPosition; }
            set { mvcProgramPosition = value; }
        }
        /// <summary>
        /// Position programme taking locking into account
        /// </summary>
        public double ProgramPositionWithLocking
        {
            get { return mvcProgramPositionWithLocking; }
            set { mvcProgramPositionWithLocking = value; }
        }
        /// <summary>
        /// Phase of interpolation
        /// </summary>
        public EnumInterpolatorPhase Phase
        {
            get { return mvcPhase; }
            set { mvcPhase = value; }
        }
        /// <summary>
        /// Numéro du correcteur actif ou -1 (pas de correcteur actif)
        /// </summary>
        public int CorrectorNumber
        {
            get { return mvcCorrectorNumber; }
            set { mvcCorrectorNumber = value; }
        }
        /// <summary>
        /// Information dur le correcteur
        /// </summary>
        public CorrectorInformation CorrectorInformation
        {
            get { return mvcCorrectorInformation; }
            set { mvcCorrectorInformation = value; }
        }
        /// <summary>
        /// Non-orthogonal AxesPosition
        /// </summary>
        public Dictionary<Axis, AxisPosition> NonOrthogonalAxes
        {
            get { return mvcNonOrthogonalAxes; }
            set { mvcNonOrthogonalAxes = value; }
        }

        /// <summary>
        /// Indicates if the axis position is in the locking context
        /// </summary>
        public bool LockingActive
        {
            get { return mvcLockingActive; }
            set { mvcLockingActive = value; }
        }
    }
}
