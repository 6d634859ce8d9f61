// Stand-in for the machine-simulation engine's simulator: holds a machine tree, moves its axes
// within their limits and reports per axis whether a value was taken. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MachineSimulation.MachineModel
{
    public enum AxisLimitMode
    {
        /// <summary>Values outside the limits are refused (LimitReached).</summary>
        UiRestrictionOnly
    }

    public enum SetAxisValueResult
    {
        Ok,
        LimitReached,
        LinkedAxis,
        SpindleMode
    }

    public class SimulatorOptions
    {
        public AxisLimitMode AxisLimitMode { get; set; }
    }

    public class SetAxesResult
    {
        public SetAxesResult()
        {
            AxisResults = new Dictionary<AxisNode, SetAxisValueResult>();
        }

        public Dictionary<AxisNode, SetAxisValueResult> AxisResults { get; private set; }
    }

    public class Simulator
    {
        private readonly object drawLock = new object();
        private MachineDefinitionNode machineDefinition;
        private Comparison<IRenderable> transparentOrder;

        public Simulator()
        {
            Options = new SimulatorOptions();
        }

        public event EventHandler TreeStructureChanged;

        public SimulatorOptions Options { get; private set; }

        public MachineDefinitionNode MachineDefinition
        {
            get { return machineDefinition; }
            set
            {
                machineDefinition = value;
                foreach (AxisNode axis in Axes)
                {
                    axis.Simulator = this;
                }
                EventHandler handler = TreeStructureChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The axes of the machine, in tree order.</summary>
        public IEnumerable<AxisNode> Axes
        {
            get
            {
                if (machineDefinition == null)
                {
                    return Enumerable.Empty<AxisNode>();
                }
                return machineDefinition.SelfAndBelow().OfType<AxisNode>().ToList();
            }
        }

        public MachineItemNode GetNodeById(int id)
        {
            if (machineDefinition == null)
            {
                return null;
            }
            return machineDefinition.SelfAndBelow().FirstOrDefault(n => n.UniqueId == id);
        }

        /// <summary>Sets one axis; the result tells for that axis whether the value was taken.</summary>
        public SetAxesResult SetSingleAxis(AxisNode axis, float value)
        {
            SetAxesResult result = new SetAxesResult();
            SetAxisValueResult state = SetAxisValueResult.Ok;
            if (axis.IsLinked)
            {
                state = SetAxisValueResult.LinkedAxis;
            }
            else if (axis.SpindleState == SpindleState.Rotating)
            {
                state = SetAxisValueResult.SpindleMode;
            }
            else if (Options.AxisLimitMode == AxisLimitMode.UiRestrictionOnly && (value < axis.MinValue || value > axis.MaxValue))
            {
                state = SetAxisValueResult.LimitReached;
            }
            if (state == SetAxisValueResult.Ok)
            {
                lock (drawLock)
                {
                    axis.Value = value;
                }
            }
            result.AxisResults.Add(axis, state);
            return result;
        }

        /// <summary>Order in which transparent solids are drawn (by depth from the camera).</summary>
        public void EnableTransparentRendering(Comparison<IRenderable> order)
        {
            transparentOrder = order;
        }

        /// <summary>The stand-in has no renderer: nothing is drawn.</summary>
        public void Draw(bool picking)
        {
        }

        public void LockForDrawing()
        {
            Monitor.Enter(drawLock);
        }

        public void UnlockForDrawing()
        {
            Monitor.Exit(drawLock);
        }
    }
}
