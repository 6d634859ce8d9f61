using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    /// <summary>Values the function classes keep on the ToolSetFunction that it does not declare.</summary>
    public partial class ToolSetFunction
    {
        /// <summary>Value the function classes keep on the ToolSetFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> GeometryId { get; set; }

        /// <summary>Value the function classes keep on the ToolSetFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool ToolGeometryEnabled { get; set; }

        /// <summary>Value the function classes keep on the ToolSetFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool WithSignOfA { get; set; }
    }
}
