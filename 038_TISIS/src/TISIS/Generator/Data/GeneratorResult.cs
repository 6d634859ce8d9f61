/*
 * Collects what one generator run produces: errors and warnings, position lists per axis, SLO
 * activation actions per axis, threading positions keyed by threading block and then axis,
 * positions per spindle, M code entries grouped by an integer channel key, locking records and an
 * M207 time value. The constructor creates every collection empty, so readers can enumerate them
 * without a null check unless a setter later stores null. The setters replace the whole collection
 * reference, so a caller still holding the old list keeps writing to one this result no longer
 * exposes.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace TISIS.Generator.Data
{
    /// <summary>
    /// Résultat de l'éxécution du générateur
    /// </summary>
    public partial class GeneratorResult
    {
        /// <summary>
        /// Both lists hold ISOAnalyzerException, so a GeneratorException, which derives from it,
        /// can be added to either without conversion.
        /// </summary>
        private List<ISOAnalyzerException> mvcErrors;
        private List<ISOAnalyzerException> mvcWarnings;
        /// <summary>
        /// Keyed by Axis objects, so lookups depend on how Axis defines equality; under default
        /// reference equality, another Axis instance describing the same axis would not match.
        /// </summary>
        private Dictionary<Axis, List<AxisPosition>> mvcAxisPositions;
        private Dictionary<Axis, List<SLOActivationAction>> mvcSLOActivationActions;
        /// <summary>
        /// Two-level map: the outer key is the threading block and the inner key the axis, giving
        /// each axis one position list per threading block, held apart from mvcAxisPositions.
        /// </summary>
        private Dictionary<ThreadingBlockAction, Dictionary<Axis, List<AxisPosition>>> mvcThreadingPositions;
        private Dictionary<Spindle, List<SpindlePosition>> mvcSpindlePositions;
        private Dictionary<int, List<MCodeInformation>> mvcMCodeChannels;
        private List<Locking> mvcLockings;
        private double mvc_M207_TimeValue;

        public GeneratorResult()
        {
            mvcErrors = new List<ISOAnalyzerException>();
            mvcWarnings = new List<ISOAnalyzerException>();
            mvcAxisPositions = new Dictionary<Axis, List<AxisPosition>>();
            mvcSLOActivationActions = new Dictionary<Axis, List<SLOActivationAction>>();
            mvcThreadingPositions = new Dictionary<ThreadingBlockAction, Dictionary<Axis, List<AxisPosition>>>();
            mvcSpindlePositions = new Dictionary<Spindle, List<SpindlePosition>>();
            mvcMCodeChannels = new Dictionary<int, List<MCodeInformation>>();
            mvcLockings = new List<Locking>();
            // Zero is both the starting value and a possible real value, so a reader cannot tell
            // from the number alone whether it was ever set.
            mvc_M207_TimeValue = 0;
        }
        public List<ISOAnalyzerException> Errors
        {
            get { return mvcErrors; }
            set { mvcErrors = value; }
        }
        public List<ISOAnalyzerException> Warnings
        {
            get { return mvcWarnings; }
            set { mvcWarnings = value; }
        }
        /// <summary>
        /// Axis Positions for each interpolation contexte
        /// </summary>
        public Dictionary<Axis, List<AxisPosition>> AxisPositions
        {
            get { return mvcAxisPositions; }
            set { mvcAxisPositions = value; }
        }
        /// <summary>
        /// Axis movement profiles for each disk enabling action
        /// </summary>
        public Dictionary<Axis, List<SLOActivationAction>> SLOActivationActions
        {
            get { return mvcSLOActivationActions; }
            set { mvcSLOActivationActions = value; }
        }
        /// <summary>
        /// Nested dictionary containing marks and axis positions
        /// </summary>
        public Dictionary<ThreadingBlockAction, Dictionary<Axis, List<AxisPosition>>> ThreadingPositions
        {
            get { return mvcThreadingPositions; }
            set { mvcThreadingPositions = value; }
        }
        /// <summary>
        /// for each spindle a list SpindlePosition is associed
        /// </summary>
        public Dictionary<Spindle, List<SpindlePosition>> SpindlePositions
        {
            get { return mvcSpindlePositions; }
            set { mvcSpindlePositions = value; }
        }
        /// <summary>
        /// for each M Code channel a list MCodeInformation is associated
        /// </summary>
        public Dictionary<int, List<MCodeInformation>> MCodeChannels
        {
            get { return mvcMCodeChannels; }
            set { mvcMCodeChannels = value; }
        }
        /// <summary>
        /// List of all locking actions
        /// </summary>
        public List<Locking> Lockings
        {
            get { return mvcLockings; }
            set { mvcLockings = value; }
        }

        public double M207TimeValue
        {
            get { return mvc_M207_TimeValue; }
            set { mvc_M207_TimeValue = value; }
        }
    }
}
