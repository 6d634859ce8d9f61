using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Parameters the TMC decoder of the initial cutting (TMCISOLanguageBase.CuttingAndPartFeeding.cs) reads into the function.</summary>
    public partial class InitialCutting
    {
        /// <summary>X of the block.</summary>
        public FunctionParameter<int> InitialX { get; set; }

        /// <summary>Y of the block.</summary>
        public FunctionParameter<int> InitialY { get; set; }

        /// <summary>Z of the block.</summary>
        public FunctionParameter<int> InitialZ { get; set; }

        /// <summary>O of the block.</summary>
        public FunctionParameter<int> ProgramNumber { get; set; }

        /// <summary>The "?" parameter of the block.</summary>
        public FunctionParameter<double> AdditionalParameter { get; set; }
    }
}
