using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Reasons a chip-removal cycle is programmed for.
    /// </summary>
    public static class Enumerations
    {
        public enum ChipsRemovalReason
        {
            None,
            ChangeRevolverPostion
        }
    }

    /// <summary>
    /// Settings of a chip-removal cycle that a channel keeps from one cycle call to the next, as
    /// the cycle function writes them and the interpreter's multiple-pass and chamfer generation
    /// reads them.
    /// </summary>
    public class ChipsRemovalParameters : FunctionData
    {
        public ChipsRemovalParameters()
        {
            this.MachineActions = new List<MachineAction>();
        }

        #region Written by the cycle

        public int InversingFactor { get; set; }

        public double StartPosition { get; set; }

        /// <summary>The cycle turns (true) rather than faces.</summary>
        public bool TurningType { get; set; }

        public int StartBlockNumber { get; set; }

        public int EndBlockNumber { get; set; }

        public EnumISOPlane Plane { get; set; }

        public double OverlayDepthFirstAxis { get; set; }

        public double OverlayDepthSecondAxis { get; set; }

        public double Feed { get; set; }

        public double SpindleSpeed { get; set; }

        public int ToolNumber { get; set; }

        public bool IsSpecificProfile { get; set; }

        public double Depth { get; set; }

        public double Disengagement { get; set; }

        #endregion

        #region Read by the interpreter

        /// <summary>
        /// Pair of axes the chips are removed along (X-Z, X-C or Z-C).
        /// </summary>
        public int ChipsRemovalMode { get; set; }

        public Enumerations.ChipsRemovalReason RemoveReason { get; set; }

        /// <summary>
        /// Machine actions of the profile the cycle removes chips along.
        /// </summary>
        public List<MachineAction> MachineActions { get; set; }

        /// <summary>Machine actions of the profile (<see cref="MachineActions"/>).</summary>
        public List<MachineAction> Actions
        {
            get { return this.MachineActions; }
        }

        /// <summary>Machine actions of the profile, which move the cycle's axes (<see cref="MachineActions"/>).</summary>
        public List<MachineAction> Axes
        {
            get { return this.MachineActions; }
        }

        public bool HasFirstAxis { get; set; }

        public string FirstAxisName { get; set; }

        public bool HasSecondAxis { get; set; }

        public string SecondAxisName { get; set; }

        public double NumberOfPasses { get; set; }

        public double CompletedPasses { get; set; }

        public double ToolSpeedX { get; set; }

        public double ToolSpeedZ { get; set; }

        public double FeedRate { get; set; }

        public double RapidFactor { get; set; }

        public double RetractDistance { get; set; }

        public bool IsChamferEnabled { get; set; }

        /// <summary>
        /// Alarms of the cycle's channel are not shown while other statements run on it.
        /// </summary>
        public bool DoNotShowAlarms { get; set; }

        #endregion

        public override object Clone()
        {
            ChipsRemovalParameters l_Clone = (ChipsRemovalParameters)this.MemberwiseClone();
            l_Clone.MachineActions = new List<MachineAction>(this.MachineActions);
            return l_Clone;
        }
    }
}
