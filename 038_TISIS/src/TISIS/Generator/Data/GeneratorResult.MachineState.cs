using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace TISIS.Generator.Data
{
    // The main program's resource graph names the generated positions of all axes and spindles so.
    public partial class GeneratorResult
    {
        public Dictionary<Axis, List<AxisPosition>> AllAxesPositions => AxisPositions;

        public Dictionary<Spindle, List<SpindlePosition>> AllSpindlesPositions => SpindlePositions;

        /// <summary>The machine elements the result holds positions for.</summary>
        public GeneratorMachineState MachineState => new GeneratorMachineState(this);
    }

    /// <summary>The axes and spindles of the machine as the generator result saw them.</summary>
    public class GeneratorMachineState
    {
        private readonly GeneratorResult mvcResult;

        public GeneratorMachineState(GeneratorResult _Result)
        {
            mvcResult = _Result;
        }

        public IEnumerable<Axis> MachineAxes => mvcResult.AxisPositions.Keys;

        public IEnumerable<Spindle> MachineSpindles => mvcResult.SpindlePositions.Keys;
    }
}
