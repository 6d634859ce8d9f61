using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Parameters the TMC decoder of the part feeding (TMCISOLanguageBase.CuttingAndPartFeeding.cs) reads into the function.</summary>
    public partial class PartFeeding
    {
        /// <summary>X of the block.</summary>
        public FunctionParameter<double> FinalX { get; set; }

        /// <summary>Y of the block.</summary>
        public FunctionParameter<double> FinalY { get; set; }

        /// <summary>Z of the block (read as an integer).</summary>
        public FunctionParameter<int> RelativeZ { get; set; }

        /// <summary>D of the block.</summary>
        public FunctionParameter<double> CornerRadius { get; set; }
    }
}
