using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference
{
    /// <summary>The reference the TMC functions give the move to reference they compose.</summary>
    public partial class MoveAxesToReferenceFunction
    {
        /// <summary>Number of the reference the axes move to.</summary>
        public FunctionParameter<double> Reference { get; set; }
    }
}
