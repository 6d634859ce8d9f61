using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Base of the machines whose programs are written by the PTO post-processor: beside the
    /// MachineBase data they give the order in which the axes are positioned, the rules of the
    /// part variables and of the succession events, and the sampling of the NC.
    /// </summary>
    public abstract partial class MachinePtoBase : MachineBase
    {
        protected List<AxesPositionOrder> m_AxesPositionOrders;
        protected PartVariableRulesBase m_PartVariableRules;
        protected EventRulesBase m_EventRules;

        /// <summary>Per channel and tool system, the axes positioned one step after the other.</summary>
        public abstract List<AxesPositionOrder> AxesPositionOrders { get; }

        /// <summary>Other name of AxesPositionOrders.</summary>
        public List<AxesPositionOrder> ListMachineAxePositionOrder => AxesPositionOrders;

        public abstract PartVariableRulesBase PartVariableRules { get; }

        public abstract EventRulesBase EventRules { get; }

        /// <summary>The NC programs X as a diameter.</summary>
        public abstract bool IsDiameterNC { get; }

        public abstract double SamplingLength { get; }

        public abstract double SamplingTime { get; }

        /// <summary>The post-processor adds the auxiliary cycle; machines that need it say so.</summary>
        public virtual bool AddAuxiliaryCycle => false;

        /// <summary>M code that stops the end of the cycle; 0 when the machine defines none.</summary>
        public virtual int EndCycleStopMCode => 0;
    }

    /// <summary>
    /// The order in which the axes of one channel and tool system are positioned: each step
    /// positions its axes together.
    /// </summary>
    public class AxesPositionOrder
    {
        public int Channel { get; set; }

        public int ToolSystemIdentifier { get; set; }

        public List<SimultaneousAxesPositionning> AxesOrderPositionings { get; set; } = new List<SimultaneousAxesPositionning>();
    }

    /// <summary>One positioning step: the axis directions moved at the same time.</summary>
    public class SimultaneousAxesPositionning
    {
        public List<EnumAxisDirection> SimultaneousAxisDirections { get; set; } = new List<EnumAxisDirection>();
    }
}
