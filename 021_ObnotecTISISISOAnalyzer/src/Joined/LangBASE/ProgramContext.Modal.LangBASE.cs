using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// The modal values the G925 decoder of the Asia machine language (TMCISOLanguageAsiaMachine.cs) gives an axis-settings
    /// function for the words a block leaves out: kept on the program context.
    /// </summary>
    public partial class ProgramContext
    {
        public CNCModalConditions FutureCNCModalConditions { get; set; } = new CNCModalConditions();

        public FunctionParameter<int> JNumParam { get; set; }

        public FunctionParameter<int> KNumParam { get; set; }

        public FunctionParameter<int> ZXNumParam { get; set; }
    }

    /// <summary>Modal values of the program (<see cref="ProgramContext.FutureCNCModalConditions"/>).</summary>
    public class CNCModalConditions
    {
        /// <summary>The modal axis position.</summary>
        public CNCModalPosition V { get; set; } = new CNCModalPosition();

        public FunctionParameter<double> VC { get; set; }

        public FunctionParameter<int> TabularNumber { get; set; }

        public FunctionParameter<int> PENumber { get; set; }
    }

    /// <summary>An axis position of <see cref="CNCModalConditions"/>.</summary>
    public class CNCModalPosition
    {
        public FunctionParameter<double> X { get; set; }

        public FunctionParameter<double> Y { get; set; }

        public FunctionParameter<double> Z { get; set; }

        public FunctionParameter<double> A { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Whether the simulation shifts the axes (set by the G915/G901 decoders of TMCISOLanguageSwissMachine4Channel.cs).</summary>
    public partial class ProgramContext
    {
        public SimulationSettings SimulationContext { get; } = new SimulationSettings();
    }

    /// <summary>Settings of the simulation the program context carries (<see cref="ProgramContext.SimulationContext"/>).</summary>
    public class SimulationSettings
    {
        public bool UseShift { get; set; }
    }
}
