using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool
{
    /// <summary>
    /// Names under which the main program's time caches read the tool and corrector a tool selection sets.
    /// </summary>
    public abstract partial class ToolSetFunctionBase
    {
        /// <summary>The selected tool (<see cref="ToolNumber"/>).</summary>
        public FunctionParameter<int> ToolNumberProperty => this.ToolNumber;

        /// <summary>The selected corrector (<see cref="GeometryNumber"/>).</summary>
        public FunctionParameter<int> CorrectorNumberProperty => this.GeometryNumber;
    }
}
